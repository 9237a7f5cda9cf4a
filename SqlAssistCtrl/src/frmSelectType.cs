/*
 * A fixed-size dialog where the user picks one of six query types and enters a cursor name and an
 * optional stored-procedure name. The six radio buttons and the stored-procedure check box all
 * send CheckedChanged to one handler, which enables the cursor and procedure fields for the
 * current type. The SetTypeGen and GenSPAllowed setters also call that handler, so the fields
 * follow whatever was set last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SqlAssistCtrl
{
	/// <summary>
	/// The query-type dialog the control opens for the first table of a query: the six query
	/// types, the cursor name and the stored-procedure name.
	/// </summary>
	public class frmSelectType : System.Windows.Forms.Form
	{
		private static readonly string[] TypeText = {
			"SELECT with a cursor (DECLARE CURSOR / FETCH)",
			"Singleton SELECT (SELECT ... INTO)",
			"UPDATE",
			"INSERT",
			"DELETE",
			"SELECT DISTINCT with a cursor" };
		private System.Windows.Forms.GroupBox gbType;
		private System.Windows.Forms.RadioButton[] rbType = new RadioButton[6];
		private System.Windows.Forms.Label lbCursor;
		private System.Windows.Forms.TextBox tbCursor;
		private System.Windows.Forms.CheckBox cbGenSP;
		private System.Windows.Forms.TextBox tbSPName;
		private System.Windows.Forms.Button pbOK;
		private System.Windows.Forms.Button pbCancel;
		private int typeGen = 0;

		public frmSelectType()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.gbType = new System.Windows.Forms.GroupBox();
			this.lbCursor = new System.Windows.Forms.Label();
			this.tbCursor = new System.Windows.Forms.TextBox();
			this.cbGenSP = new System.Windows.Forms.CheckBox();
			this.tbSPName = new System.Windows.Forms.TextBox();
			this.pbOK = new System.Windows.Forms.Button();
			this.pbCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.gbType.Text = "Query type";
			this.gbType.Location = new Point(8, 8);
			this.gbType.Size = new Size(336, 180);
			for (int i = 0; i < 6; i++)
			{
				rbType[i] = new RadioButton();
				rbType[i].Text = TypeText[i];
				rbType[i].Location = new Point(12, 20 + i * 26);
				rbType[i].Size = new Size(316, 22);
				rbType[i].CheckedChanged += new EventHandler(this.rbType_CheckedChanged);
				this.gbType.Controls.Add(rbType[i]);
			}
			this.lbCursor.Text = "Cursor name:";
			this.lbCursor.Location = new Point(8, 200);
			this.lbCursor.Size = new Size(120, 20);
			this.tbCursor.Location = new Point(136, 198);
			this.tbCursor.Size = new Size(208, 20);
			this.cbGenSP.Text = "Stored procedure:";
			this.cbGenSP.Location = new Point(8, 228);
			this.cbGenSP.Size = new Size(124, 20);
			this.cbGenSP.CheckedChanged += new EventHandler(this.rbType_CheckedChanged);
			this.tbSPName.Location = new Point(136, 226);
			this.tbSPName.Size = new Size(208, 20);
			this.pbOK.Text = "OK";
			this.pbOK.DialogResult = DialogResult.OK;
			this.pbOK.Location = new Point(188, 262);
			this.pbOK.Size = new Size(75, 24);
			this.pbCancel.Text = "Cancel";
			this.pbCancel.DialogResult = DialogResult.Cancel;
			this.pbCancel.Location = new Point(269, 262);
			this.pbCancel.Size = new Size(75, 24);
			this.AcceptButton = this.pbOK;
			this.CancelButton = this.pbCancel;
			this.ClientSize = new Size(352, 296);
			this.Controls.AddRange(new Control[] { this.gbType, this.lbCursor, this.tbCursor, this.cbGenSP, this.tbSPName, this.pbOK, this.pbCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmSelectType";
			this.Text = "Query Type";
			this.rbType[0].Checked = true;
			this.ResumeLayout(false);
		}

		private void rbType_CheckedChanged(object sender, EventArgs e)
		{
			// The cursor name belongs to the cursor selects; a stored procedure only to ESQL.
			int type = GetQueryType;
			this.tbCursor.Enabled = type == 1 || type == 6;
			// The check box is enabled only when GenSPAllowed stored true in its Tag, the
			// generation type is 0, and a cursor select (type 1 or 6) is chosen.
			this.cbGenSP.Enabled = this.cbGenSP.Tag != null && typeGen == 0 && (type == 1 || type == 6);
			this.tbSPName.Enabled = this.cbGenSP.Enabled && this.cbGenSP.Checked;
		}

		public string CursorName
		{
			get { return tbCursor.Text; }
			set { tbCursor.Text = value; }
		}

		public string SPName
		{
			get { return tbSPName.Text; }
			set { tbSPName.Text = value; }
		}

		public int SetTypeGen
		{
			set
			{
				typeGen = value;
				rbType_CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Set: whether a stored procedure may be generated; get: whether the user chose one.
		/// </summary>
		public bool GenSPAllowed
		{
			get { return cbGenSP.Enabled && cbGenSP.Checked; }
			set
			{
				cbGenSP.Tag = value ? (object)true : null;
				cbGenSP.Checked = value;
				rbType_CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 1 cursor SELECT, 2 singleton SELECT, 3 UPDATE, 4 INSERT, 5 DELETE, 6 cursor SELECT DISTINCT.
		/// </summary>
		public int GetQueryType
		{
			get
			{
				for (int i = 0; i < 6; i++)
					if (rbType[i] != null && rbType[i].Checked)
						return i + 1;
				// Falls back to type 1 when no radio button is checked.
				return 1;
			}
		}
	}
}
