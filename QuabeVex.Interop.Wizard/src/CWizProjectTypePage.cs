/*
 * A wizard page that asks whether to create a Dialog System project or a normal project, with
 * Dialog System preselected and all visible text loaded from resources in the current thread
 * culture. When Next is pressed, the choice is written to the CWizConfig held by the parent
 * dialog. A Dialog System choice then requires a Dialog System registry key to be present; if it
 * is missing, the wizard stays on this page. Otherwise the wizard moves to the next page, or skips
 * one page for a normal project.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices; // for [DllImport...]
using EnvDTE;
using VSLangProj;

using QuabeVex.Interop.DB;
using QuabeVex.Interop.Discovery;
using QuabeVex.Interop.Gen;
using QuabeVex.Interop.Utility;
using QuabeVex.Interop;

using Microsoft.Win32;
using System.Threading;

namespace QuabeVex.Interop.Wizard {
	/// <summary>
	/// Summary description for CWizProjectTypePage.
	/// </summary>
	public class CWizProjectTypePage : QuabeVex.FendeTro.FendeTroIntPage
	{
		private System.Windows.Forms.RadioButton rdDialogSystem;
		private System.Windows.Forms.RadioButton rdNormalProject;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblInfoHeading;
		private System.Windows.Forms.Label lblInfo2;
		private System.Windows.Forms.Label lblInfoHeading2;

		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizProjectTypePage));
		/// <summary>
		/// The culture is read once, when the page is constructed, and is used for every later
		/// string lookup on this page.
		/// </summary>
		private System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

		private System.ComponentModel.IContainer components = null;
	
		public CWizProjectTypePage()
		{
			InitializeComponent();

			this.HelpID = 131173;
			this.HelpPath = Path.Combine(QuabeVex.FendeTro.FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

			// This default is what OnNextClick records unless the user clicks the other option.
			rdDialogSystem.Checked = true;
			rdNormalProject.Checked = false;

			// Set strings that come from the resource
			HeadingText = resources.GetString("IDS_HEADING", ci);
			SubHeadingText = resources.GetString("IDS_SUBHEADING", ci);
			string sInfo = resources.GetString("IDS_DS_INFO", ci);
			string sInfo2 = resources.GetString("IDS_NONDS_INFO", ci);
			// This must run after InitializeComponent, which creates these controls; it replaces
			// the text set there with strings looked up in culture ci.
			rdDialogSystem.Text = resources.GetString("rdDialogSystem.Text", ci);
			rdNormalProject.Text = resources.GetString("rdNormalProject.Text", ci);
			lblInfoHeading.Text = resources.GetString("lblInfoHeading.Text", ci);
			lblInfoHeading2.Text = resources.GetString("lblInfoHeading2.Text", ci);
			lblInfo.Text = sInfo;
			lblInfo2.Text = sInfo2;

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizProjectTypePage));
			this.rdDialogSystem = new System.Windows.Forms.RadioButton();
			this.rdNormalProject = new System.Windows.Forms.RadioButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblInfoHeading = new System.Windows.Forms.Label();
			this.lblInfoHeading2 = new System.Windows.Forms.Label();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rdDialogSystem
			// 
			this.rdDialogSystem.AccessibleDescription = resources.GetString("rdDialogSystem.AccessibleDescription");
			this.rdDialogSystem.AccessibleName = resources.GetString("rdDialogSystem.AccessibleName");
			this.rdDialogSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdDialogSystem.Anchor")));
			this.rdDialogSystem.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdDialogSystem.Appearance")));
			this.rdDialogSystem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdDialogSystem.BackgroundImage")));
			this.rdDialogSystem.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDialogSystem.CheckAlign")));
			this.rdDialogSystem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdDialogSystem.Dock")));
			this.rdDialogSystem.Enabled = ((bool)(resources.GetObject("rdDialogSystem.Enabled")));
			this.rdDialogSystem.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdDialogSystem.FlatStyle")));
			this.rdDialogSystem.Font = ((System.Drawing.Font)(resources.GetObject("rdDialogSystem.Font")));
			this.rdDialogSystem.Image = ((System.Drawing.Image)(resources.GetObject("rdDialogSystem.Image")));
			this.rdDialogSystem.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDialogSystem.ImageAlign")));
			this.rdDialogSystem.ImageIndex = ((int)(resources.GetObject("rdDialogSystem.ImageIndex")));
			this.rdDialogSystem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdDialogSystem.ImeMode")));
			this.rdDialogSystem.Location = ((System.Drawing.Point)(resources.GetObject("rdDialogSystem.Location")));
			this.rdDialogSystem.Name = "rdDialogSystem";
			this.rdDialogSystem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdDialogSystem.RightToLeft")));
			this.rdDialogSystem.Size = ((System.Drawing.Size)(resources.GetObject("rdDialogSystem.Size")));
			this.rdDialogSystem.TabIndex = ((int)(resources.GetObject("rdDialogSystem.TabIndex")));
			this.rdDialogSystem.Text = resources.GetString("rdDialogSystem.Text");
			this.rdDialogSystem.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDialogSystem.TextAlign")));
			this.rdDialogSystem.Visible = ((bool)(resources.GetObject("rdDialogSystem.Visible")));
			this.rdDialogSystem.Click += new System.EventHandler(this.rdDialogSystem_Click);
			// 
			// rdNormalProject
			// 
			this.rdNormalProject.AccessibleDescription = resources.GetString("rdNormalProject.AccessibleDescription");
			this.rdNormalProject.AccessibleName = resources.GetString("rdNormalProject.AccessibleName");
			this.rdNormalProject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdNormalProject.Anchor")));
			this.rdNormalProject.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdNormalProject.Appearance")));
			this.rdNormalProject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdNormalProject.BackgroundImage")));
			this.rdNormalProject.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdNormalProject.CheckAlign")));
			this.rdNormalProject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdNormalProject.Dock")));
			this.rdNormalProject.Enabled = ((bool)(resources.GetObject("rdNormalProject.Enabled")));
			this.rdNormalProject.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdNormalProject.FlatStyle")));
			this.rdNormalProject.Font = ((System.Drawing.Font)(resources.GetObject("rdNormalProject.Font")));
			this.rdNormalProject.Image = ((System.Drawing.Image)(resources.GetObject("rdNormalProject.Image")));
			this.rdNormalProject.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdNormalProject.ImageAlign")));
			this.rdNormalProject.ImageIndex = ((int)(resources.GetObject("rdNormalProject.ImageIndex")));
			this.rdNormalProject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdNormalProject.ImeMode")));
			this.rdNormalProject.Location = ((System.Drawing.Point)(resources.GetObject("rdNormalProject.Location")));
			this.rdNormalProject.Name = "rdNormalProject";
			this.rdNormalProject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdNormalProject.RightToLeft")));
			this.rdNormalProject.Size = ((System.Drawing.Size)(resources.GetObject("rdNormalProject.Size")));
			this.rdNormalProject.TabIndex = ((int)(resources.GetObject("rdNormalProject.TabIndex")));
			this.rdNormalProject.Text = resources.GetString("rdNormalProject.Text");
			this.rdNormalProject.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdNormalProject.TextAlign")));
			this.rdNormalProject.Visible = ((bool)(resources.GetObject("rdNormalProject.Visible")));
			this.rdNormalProject.Click += new System.EventHandler(this.rdNormalProject_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.AccessibleDescription = resources.GetString("lblInfo.AccessibleDescription");
			this.lblInfo.AccessibleName = resources.GetString("lblInfo.AccessibleName");
			this.lblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfo.Anchor")));
			this.lblInfo.AutoSize = ((bool)(resources.GetObject("lblInfo.AutoSize")));
			this.lblInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfo.Dock")));
			this.lblInfo.Enabled = ((bool)(resources.GetObject("lblInfo.Enabled")));
			this.lblInfo.Font = ((System.Drawing.Font)(resources.GetObject("lblInfo.Font")));
			this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
			this.lblInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.ImageAlign")));
			this.lblInfo.ImageIndex = ((int)(resources.GetObject("lblInfo.ImageIndex")));
			this.lblInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfo.ImeMode")));
			this.lblInfo.Location = ((System.Drawing.Point)(resources.GetObject("lblInfo.Location")));
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfo.RightToLeft")));
			this.lblInfo.Size = ((System.Drawing.Size)(resources.GetObject("lblInfo.Size")));
			this.lblInfo.TabIndex = ((int)(resources.GetObject("lblInfo.TabIndex")));
			this.lblInfo.Text = resources.GetString("lblInfo.Text");
			this.lblInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo.TextAlign")));
			this.lblInfo.Visible = ((bool)(resources.GetObject("lblInfo.Visible")));
			// 
			// lblInfoHeading
			// 
			this.lblInfoHeading.AccessibleDescription = resources.GetString("lblInfoHeading.AccessibleDescription");
			this.lblInfoHeading.AccessibleName = resources.GetString("lblInfoHeading.AccessibleName");
			this.lblInfoHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfoHeading.Anchor")));
			this.lblInfoHeading.AutoSize = ((bool)(resources.GetObject("lblInfoHeading.AutoSize")));
			this.lblInfoHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfoHeading.Dock")));
			this.lblInfoHeading.Enabled = ((bool)(resources.GetObject("lblInfoHeading.Enabled")));
			this.lblInfoHeading.Font = ((System.Drawing.Font)(resources.GetObject("lblInfoHeading.Font")));
			this.lblInfoHeading.Image = ((System.Drawing.Image)(resources.GetObject("lblInfoHeading.Image")));
			this.lblInfoHeading.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoHeading.ImageAlign")));
			this.lblInfoHeading.ImageIndex = ((int)(resources.GetObject("lblInfoHeading.ImageIndex")));
			this.lblInfoHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfoHeading.ImeMode")));
			this.lblInfoHeading.Location = ((System.Drawing.Point)(resources.GetObject("lblInfoHeading.Location")));
			this.lblInfoHeading.Name = "lblInfoHeading";
			this.lblInfoHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfoHeading.RightToLeft")));
			this.lblInfoHeading.Size = ((System.Drawing.Size)(resources.GetObject("lblInfoHeading.Size")));
			this.lblInfoHeading.TabIndex = ((int)(resources.GetObject("lblInfoHeading.TabIndex")));
			this.lblInfoHeading.Text = resources.GetString("lblInfoHeading.Text");
			this.lblInfoHeading.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoHeading.TextAlign")));
			this.lblInfoHeading.Visible = ((bool)(resources.GetObject("lblInfoHeading.Visible")));
			// 
			// lblInfoHeading2
			// 
			this.lblInfoHeading2.AccessibleDescription = resources.GetString("lblInfoHeading2.AccessibleDescription");
			this.lblInfoHeading2.AccessibleName = resources.GetString("lblInfoHeading2.AccessibleName");
			this.lblInfoHeading2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfoHeading2.Anchor")));
			this.lblInfoHeading2.AutoSize = ((bool)(resources.GetObject("lblInfoHeading2.AutoSize")));
			this.lblInfoHeading2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfoHeading2.Dock")));
			this.lblInfoHeading2.Enabled = ((bool)(resources.GetObject("lblInfoHeading2.Enabled")));
			this.lblInfoHeading2.Font = ((System.Drawing.Font)(resources.GetObject("lblInfoHeading2.Font")));
			this.lblInfoHeading2.Image = ((System.Drawing.Image)(resources.GetObject("lblInfoHeading2.Image")));
			this.lblInfoHeading2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoHeading2.ImageAlign")));
			this.lblInfoHeading2.ImageIndex = ((int)(resources.GetObject("lblInfoHeading2.ImageIndex")));
			this.lblInfoHeading2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfoHeading2.ImeMode")));
			this.lblInfoHeading2.Location = ((System.Drawing.Point)(resources.GetObject("lblInfoHeading2.Location")));
			this.lblInfoHeading2.Name = "lblInfoHeading2";
			this.lblInfoHeading2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfoHeading2.RightToLeft")));
			this.lblInfoHeading2.Size = ((System.Drawing.Size)(resources.GetObject("lblInfoHeading2.Size")));
			this.lblInfoHeading2.TabIndex = ((int)(resources.GetObject("lblInfoHeading2.TabIndex")));
			this.lblInfoHeading2.Text = resources.GetString("lblInfoHeading2.Text");
			this.lblInfoHeading2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoHeading2.TextAlign")));
			this.lblInfoHeading2.Visible = ((bool)(resources.GetObject("lblInfoHeading2.Visible")));
			// 
			// lblInfo2
			// 
			this.lblInfo2.AccessibleDescription = resources.GetString("lblInfo2.AccessibleDescription");
			this.lblInfo2.AccessibleName = resources.GetString("lblInfo2.AccessibleName");
			this.lblInfo2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfo2.Anchor")));
			this.lblInfo2.AutoSize = ((bool)(resources.GetObject("lblInfo2.AutoSize")));
			this.lblInfo2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfo2.Dock")));
			this.lblInfo2.Enabled = ((bool)(resources.GetObject("lblInfo2.Enabled")));
			this.lblInfo2.Font = ((System.Drawing.Font)(resources.GetObject("lblInfo2.Font")));
			this.lblInfo2.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo2.Image")));
			this.lblInfo2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo2.ImageAlign")));
			this.lblInfo2.ImageIndex = ((int)(resources.GetObject("lblInfo2.ImageIndex")));
			this.lblInfo2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfo2.ImeMode")));
			this.lblInfo2.Location = ((System.Drawing.Point)(resources.GetObject("lblInfo2.Location")));
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfo2.RightToLeft")));
			this.lblInfo2.Size = ((System.Drawing.Size)(resources.GetObject("lblInfo2.Size")));
			this.lblInfo2.TabIndex = ((int)(resources.GetObject("lblInfo2.TabIndex")));
			this.lblInfo2.Text = resources.GetString("lblInfo2.Text");
			this.lblInfo2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfo2.TextAlign")));
			this.lblInfo2.Visible = ((bool)(resources.GetObject("lblInfo2.Visible")));
			// 
			// CWizProjectTypePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblInfo2);
			this.Controls.Add(this.lblInfoHeading2);
			this.Controls.Add(this.lblInfoHeading);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.rdNormalProject);
			this.Controls.Add(this.rdDialogSystem);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CWizProjectTypePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.rdDialogSystem, 0);
			this.Controls.SetChildIndex(this.rdNormalProject, 0);
			this.Controls.SetChildIndex(this.lblInfo, 0);
			this.Controls.SetChildIndex(this.lblInfoHeading, 0);
			this.Controls.SetChildIndex(this.lblInfoHeading2, 0);
			this.Controls.SetChildIndex(this.lblInfo2, 0);
			this.ResumeLayout(false);

		}
		#endregion

		public override QuabeVex.FendeTro.FendeTroPage OnNextClick()
		{
			// The page must sit directly inside a FendeTroDlg whose UserData is a CWizConfig; with
			// any other parent, the as-casts give null and the next line throws.
			QuabeVex.FendeTro.FendeTroDlg dlg = (this.Parent as QuabeVex.FendeTro.FendeTroDlg);

			CWizConfig wizConfig = dlg.UserData as CWizConfig;
			// The choice is recorded before the registry check, so it is stored even when the page
			// refuses to advance.
			wizConfig.IsDialogSystemProject = rdDialogSystem.Checked;
		
			// Registry checking - need to look for DS install, if they're wanting a Dialog System project.

			// DS info in registry: 
			// HKLM\SOFTWARE\QuabeVex\NetExpress\4.0\Dialog System
			RegistryKey dsKey = 
				Registry.LocalMachine.OpenSubKey(@"SOFTWARE\QuabeVex\NetExpress\4.0\Dialog System");
			// A missing key blocks only a Dialog System choice; returning this page keeps the
			// wizard where it is after the message is shown.
			if (dsKey == null && rdDialogSystem.Checked) 
			{
				MessageBox.Show(resources.GetString("IDS_NODS_MSG", ci), resources.GetString("IDS_NODS", ci), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return this; // Remain dialog as is
			}
			// The key is opened only to test whether it exists, so it is closed as soon as the
			// test is done.
			if (dsKey != null)
				dsKey.Close();

			// A normal project skips exactly one page, the one following this page.
			if (rdDialogSystem.Checked) // Target DS
				return this.NextPage; 
			else 
				return this.NextPage.NextPage; // Skip DS-specific steps

		}
		
		private void rdDialogSystem_Click(object sender, System.EventArgs e)
		{
			rdDialogSystem.Checked = true;
			rdNormalProject.Checked = false;
		}

		private void rdNormalProject_Click(object sender, System.EventArgs e)
		{
			rdDialogSystem.Checked = false;
			rdNormalProject.Checked = true;
		}

	}
}
