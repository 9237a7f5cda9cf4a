/*
 * A Yes/No dialog showing a read-only message and, optionally, a list of join details. Callers set
 * the message, add list entries and choose whether the list shows, then show the form. The buttons
 * carry DialogResult Yes and No, and Enter and Escape map to them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace SqlAssistCtrl
{
	public class frmJoinPopUp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbJoinInfo;
		private System.Windows.Forms.Button pbYes;
		private System.Windows.Forms.Button pbNo;
		private System.Windows.Forms.TextBox tbMsg;
		private System.ComponentModel.Container components = null;

		//
		// Locals
		//
		
		private bool DisplayJoinInfo = true;

		public frmJoinPopUp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(frmJoinPopUp));
			this.tbMsg = new System.Windows.Forms.TextBox();
			this.lbJoinInfo = new System.Windows.Forms.ListBox();
			this.pbYes = new System.Windows.Forms.Button();
			this.pbNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbMsg
			// 
			this.tbMsg.AccessibleDescription = ((System.String)(resources.GetObject("tbMsg.AccessibleDescription")));
			this.tbMsg.AccessibleName = ((System.String)(resources.GetObject("tbMsg.AccessibleName")));
			this.tbMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMsg.Anchor")));
			this.tbMsg.AutoSize = ((bool)(resources.GetObject("tbMsg.AutoSize")));
			this.tbMsg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMsg.BackgroundImage")));
			this.tbMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMsg.Dock")));
			this.tbMsg.Enabled = ((bool)(resources.GetObject("tbMsg.Enabled")));
			this.tbMsg.Font = ((System.Drawing.Font)(resources.GetObject("tbMsg.Font")));
			this.tbMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMsg.ImeMode")));
			this.tbMsg.Location = ((System.Drawing.Point)(resources.GetObject("tbMsg.Location")));
			this.tbMsg.MaxLength = ((int)(resources.GetObject("tbMsg.MaxLength")));
			this.tbMsg.Multiline = ((bool)(resources.GetObject("tbMsg.Multiline")));
			this.tbMsg.Name = "tbMsg";
			this.tbMsg.PasswordChar = ((char)(resources.GetObject("tbMsg.PasswordChar")));
			this.tbMsg.ReadOnly = true;
			this.tbMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMsg.RightToLeft")));
			this.tbMsg.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbMsg.ScrollBars")));
			this.tbMsg.Size = ((System.Drawing.Size)(resources.GetObject("tbMsg.Size")));
			this.tbMsg.TabIndex = ((int)(resources.GetObject("tbMsg.TabIndex")));
			this.tbMsg.TabStop = false;
			this.tbMsg.Text = resources.GetString("tbMsg.Text");
			this.tbMsg.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbMsg.TextAlign")));
			this.tbMsg.Visible = ((bool)(resources.GetObject("tbMsg.Visible")));
			this.tbMsg.WordWrap = ((bool)(resources.GetObject("tbMsg.WordWrap")));
			// 
			// lbJoinInfo
			// 
			this.lbJoinInfo.AccessibleDescription = ((System.String)(resources.GetObject("lbJoinInfo.AccessibleDescription")));
			this.lbJoinInfo.AccessibleName = ((System.String)(resources.GetObject("lbJoinInfo.AccessibleName")));
			this.lbJoinInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbJoinInfo.Anchor")));
			this.lbJoinInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbJoinInfo.BackgroundImage")));
			this.lbJoinInfo.ColumnWidth = ((int)(resources.GetObject("lbJoinInfo.ColumnWidth")));
			this.lbJoinInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbJoinInfo.Dock")));
			this.lbJoinInfo.Enabled = ((bool)(resources.GetObject("lbJoinInfo.Enabled")));
			this.lbJoinInfo.Font = ((System.Drawing.Font)(resources.GetObject("lbJoinInfo.Font")));
			this.lbJoinInfo.HorizontalExtent = ((int)(resources.GetObject("lbJoinInfo.HorizontalExtent")));
			this.lbJoinInfo.HorizontalScrollbar = ((bool)(resources.GetObject("lbJoinInfo.HorizontalScrollbar")));
			this.lbJoinInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbJoinInfo.ImeMode")));
			this.lbJoinInfo.IntegralHeight = ((bool)(resources.GetObject("lbJoinInfo.IntegralHeight")));
			this.lbJoinInfo.ItemHeight = ((int)(resources.GetObject("lbJoinInfo.ItemHeight")));
			this.lbJoinInfo.Location = ((System.Drawing.Point)(resources.GetObject("lbJoinInfo.Location")));
			this.lbJoinInfo.Name = "lbJoinInfo";
			this.lbJoinInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbJoinInfo.RightToLeft")));
			this.lbJoinInfo.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbJoinInfo.ScrollAlwaysVisible")));
			this.lbJoinInfo.Size = ((System.Drawing.Size)(resources.GetObject("lbJoinInfo.Size")));
			this.lbJoinInfo.TabIndex = ((int)(resources.GetObject("lbJoinInfo.TabIndex")));
			this.lbJoinInfo.Visible = ((bool)(resources.GetObject("lbJoinInfo.Visible")));
			// 
			// pbYes
			// 
			this.pbYes.AccessibleDescription = ((System.String)(resources.GetObject("pbYes.AccessibleDescription")));
			this.pbYes.AccessibleName = ((System.String)(resources.GetObject("pbYes.AccessibleName")));
			this.pbYes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbYes.Anchor")));
			this.pbYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbYes.BackgroundImage")));
			this.pbYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.pbYes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbYes.Dock")));
			this.pbYes.Enabled = ((bool)(resources.GetObject("pbYes.Enabled")));
			this.pbYes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbYes.FlatStyle")));
			this.pbYes.Font = ((System.Drawing.Font)(resources.GetObject("pbYes.Font")));
			this.pbYes.Image = ((System.Drawing.Image)(resources.GetObject("pbYes.Image")));
			this.pbYes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbYes.ImageAlign")));
			this.pbYes.ImageIndex = ((int)(resources.GetObject("pbYes.ImageIndex")));
			this.pbYes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbYes.ImeMode")));
			this.pbYes.Location = ((System.Drawing.Point)(resources.GetObject("pbYes.Location")));
			this.pbYes.Name = "pbYes";
			this.pbYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbYes.RightToLeft")));
			this.pbYes.Size = ((System.Drawing.Size)(resources.GetObject("pbYes.Size")));
			this.pbYes.TabIndex = ((int)(resources.GetObject("pbYes.TabIndex")));
			this.pbYes.Text = resources.GetString("pbYes.Text");
			this.pbYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbYes.TextAlign")));
			this.pbYes.Visible = ((bool)(resources.GetObject("pbYes.Visible")));
			this.pbYes.Click += new System.EventHandler(this.pbYes_Click);
			// 
			// pbNo
			// 
			this.pbNo.AccessibleDescription = ((System.String)(resources.GetObject("pbNo.AccessibleDescription")));
			this.pbNo.AccessibleName = ((System.String)(resources.GetObject("pbNo.AccessibleName")));
			this.pbNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbNo.Anchor")));
			this.pbNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbNo.BackgroundImage")));
			this.pbNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.pbNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbNo.Dock")));
			this.pbNo.Enabled = ((bool)(resources.GetObject("pbNo.Enabled")));
			this.pbNo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbNo.FlatStyle")));
			this.pbNo.Font = ((System.Drawing.Font)(resources.GetObject("pbNo.Font")));
			this.pbNo.Image = ((System.Drawing.Image)(resources.GetObject("pbNo.Image")));
			this.pbNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbNo.ImageAlign")));
			this.pbNo.ImageIndex = ((int)(resources.GetObject("pbNo.ImageIndex")));
			this.pbNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbNo.ImeMode")));
			this.pbNo.Location = ((System.Drawing.Point)(resources.GetObject("pbNo.Location")));
			this.pbNo.Name = "pbNo";
			this.pbNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbNo.RightToLeft")));
			this.pbNo.Size = ((System.Drawing.Size)(resources.GetObject("pbNo.Size")));
			this.pbNo.TabIndex = ((int)(resources.GetObject("pbNo.TabIndex")));
			this.pbNo.Text = resources.GetString("pbNo.Text");
			this.pbNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbNo.TextAlign")));
			this.pbNo.Visible = ((bool)(resources.GetObject("pbNo.Visible")));
			this.pbNo.Click += new System.EventHandler(this.pbNo_Click);
			// 
			// frmJoinPopUp
			// 
			this.AcceptButton = this.pbYes;
			this.AccessibleDescription = ((System.String)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((System.String)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.pbNo;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pbNo);
			this.Controls.Add(this.pbYes);
			this.Controls.Add(this.lbJoinInfo);
			this.Controls.Add(this.tbMsg);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmJoinPopUp";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmJoinPopUp_Load);
			this.ResumeLayout(false);

		}
		public string JoinMsg
		{
			set
			{
				tbMsg.Text = value;
			}
		}

		/// <summary>
		/// This value is only read when the form loads, so it must be set before the form is shown;
		/// later changes have no effect.
		/// </summary>
		public bool DisplayJoinCriteria
		{
			set
			{
				this.DisplayJoinInfo = value;
			}
		}

		/// <summary>
		/// Write-only: each assignment appends one more entry rather than replacing the list.
		/// </summary>
		public string AddJoinInfo
		{
			set
			{
				this.lbJoinInfo.Items.Add(value);
			}
		}

		private void frmJoinPopUp_Load(object sender, System.EventArgs e)
		{

			if (DisplayJoinInfo)
			{
				this.lbJoinInfo.Visible = true;
				this.lbJoinInfo.TabStop = true;
			}
			else
			{
				lbJoinInfo.Visible = false;
				lbJoinInfo.TabStop = false;
			}

		}
		private void pbYes_Click(object sender, System.EventArgs e)
		{
		}

		private void pbNo_Click(object sender, System.EventArgs e)
		{

		}
	}
}
