/*
 * Shows description and value pairs in a two-column list view. Callers set DsnDescription and then
 * DsnValue for each pair before showing the form. The Load handler turns the stored pairs into
 * rows, and the OK button closes the dialog with an OK result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SqlAssistCtrl
{
	public class frmDSNProp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvProp;
		private System.Windows.Forms.Button pbOK;
		private System.Windows.Forms.ColumnHeader chDesc;
		private System.Windows.Forms.ColumnHeader chValue;

		/// <summary>
		/// Parallel arrays: slot ix of both holds one pair, and at most 100 slots are used.
		/// </summary>
		private string[] arrDesc = new string[100];
		private string[] arrValue = new string[100];
		/// <summary>
		/// Counts finished pairs and marks the slot the next pair fills, until Load turns it into
		/// the last index.
		/// </summary>
		private int ix = 0;

		private System.ComponentModel.Container components = null;

		public frmDSNProp()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDSNProp));
			this.lvProp = new System.Windows.Forms.ListView();
			this.chDesc = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.pbOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvProp
			// 
			((System.Windows.Forms.Control)(this.lvProp)).AccessibleDescription = resources.GetString("lvProp.AccessibleDescription");
			((System.Windows.Forms.Control)(this.lvProp)).AccessibleName = resources.GetString("lvProp.AccessibleName");
			this.lvProp.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvProp.Alignment")));
			((System.Windows.Forms.Control)(this.lvProp)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvProp.Anchor")));
			((System.Windows.Forms.Control)(this.lvProp)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvProp.BackgroundImage")));
			this.lvProp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.chDesc,
																					 this.chValue});
			((System.Windows.Forms.Control)(this.lvProp)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvProp.Dock")));
			((System.Windows.Forms.Control)(this.lvProp)).Enabled = ((bool)(resources.GetObject("lvProp.Enabled")));
			((System.Windows.Forms.Control)(this.lvProp)).Font = ((System.Drawing.Font)(resources.GetObject("lvProp.Font")));
			((System.Windows.Forms.Control)(this.lvProp)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvProp.ImeMode")));
			this.lvProp.LabelWrap = ((bool)(resources.GetObject("lvProp.LabelWrap")));
			((System.Windows.Forms.Control)(this.lvProp)).Location = ((System.Drawing.Point)(resources.GetObject("lvProp.Location")));
			this.lvProp.MultiSelect = false;
			((System.Windows.Forms.Control)(this.lvProp)).Name = "lvProp";
			((System.Windows.Forms.Control)(this.lvProp)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvProp.RightToLeft")));
			((System.Windows.Forms.Control)(this.lvProp)).Size = ((System.Drawing.Size)(resources.GetObject("lvProp.Size")));
			((System.Windows.Forms.Control)(this.lvProp)).TabIndex = ((int)(resources.GetObject("lvProp.TabIndex")));
			((System.Windows.Forms.Control)(this.lvProp)).Text = resources.GetString("lvProp.Text");
			((System.Windows.Forms.Control)(this.lvProp)).Visible = ((bool)(resources.GetObject("lvProp.Visible")));
			// 
			// chDesc
			// 
			this.chDesc.Text = resources.GetString("chDesc.Text");
			this.chDesc.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chDesc.TextAlign")));
			this.chDesc.Width = ((int)(resources.GetObject("chDesc.Width")));
			// 
			// chValue
			// 
			this.chValue.Text = resources.GetString("chValue.Text");
			this.chValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chValue.TextAlign")));
			this.chValue.Width = ((int)(resources.GetObject("chValue.Width")));
			// 
			// pbOK
			// 
			((System.Windows.Forms.Control)(this.pbOK)).AccessibleDescription = resources.GetString("pbOK.AccessibleDescription");
			((System.Windows.Forms.Control)(this.pbOK)).AccessibleName = resources.GetString("pbOK.AccessibleName");
			((System.Windows.Forms.Control)(this.pbOK)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbOK.Anchor")));
			((System.Windows.Forms.Control)(this.pbOK)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbOK.BackgroundImage")));
			this.pbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			((System.Windows.Forms.Control)(this.pbOK)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbOK.Dock")));
			((System.Windows.Forms.Control)(this.pbOK)).Enabled = ((bool)(resources.GetObject("pbOK.Enabled")));
			((System.Windows.Forms.ButtonBase)(this.pbOK)).FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbOK.FlatStyle")));
			((System.Windows.Forms.Control)(this.pbOK)).Font = ((System.Drawing.Font)(resources.GetObject("pbOK.Font")));
			((System.Windows.Forms.ButtonBase)(this.pbOK)).Image = ((System.Drawing.Image)(resources.GetObject("pbOK.Image")));
			((System.Windows.Forms.ButtonBase)(this.pbOK)).ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbOK.ImageAlign")));
			((System.Windows.Forms.ButtonBase)(this.pbOK)).ImageIndex = ((int)(resources.GetObject("pbOK.ImageIndex")));
			((System.Windows.Forms.ButtonBase)(this.pbOK)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbOK.ImeMode")));
			((System.Windows.Forms.Control)(this.pbOK)).Location = ((System.Drawing.Point)(resources.GetObject("pbOK.Location")));
			((System.Windows.Forms.Control)(this.pbOK)).Name = "pbOK";
			((System.Windows.Forms.Control)(this.pbOK)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbOK.RightToLeft")));
			((System.Windows.Forms.Control)(this.pbOK)).Size = ((System.Drawing.Size)(resources.GetObject("pbOK.Size")));
			((System.Windows.Forms.Control)(this.pbOK)).TabIndex = ((int)(resources.GetObject("pbOK.TabIndex")));
			((System.Windows.Forms.Control)(this.pbOK)).Text = resources.GetString("pbOK.Text");
			((System.Windows.Forms.ButtonBase)(this.pbOK)).TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbOK.TextAlign")));
			((System.Windows.Forms.Control)(this.pbOK)).Visible = ((bool)(resources.GetObject("pbOK.Visible")));
			// 
			// frmDSNProp
			// 
			((System.Windows.Forms.Control)(this)).AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			((System.Windows.Forms.Control)(this)).AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pbOK,
																		  this.lvProp});
			((System.Windows.Forms.Control)(this)).Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			((System.Windows.Forms.Control)(this)).Name = "frmDSNProp";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmDSNProp_Load);
			this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Rows are built only here, so pairs set after the form loads are stored but not shown.
        /// </summary>
        private void frmDSNProp_Load(object sender, System.EventArgs e)
        {
			// Turns the pair count into the last index so the loop below can be inclusive;
			// three pairs give indices 0 to 2, and no pair gives -1 and no row.
			ix--;
			// A width of -2 sizes the column to fit its header text. The designer has already
			// added the two columns, so these are added only when it has not.
			if (this.lvProp.Columns.Count == 0)
			{
				this.lvProp.Columns.Add  ("Description", -2, HorizontalAlignment.Left);
				this.lvProp.Columns.Add ("Value", -2, HorizontalAlignment.Left);
			}
			// Details view is what shows the column headers and the value subitems.
			this.lvProp.View = View.Details;

			for (int i = 0; i <= ix; i++)
			{
				ListViewItem item = new ListViewItem(arrDesc[i]);
				item.SubItems.Add(arrValue[i]);
				this.lvProp.Items.Add(item);
			}
	
        }
		/// <summary>
		/// Write-only; stores the text in the current pair's slot without moving to the next slot.
		/// </summary>
		public string DsnDescription
		{
			set 
			{ 
				if (ix < 100)
				{ 
					arrDesc[ix] = value; 
				}
			}
		}
		public string DsnValue
		{
			set 
			{ 
				// Only this setter advances ix, so each pair needs DsnDescription set first;
				// setting DsnDescription twice overwrites the same slot. After 100 pairs, further
				// values are dropped.
				if (ix < 100)
				{
					arrValue[ix] = value; 
					ix++;
				}
			}
		}
    }
}
