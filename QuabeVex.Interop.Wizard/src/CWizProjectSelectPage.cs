/*
 * Lists the open solution's .cblproj projects that answer for a SOURCEFORMAT setting, lets the
 * user pick one plus an optional XML settings file, and on Next compiles the project's .CBL items
 * to collect the .idy files they produce. Settings live in the parent FendeTroDlg's UserData, a
 * CWizConfig that LoadConfigFile may replace with one read from disk. OnNextClick then writes the
 * project name, path, output path and collected .idy list into it. BuildCOBOLProject sets
 * strFullOutputPath, which CollateIdyFiles falls back on, so the build must run before collation.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using QuabeVex.FendeTro;
using EnvDTE;
using System.Threading;
using System.Resources;
using System.CodeDom.Compiler;

namespace QuabeVex.Interop.Wizard
{
	/// <summary>
	/// Every runtime handler casts Parent to FendeTroDlg and its UserData to CWizConfig, so both
	/// must be in place before the user can press Next, Back or the checkbox.
	/// </summary>
	public class CWizProjectSelectPage : QuabeVex.FendeTro.FendeTroIntPage
	{ 
		private System.Windows.Forms.ProgressBar progressBuild;
		private System.Windows.Forms.Label lblBuildProgress;
		private System.Windows.Forms.ComboBox comboProjects;
		private System.Windows.Forms.Label lblProjects;
		private System.Windows.Forms.Label lblWizardConfig;
		private System.Windows.Forms.Button btnWizConfigBrowse;
		private System.Windows.Forms.TextBox txtWizConfigFilename;
		private System.Windows.Forms.OpenFileDialog dlgOpenConfig;
		private System.Windows.Forms.CheckBox chkOverwriteSettings;
		private System.Windows.Forms.Label lblInfoHeading;
		private System.Windows.Forms.Label lblInfo;
		/// <summary>
		/// Runtime strings are looked up here with the culture in ci, apart from the designer
		/// values read inside InitializeComponent.
		/// </summary>
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizProjectSelectPage));
		/// <summary>
		/// Captured once when the page is constructed, so later culture changes on the thread do
		/// not affect lookups.
		/// </summary>
		private System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// Empty until BuildCOBOLProject resolves the project's OutputPath into an absolute
		/// directory.
		/// </summary>
		private string strFullOutputPath = "";
		private ListView listView = new ListView();
		/// <summary>
		/// Together with proj, records the last file and project that LoadConfigFile accepted, so
		/// an unchanged pair skips re-reading the file.
		/// </summary>
		private string strConfigFile = "";
		private EnvDTE.Project proj = null;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Pairs the display name with its EnvDTE project; ToString supplies the text the combo box
		/// shows.
		/// </summary>
		public class ComboBoxItem
		{
			public string strProjectName;
			public EnvDTE.Project proj;

			public ComboBoxItem()
			{
			}

			public ComboBoxItem(string strName, EnvDTE.Project proj)
			{
				strProjectName = strName;
				this.proj = proj;
			}

			public override string ToString()
			{
				return strProjectName;
			}
		}

		/// <summary>
		/// Parent is not set on this path, so PopulateProjectCombo is never reached and the combo
		/// box stays empty.
		/// </summary>
		public CWizProjectSelectPage()
		{
			// This call is required by the Windows Forms Designer.
			InitializeComponent();
		}
		public CWizProjectSelectPage(ref FendeTroDlg wizard)
		{
			InitializeComponent();

			// Must come before PopulateProjectCombo, which returns at once when Parent is not a
			// FendeTroDlg.
			Parent = wizard;

			HelpID = 131175;
			HelpPath = System.IO.Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp"); 
			
			HeadingText = this.resources.GetString("IDS_HEADING", ci);
			SubHeadingText = this.resources.GetString("IDS_SUBHEADING", ci);

			dlgOpenConfig.CheckFileExists = true;
			dlgOpenConfig.CheckPathExists = true;
			dlgOpenConfig.Filter = "Project Configuration (*.xml)|*.xml";

			// The text box starts with its resource text; when that is empty the overwrite option
			// starts unticked and disabled, and txtWizConfigFilename_TextChanged keeps it in step
			// afterwards.
			if (txtWizConfigFilename.Text == "")
			{
				chkOverwriteSettings.Checked = false;	
				chkOverwriteSettings.Enabled = false;
			}

			lblProjects.Text = this.resources.GetString("lblProjects.Text", ci);

			this.lblInfo.Text = this.resources.GetString("IDS_INFO", ci);

			PopulateProjectCombo();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class always gets
			// its call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Almost every control property comes from a resource entry named control.Property.
		/// progressBuild's Maximum and Step are fixed here, and BuildCOBOLProject resets them
		/// later. The SetChildIndex calls at the end set the controls' z-order.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizProjectSelectPage));
			this.lblBuildProgress = new System.Windows.Forms.Label();
			this.progressBuild = new System.Windows.Forms.ProgressBar();
			this.comboProjects = new System.Windows.Forms.ComboBox();
			this.lblProjects = new System.Windows.Forms.Label();
			this.lblWizardConfig = new System.Windows.Forms.Label();
			this.btnWizConfigBrowse = new System.Windows.Forms.Button();
			this.txtWizConfigFilename = new System.Windows.Forms.TextBox();
			this.dlgOpenConfig = new System.Windows.Forms.OpenFileDialog();
			this.chkOverwriteSettings = new System.Windows.Forms.CheckBox();
			this.lblInfoHeading = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblBuildProgress
			// 
			((System.Windows.Forms.Control)(this.lblBuildProgress)).AccessibleDescription = ((string)(resources.GetObject("lblBuildProgress.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).AccessibleName = ((string)(resources.GetObject("lblBuildProgress.AccessibleName")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBuildProgress.Anchor")));
			this.lblBuildProgress.AutoSize = ((bool)(resources.GetObject("lblBuildProgress.AutoSize")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBuildProgress.Dock")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Enabled = ((bool)(resources.GetObject("lblBuildProgress.Enabled")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Font = ((System.Drawing.Font)(resources.GetObject("lblBuildProgress.Font")));
			this.lblBuildProgress.Image = ((System.Drawing.Image)(resources.GetObject("lblBuildProgress.Image")));
			this.lblBuildProgress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuildProgress.ImageAlign")));
			this.lblBuildProgress.ImageIndex = ((int)(resources.GetObject("lblBuildProgress.ImageIndex")));
			this.lblBuildProgress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBuildProgress.ImeMode")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Location = ((System.Drawing.Point)(resources.GetObject("lblBuildProgress.Location")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Name = "lblBuildProgress";
			((System.Windows.Forms.Control)(this.lblBuildProgress)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBuildProgress.RightToLeft")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Size = ((System.Drawing.Size)(resources.GetObject("lblBuildProgress.Size")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).TabIndex = ((int)(resources.GetObject("lblBuildProgress.TabIndex")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Text = ((string)(resources.GetObject("lblBuildProgress.Text")));
			this.lblBuildProgress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuildProgress.TextAlign")));
			((System.Windows.Forms.Control)(this.lblBuildProgress)).Visible = ((bool)(resources.GetObject("lblBuildProgress.Visible")));
			// 
			// progressBuild
			// 
			((System.Windows.Forms.Control)(this.progressBuild)).AccessibleDescription = ((string)(resources.GetObject("progressBuild.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.progressBuild)).AccessibleName = ((string)(resources.GetObject("progressBuild.AccessibleName")));
			((System.Windows.Forms.Control)(this.progressBuild)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("progressBuild.Anchor")));
			((System.Windows.Forms.Control)(this.progressBuild)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("progressBuild.BackgroundImage")));
			((System.Windows.Forms.Control)(this.progressBuild)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("progressBuild.Dock")));
			((System.Windows.Forms.Control)(this.progressBuild)).Enabled = ((bool)(resources.GetObject("progressBuild.Enabled")));
			((System.Windows.Forms.Control)(this.progressBuild)).Font = ((System.Drawing.Font)(resources.GetObject("progressBuild.Font")));
			this.progressBuild.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("progressBuild.ImeMode")));
			((System.Windows.Forms.Control)(this.progressBuild)).Location = ((System.Drawing.Point)(resources.GetObject("progressBuild.Location")));
			this.progressBuild.Maximum = 1;
			((System.Windows.Forms.Control)(this.progressBuild)).Name = "progressBuild";
			((System.Windows.Forms.Control)(this.progressBuild)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("progressBuild.RightToLeft")));
			((System.Windows.Forms.Control)(this.progressBuild)).Size = ((System.Drawing.Size)(resources.GetObject("progressBuild.Size")));
			this.progressBuild.Step = 1;
			((System.Windows.Forms.Control)(this.progressBuild)).TabIndex = ((int)(resources.GetObject("progressBuild.TabIndex")));
			((System.Windows.Forms.Control)(this.progressBuild)).Text = ((string)(resources.GetObject("progressBuild.Text")));
			((System.Windows.Forms.Control)(this.progressBuild)).Visible = ((bool)(resources.GetObject("progressBuild.Visible")));
			// 
			// comboProjects
			// 
			((System.Windows.Forms.Control)(this.comboProjects)).AccessibleDescription = ((string)(resources.GetObject("comboProjects.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.comboProjects)).AccessibleName = ((string)(resources.GetObject("comboProjects.AccessibleName")));
			((System.Windows.Forms.Control)(this.comboProjects)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboProjects.Anchor")));
			((System.Windows.Forms.Control)(this.comboProjects)).BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboProjects.BackgroundImage")));
			((System.Windows.Forms.Control)(this.comboProjects)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboProjects.Dock")));
			this.comboProjects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			((System.Windows.Forms.Control)(this.comboProjects)).Enabled = ((bool)(resources.GetObject("comboProjects.Enabled")));
			((System.Windows.Forms.Control)(this.comboProjects)).Font = ((System.Drawing.Font)(resources.GetObject("comboProjects.Font")));
			((System.Windows.Forms.Control)(this.comboProjects)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboProjects.ImeMode")));
			this.comboProjects.IntegralHeight = ((bool)(resources.GetObject("comboProjects.IntegralHeight")));
			this.comboProjects.ItemHeight = ((int)(resources.GetObject("comboProjects.ItemHeight")));
			((System.Windows.Forms.Control)(this.comboProjects)).Location = ((System.Drawing.Point)(resources.GetObject("comboProjects.Location")));
			this.comboProjects.MaxDropDownItems = ((int)(resources.GetObject("comboProjects.MaxDropDownItems")));
			this.comboProjects.MaxLength = ((int)(resources.GetObject("comboProjects.MaxLength")));
			((System.Windows.Forms.Control)(this.comboProjects)).Name = "comboProjects";
			((System.Windows.Forms.Control)(this.comboProjects)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboProjects.RightToLeft")));
			((System.Windows.Forms.Control)(this.comboProjects)).Size = ((System.Drawing.Size)(resources.GetObject("comboProjects.Size")));
			((System.Windows.Forms.Control)(this.comboProjects)).TabIndex = ((int)(resources.GetObject("comboProjects.TabIndex")));
			((System.Windows.Forms.Control)(this.comboProjects)).Text = ((string)(resources.GetObject("comboProjects.Text")));
			((System.Windows.Forms.Control)(this.comboProjects)).Visible = ((bool)(resources.GetObject("comboProjects.Visible")));
			// 
			// lblProjects
			// 
			((System.Windows.Forms.Control)(this.lblProjects)).AccessibleDescription = ((string)(resources.GetObject("lblProjects.AccessibleDescription")));
			((System.Windows.Forms.Control)(this.lblProjects)).AccessibleName = ((string)(resources.GetObject("lblProjects.AccessibleName")));
			((System.Windows.Forms.Control)(this.lblProjects)).Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProjects.Anchor")));
			this.lblProjects.AutoSize = ((bool)(resources.GetObject("lblProjects.AutoSize")));
			((System.Windows.Forms.Control)(this.lblProjects)).Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProjects.Dock")));
			((System.Windows.Forms.Control)(this.lblProjects)).Enabled = ((bool)(resources.GetObject("lblProjects.Enabled")));
			((System.Windows.Forms.Control)(this.lblProjects)).Font = ((System.Drawing.Font)(resources.GetObject("lblProjects.Font")));
			this.lblProjects.Image = ((System.Drawing.Image)(resources.GetObject("lblProjects.Image")));
			this.lblProjects.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProjects.ImageAlign")));
			this.lblProjects.ImageIndex = ((int)(resources.GetObject("lblProjects.ImageIndex")));
			this.lblProjects.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProjects.ImeMode")));
			((System.Windows.Forms.Control)(this.lblProjects)).Location = ((System.Drawing.Point)(resources.GetObject("lblProjects.Location")));
			((System.Windows.Forms.Control)(this.lblProjects)).Name = "lblProjects";
			((System.Windows.Forms.Control)(this.lblProjects)).RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProjects.RightToLeft")));
			((System.Windows.Forms.Control)(this.lblProjects)).Size = ((System.Drawing.Size)(resources.GetObject("lblProjects.Size")));
			((System.Windows.Forms.Control)(this.lblProjects)).TabIndex = ((int)(resources.GetObject("lblProjects.TabIndex")));
			((System.Windows.Forms.Control)(this.lblProjects)).Text = ((string)(resources.GetObject("lblProjects.Text")));
			this.lblProjects.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProjects.TextAlign")));
			((System.Windows.Forms.Control)(this.lblProjects)).Visible = ((bool)(resources.GetObject("lblProjects.Visible")));
			// 
			// lblWizardConfig
			// 
			this.lblWizardConfig.AccessibleDescription = resources.GetString("lblWizardConfig.AccessibleDescription");
			this.lblWizardConfig.AccessibleName = resources.GetString("lblWizardConfig.AccessibleName");
			this.lblWizardConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWizardConfig.Anchor")));
			this.lblWizardConfig.AutoSize = ((bool)(resources.GetObject("lblWizardConfig.AutoSize")));
			this.lblWizardConfig.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWizardConfig.Dock")));
			this.lblWizardConfig.Enabled = ((bool)(resources.GetObject("lblWizardConfig.Enabled")));
			this.lblWizardConfig.Font = ((System.Drawing.Font)(resources.GetObject("lblWizardConfig.Font")));
			this.lblWizardConfig.Image = ((System.Drawing.Image)(resources.GetObject("lblWizardConfig.Image")));
			this.lblWizardConfig.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWizardConfig.ImageAlign")));
			this.lblWizardConfig.ImageIndex = ((int)(resources.GetObject("lblWizardConfig.ImageIndex")));
			this.lblWizardConfig.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWizardConfig.ImeMode")));
			this.lblWizardConfig.Location = ((System.Drawing.Point)(resources.GetObject("lblWizardConfig.Location")));
			this.lblWizardConfig.Name = "lblWizardConfig";
			this.lblWizardConfig.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWizardConfig.RightToLeft")));
			this.lblWizardConfig.Size = ((System.Drawing.Size)(resources.GetObject("lblWizardConfig.Size")));
			this.lblWizardConfig.TabIndex = ((int)(resources.GetObject("lblWizardConfig.TabIndex")));
			this.lblWizardConfig.Text = resources.GetString("lblWizardConfig.Text");
			this.lblWizardConfig.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWizardConfig.TextAlign")));
			this.lblWizardConfig.Visible = ((bool)(resources.GetObject("lblWizardConfig.Visible")));
			// 
			// btnWizConfigBrowse
			// 
			this.btnWizConfigBrowse.AccessibleDescription = resources.GetString("btnWizConfigBrowse.AccessibleDescription");
			this.btnWizConfigBrowse.AccessibleName = resources.GetString("btnWizConfigBrowse.AccessibleName");
			this.btnWizConfigBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnWizConfigBrowse.Anchor")));
			this.btnWizConfigBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnWizConfigBrowse.BackgroundImage")));
			this.btnWizConfigBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnWizConfigBrowse.Dock")));
			this.btnWizConfigBrowse.Enabled = ((bool)(resources.GetObject("btnWizConfigBrowse.Enabled")));
			this.btnWizConfigBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnWizConfigBrowse.FlatStyle")));
			this.btnWizConfigBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnWizConfigBrowse.Font")));
			this.btnWizConfigBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnWizConfigBrowse.Image")));
			this.btnWizConfigBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnWizConfigBrowse.ImageAlign")));
			this.btnWizConfigBrowse.ImageIndex = ((int)(resources.GetObject("btnWizConfigBrowse.ImageIndex")));
			this.btnWizConfigBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnWizConfigBrowse.ImeMode")));
			this.btnWizConfigBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnWizConfigBrowse.Location")));
			this.btnWizConfigBrowse.Name = "btnWizConfigBrowse";
			this.btnWizConfigBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnWizConfigBrowse.RightToLeft")));
			this.btnWizConfigBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnWizConfigBrowse.Size")));
			this.btnWizConfigBrowse.TabIndex = ((int)(resources.GetObject("btnWizConfigBrowse.TabIndex")));
			this.btnWizConfigBrowse.Text = resources.GetString("btnWizConfigBrowse.Text");
			this.btnWizConfigBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnWizConfigBrowse.TextAlign")));
			this.btnWizConfigBrowse.Visible = ((bool)(resources.GetObject("btnWizConfigBrowse.Visible")));
			this.btnWizConfigBrowse.Click += new System.EventHandler(this.btnWizConfigBrowse_Click);
			// 
			// txtWizConfigFilename
			// 
			this.txtWizConfigFilename.AccessibleDescription = resources.GetString("txtWizConfigFilename.AccessibleDescription");
			this.txtWizConfigFilename.AccessibleName = resources.GetString("txtWizConfigFilename.AccessibleName");
			this.txtWizConfigFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtWizConfigFilename.Anchor")));
			this.txtWizConfigFilename.AutoSize = ((bool)(resources.GetObject("txtWizConfigFilename.AutoSize")));
			this.txtWizConfigFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtWizConfigFilename.BackgroundImage")));
			this.txtWizConfigFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtWizConfigFilename.Dock")));
			this.txtWizConfigFilename.Enabled = ((bool)(resources.GetObject("txtWizConfigFilename.Enabled")));
			this.txtWizConfigFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtWizConfigFilename.Font")));
			this.txtWizConfigFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtWizConfigFilename.ImeMode")));
			this.txtWizConfigFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtWizConfigFilename.Location")));
			this.txtWizConfigFilename.MaxLength = ((int)(resources.GetObject("txtWizConfigFilename.MaxLength")));
			this.txtWizConfigFilename.Multiline = ((bool)(resources.GetObject("txtWizConfigFilename.Multiline")));
			this.txtWizConfigFilename.Name = "txtWizConfigFilename";
			this.txtWizConfigFilename.PasswordChar = ((char)(resources.GetObject("txtWizConfigFilename.PasswordChar")));
			this.txtWizConfigFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtWizConfigFilename.RightToLeft")));
			this.txtWizConfigFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtWizConfigFilename.ScrollBars")));
			this.txtWizConfigFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtWizConfigFilename.Size")));
			this.txtWizConfigFilename.TabIndex = ((int)(resources.GetObject("txtWizConfigFilename.TabIndex")));
			this.txtWizConfigFilename.Text = resources.GetString("txtWizConfigFilename.Text");
			this.txtWizConfigFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtWizConfigFilename.TextAlign")));
			this.txtWizConfigFilename.Visible = ((bool)(resources.GetObject("txtWizConfigFilename.Visible")));
			this.txtWizConfigFilename.WordWrap = ((bool)(resources.GetObject("txtWizConfigFilename.WordWrap")));
			this.txtWizConfigFilename.TextChanged += new System.EventHandler(this.txtWizConfigFilename_TextChanged);
			// 
			// dlgOpenConfig
			// 
			this.dlgOpenConfig.DefaultExt = "*.xml";
			this.dlgOpenConfig.Filter = resources.GetString("dlgOpenConfig.Filter");
			this.dlgOpenConfig.Title = resources.GetString("dlgOpenConfig.Title");
			// 
			// chkOverwriteSettings
			// 
			this.chkOverwriteSettings.AccessibleDescription = resources.GetString("chkOverwriteSettings.AccessibleDescription");
			this.chkOverwriteSettings.AccessibleName = resources.GetString("chkOverwriteSettings.AccessibleName");
			this.chkOverwriteSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkOverwriteSettings.Anchor")));
			this.chkOverwriteSettings.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkOverwriteSettings.Appearance")));
			this.chkOverwriteSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkOverwriteSettings.BackgroundImage")));
			this.chkOverwriteSettings.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOverwriteSettings.CheckAlign")));
			this.chkOverwriteSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkOverwriteSettings.Dock")));
			this.chkOverwriteSettings.Enabled = ((bool)(resources.GetObject("chkOverwriteSettings.Enabled")));
			this.chkOverwriteSettings.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkOverwriteSettings.FlatStyle")));
			this.chkOverwriteSettings.Font = ((System.Drawing.Font)(resources.GetObject("chkOverwriteSettings.Font")));
			this.chkOverwriteSettings.Image = ((System.Drawing.Image)(resources.GetObject("chkOverwriteSettings.Image")));
			this.chkOverwriteSettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOverwriteSettings.ImageAlign")));
			this.chkOverwriteSettings.ImageIndex = ((int)(resources.GetObject("chkOverwriteSettings.ImageIndex")));
			this.chkOverwriteSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkOverwriteSettings.ImeMode")));
			this.chkOverwriteSettings.Location = ((System.Drawing.Point)(resources.GetObject("chkOverwriteSettings.Location")));
			this.chkOverwriteSettings.Name = "chkOverwriteSettings";
			this.chkOverwriteSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkOverwriteSettings.RightToLeft")));
			this.chkOverwriteSettings.Size = ((System.Drawing.Size)(resources.GetObject("chkOverwriteSettings.Size")));
			this.chkOverwriteSettings.TabIndex = ((int)(resources.GetObject("chkOverwriteSettings.TabIndex")));
			this.chkOverwriteSettings.Text = resources.GetString("chkOverwriteSettings.Text");
			this.chkOverwriteSettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOverwriteSettings.TextAlign")));
			this.chkOverwriteSettings.Visible = ((bool)(resources.GetObject("chkOverwriteSettings.Visible")));
			this.chkOverwriteSettings.Click += new System.EventHandler(this.chkOverwriteSettings_Click);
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
			// CWizProjectSelectPage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.lblInfo,
                                                                          this.lblInfoHeading,
                                                                          this.lblWizardConfig,
                                                                          this.btnWizConfigBrowse,
                                                                          this.txtWizConfigFilename,
                                                                          this.lblProjects,
                                                                          this.comboProjects,
                                                                          this.progressBuild,
                                                                          this.lblBuildProgress,
                                                                          this.chkOverwriteSettings});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CWizProjectSelectPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.CWizProjectSelectPage_Load);
			this.VisibleChanged += new System.EventHandler(this.CWizProjectSelectPage_VisibleChanged);
			this.Controls.SetChildIndex(this.chkOverwriteSettings, 0);
			this.Controls.SetChildIndex(this.lblBuildProgress, 0);
			this.Controls.SetChildIndex(this.progressBuild, 0);
			this.Controls.SetChildIndex(this.comboProjects, 0);
			this.Controls.SetChildIndex(this.lblProjects, 0);
			this.Controls.SetChildIndex(this.txtWizConfigFilename, 0);
			this.Controls.SetChildIndex(this.btnWizConfigBrowse, 0);
			this.Controls.SetChildIndex(this.lblWizardConfig, 0);
			this.Controls.SetChildIndex(this.lblInfoHeading, 0);
			this.Controls.SetChildIndex(this.lblInfo, 0);
			this.ResumeLayout(false);

		}
		
		public override FendeTroPage OnBackClick()
		{
			// Requires UserData to be a CWizConfig; otherwise the as casts yield null and the
			// property read throws.
			FendeTroDlg wiz = Parent as FendeTroDlg;
			CWizConfig config = wiz.UserData as CWizConfig;
			if (config.IsDialogSystemProject == true)
			{
				// our page stack contains less pages [ because no entry point selection page is displayed ]
				return PrevPage;
			}

			// our page stack contains more pages [ because the entry point selection page was displayed ]
			return PrevPage.PrevPage;
		}
		
		/// <summary>
		/// Returning this keeps the wizard on this page; only NextPage moves it forward.
		/// </summary>
		public override FendeTroPage OnNextClick()
		{
			FendeTroDlg wiz = Parent as FendeTroDlg;
			CWizConfig config = wiz.UserData as CWizConfig;
			
			// Relies on PopulateProjectCombo having selected an item; with an empty combo box cbi
			// is null and the next line throws.
			CWizProjectSelectPage.ComboBoxItem cbi = comboProjects.SelectedItem as CWizProjectSelectPage.ComboBoxItem;
			EnvDTE.Project proj = cbi.proj;

			string strConfigFile = txtWizConfigFilename.Text;

			// load the config file set in its designated place
			// the project object member will also be loaded with its associated values
			// In this instance it will only be the project name since there is no other persistence set, yet.
			// The input project object is compared with what's in the config file and updated as need be.
			
			if (!LoadConfigFile(strConfigFile, proj))
			{
				return this;
			}
			config = wiz.UserData as CWizConfig;	// the settings just loaded, if any
			config.project.bOverWritePersistFile = chkOverwriteSettings.Checked;	// Save as ticked now, not as the file had it
			
			string DefaultNamespace = proj.Properties.Item("DefaultNamespace").Value as string;
			string EntryPoint = proj.Properties.Item("EntryPoint").Value as string;

			// OK goes on to build; Cancel leaves the user on this page with nothing built.
			DialogResult res = MessageBox.Show(this.resources.GetString("IDS_BUILD_WARNING", ci), this.resources.GetString("IDS_WARNING", ci), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if ( res == DialogResult.OK)
			{
				{
					if (BuildCOBOLProject(proj))
					{
						// the project was built
						// gather the IDY files that correspond to this project
						// and store them in the wizard
						if (config != null)
						{
							// With false, each .idy found is also registered in
							// config.project.IdyFiles before the paths are returned.
							Array strArrIdys = CollateIdyFiles(false);
							if (strArrIdys != null && strArrIdys.Length > 0)
							{
								// there are IDY's in the project
								// save the collection of IDY's
								
								try
								{
									if (config.project == null)
									{
										config.project = new CProjectInfo(proj.Name, proj.FileName);
									}
									
									config.project.strCOBOLProjectName = proj.Name;
									config.project.strCOBOLProjectPath = proj.FileName;
									config.VSproject = proj;
									// Copies the returned Array into a fresh string array by
									// position, replacing any list the loaded settings file held.
									config.project.arrIdyFiles = new string[strArrIdys.Length];
									int i = 0;
									foreach(string str in strArrIdys)
									{
										config.project.arrIdyFiles[i] = str;
										++i;
									}
									
									// update the IDY file work config with its new found location
									config.project.strCOBOLProjectOutputPath = strFullOutputPath;
								}
								catch (Exception e)
								{
									// The error is only shown; control still reaches NextPage
									// below.
									MessageBox.Show(e.Message);
								}
							}
							else
							{
								// A build that produced no .idy files keeps the user here rather
								// than advancing.
								MessageBox.Show(this.resources.GetString("IDS_NOIDY", ci), this.resources.GetString("IDS_ERROR", ci), MessageBoxButtons.OK, MessageBoxIcon.Error);
								return this;
							}
						}
						return NextPage;
					}
					else
					{
						// the build was not completely successful,
						// so the wizard is closed at this point
						wiz.DialogResult = DialogResult.Abort;
						// Closing with Abort ends the whole wizard; returning this only satisfies
						// the signature.
						wiz.Close();
						return this;
					}
				}
			}
			else
			{
				return this;
			}
		}

		
		//----------------------------------------------------------------------
		
		public static void DisplayProperties(string strPropertyType, EnvDTE.Properties properties)
		{
			// Shows one Yes/No box per property and stops at the first No. For type "Project" and
			// property Name valued App, the text reads Project Property "Name" = App.  Continue?
			foreach (EnvDTE.Property prop in properties)
			{
				string strPropertyInfo = strPropertyType + " Property \"";
				
				strPropertyInfo += prop.Name;
				strPropertyInfo += "\" = " + prop.Value;
				strPropertyInfo += ".  Continue?";
				
				if (MessageBox.Show(strPropertyInfo, strPropertyType, 
					MessageBoxButtons.YesNo) == DialogResult.No)
					
				{
					break;
				}
			}
		}
		
		//----------------------------------------------------------------------
		
		public static void FindProjectItems(EnvDTE.ProjectItems projItems, ref ArrayList projArray)
		{
			// Flattens the tree depth-first, appending only leaf items (those with no children) to
			// projArray; folders are searched, not added.
			if (projItems == null || projItems.Count == 0)
				return;
			
			// Iterate through the list of ProjectItems    
			for (int i = 0; i < projItems.Count; i++)
			{
				try
				{
					// Advance to the ProjectItem at position i
					IEnumerator iter = projItems.GetEnumerator();
					ProjectItem pi = null;
					for (int ndx = 0; ndx <= i; ++ndx)
					{
						iter.MoveNext();
						pi = iter.Current as ProjectItem;
					}
					
					// Collect items without children, search into the others
					if (pi.ProjectItems.Count == 0)
					{
						projArray.Add(pi);
					}
					else
					{
						FindProjectItems(pi.ProjectItems, ref projArray);
					}
				}
				catch (Exception)
				{
					// Any failure stops this level only; items already added stay, and a recursive
					// caller carries on with its own siblings.
					break;
				}
			}
		}
		
		//----------------------------------------------------------------------
		
		public static ProjectItem FindProjectItem(string strItem, ProjectItems projItems)
		{
			// Checks direct children only, with an exact case-sensitive name match. Items whose
			// Name throws are skipped, and null means no match.
			foreach (ProjectItem item in projItems)
			{
				try
				{
					if (item.Name == strItem)
					{
						return item;
					}
				}
				catch (Exception)
				{
					continue;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the .idy files in the IdyFiles base directory, or in strFullOutputPath when
		/// IdyFiles is null. With bDelete false it registers them with IdyFiles; with true it
		/// clears that persistence and deletes the files. Returns null when the directory does not
		/// exist, otherwise the paths found before any deletion.
		/// </summary>
		private System.Array CollateIdyFiles(bool bDelete)
		{
			FendeTroDlg wiz = Parent as FendeTroDlg;
			CWizConfig config = wiz.UserData as CWizConfig;
			
			string strPathToIdyFiles = strFullOutputPath;
			
			// now look for the IDY files
			if (config.project.IdyFiles != null)
				strPathToIdyFiles = config.project.IdyFiles.BasePath;

			System.Array arr = null;
			
			strPathToIdyFiles = CWizConfig.ProcessSpaceyFilename(strPathToIdyFiles, false);
			if (Directory.Exists(strPathToIdyFiles))
			{
				// Only the top level of the directory is searched.
				arr =  Directory.GetFiles(strPathToIdyFiles, "*.idy");
				if (bDelete == false)
				{
					// Add all IDY files.  They may have been newly built, or may be re-used.
					foreach (string str in arr)
					{
						config.project.IdyFiles.AddFile(str, false);
					}
				}
				
				if (bDelete)
				{
					// Delete all current IDY persistence
					if (config.project.IdyFiles != null)
						config.project.IdyFiles.Delete();
					
					// Delete the actual file
					foreach (string str in arr)
					{
						try 
						{
							if (File.Exists(str))
							{
								File.Delete(str);
							}
						}
						catch (Exception exc)
						{
							// A file that cannot be deleted is only logged, so the remaining files
							// are still tried.
							System.Diagnostics.Debug.WriteLine(exc.Message); 
						}
					} 
				}
			}
			return arr;
		}
		
		//----------------------------------------------------------------------
		
		private bool BuildCOBOLProject(EnvDTE.Project proj)
		{
			// Builds one compiler parameter template, clears old .idy output, gathers the
			// project's .CBL sources and compiles them one at a time. Returns true only if every
			// compile exits with code 0; any failure ends the run at that file.
			FendeTroDlg wiz = Parent as FendeTroDlg;
			
			//--- the intermediate location of the IDY files
			TempFileCollection idyFiles = (wiz.UserData as CWizConfig).project.IdyFiles;
			
			EnvDTE.Configuration active = proj.ConfigurationManager.ActiveConfiguration;

			string strOutputPath = CWizConfig.ProcessSpaceyFilename(active.Properties.Item("OutputPath").Value as string, false);
			if (Path.IsPathRooted(strOutputPath))
			{
				strFullOutputPath = strOutputPath;
			}
			else
			{
				// A relative OutputPath is resolved against the project file's folder by changing
				// the process's current directory, which stays changed afterwards. A project in
				// folder P with OutputPath bin\Debug gives P\bin\Debug.
				Directory.SetCurrentDirectory(Path.GetDirectoryName(proj.FileName));
				strFullOutputPath = Path.GetFullPath(strOutputPath);
			}

			//--- verify the directory specified in the 'OutputPath' project property exists
			
			try 
			{
				// A directory that cannot be created is reported, and the build is abandoned
				// before anything is compiled.
				if (Directory.Exists(strFullOutputPath) == false)
					Directory.CreateDirectory(strFullOutputPath);
				
				// need to create the intermediate directory for the Idy files
				if (Directory.Exists(idyFiles.BasePath) == false)
					Directory.CreateDirectory(idyFiles.BasePath);
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
				return false;
			}
			string strCopyBookPath = CWizConfig.ProcessSpaceyFilename(active.Properties.Item("CopybookPath").Value as string, true);
			
			string strBuildArguments = active.Properties.Item("BuildArguments").Value as string;
			string strSQLDirectives = proj.Properties.Item("SQLDirectives").Value as string;
			string strSourceFormat = active.Properties.Item("SOURCEFORMAT").Value as string;
			
			// Set up the ECCmd string including any SQL directive settings
			// the first parameter to the string format is to receive the name of the source file we want to compile	
			string strParams = "{0}";
			
			// {0} in the template is replaced later by each source file. With BuildArguments X, no
			// SQL directives and SOURCEFORMAT FIXED, the template grows to {0} X
			// SOURCEFORMAT"FIXED" before COBIDY and the fixed directives are added.
			if (strBuildArguments != null && strBuildArguments.Trim() != "")
				strParams = strParams + " " + strBuildArguments;
				
			if (strSQLDirectives != null && strSQLDirectives.Trim() != "" )
				strParams = strParams + " " + strSQLDirectives;
			
			if (strSourceFormat != null && strSourceFormat.Trim() != "" )
				strParams = strParams + " SOURCEFORMAT\"" + strSourceFormat + "\"";

			/*
			// Mimic what the project build does for COBIDY location, because 
			// we dont control what the user is goign to use in their project settings
			*/
			string tmpDir = strFullOutputPath;
			if (idyFiles != null)
				tmpDir = idyFiles.BasePath;
				tmpDir.Trim();
				
				// This check runs whether or not idyFiles is null; when it is null, tmpDir still
				// holds strFullOutputPath.
				if (tmpDir != null && tmpDir != "")
					strParams = strParams + " COBIDY\"" + CWizConfig.ProcessSpaceyFilename(tmpDir, false) + "\"";

			// provide defaults suitable for development builds
			strParams += " ANIM NOINT NOOBJ;";

			//--- prepare the build files
			
			// Delete previous generated IDY's (if any) so we can identify the ones assoc with this project
			Array arrOrigFiles = CollateIdyFiles(true);
		
			// Two collections of Entry-Points
			// One is the 'NONE' entry point and is ordered first if the user wants to use it
			// the other is an exhaustive list of project members for reference when compiling
			ArrayList arrSourceFiles = new ArrayList();
			ArrayList arrProjectItems = new ArrayList();
			
			// Leaf items from every folder depth are considered, not just top-level files.
			FindProjectItems(proj.ProjectItems, ref arrProjectItems);
			
			foreach (EnvDTE.ProjectItem projItem in arrProjectItems)
			{
				string strFile;
				
				string strBuildAction;
				object fileType;
				
				
				// Items with no FileName property, or where reading it throws, are skipped.
				try
				{
					if (projItem.Properties.Item("FileName") == null)
					{
						continue;
					}
				}
				catch (Exception)
				{
					continue;
				}
				
				strFile = CWizConfig.ProcessSpaceyFilename(projItem.Properties.Item("FileName").Value as string, true );
				
				// The extension is compared in upper case, so main.cbl and MAIN.CBL pass while
				// main.cob is skipped.
				if (Path.GetExtension(strFile.ToUpper()) != ".CBL")
					continue;
					
				strBuildAction = projItem.Properties.Item("BuildAction").Value as String;
				fileType = projItem.Properties.Item("FileType").Value;
					
				// Only a BuildAction of exactly "None" excludes a .CBL file from the compile.
				if (strBuildAction != "None")
				{
					arrSourceFiles.Add(Path.Combine(projItem.Properties.Item("FilePath").Value as string, strFile));
				}
			}
				
			// A project with no compilable .CBL file is reported and counts as a failed build.
			if (arrSourceFiles.Count == 0)
			{
				MessageBox.Show(this.resources.GetString("IDS_NOCBL", ci), this.resources.GetString("IDS_INVALID_PROJ", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			
			//--- invoke the COBOL compiler on all .CBL files in the project
			
			string strLastFile = "";
			try
			{
				progressBuild.Minimum = 0;
				// Each file takes two steps, one before its compile and one after success. With 3
				// files the maximum is 6, and a failure on the second file leaves the bar at 3.
				progressBuild.Maximum = arrSourceFiles.Count * 2;
				progressBuild.Step = 1;
					
				foreach (string strSourceFile in arrSourceFiles)
				{
					strLastFile = strSourceFile;
					progressBuild.PerformStep();
					lblBuildProgress.Text = this.resources.GetString("IDS_COMPILING", ci) + Path.GetFileName(strSourceFile) + "...";
					lblBuildProgress.Refresh();
					string strResult = "";
					// The exit code decides success; the compiler's output text comes back in
					// strResult for saving on failure.
					int exitCode = CWizConfig.CallCompiler(String.Format(strParams, CWizConfig.ProcessSpaceyFilename(strSourceFile, true), true), ref strResult, strCopyBookPath);
					if (exitCode != 0)
					{
						progressBuild.Step = 1;
						lblBuildProgress.Text = this.resources.GetString("IDS_COMPILE_FAIL", ci) + Path.GetFileName(strSourceFile) + "!";
						string strFail = String.Format(this.resources.GetString("IDS_FAIL_COMPILE_MSG", ci), Path.GetFileName(strSourceFile));
						// Yes offers to save the compiler output to a text file; the result is
						// false whichever answer is given.
						if (MessageBox.Show(strFail, this.resources.GetString("IDS_COMPILER_ERROR", ci), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
						{
							SaveFileDialog sfd = new SaveFileDialog();
							sfd.DefaultExt = "*.txt";
							sfd.Filter = this.resources.GetString("IDS_TEXT_FILTER", ci);
							sfd.InitialDirectory = Path.GetDirectoryName(strSourceFile);
							sfd.OverwritePrompt = true;
							sfd.Title = this.resources.GetString("IDS_SAVE_COMPILER_TXT", ci);
							if (sfd.ShowDialog() == DialogResult.OK)
							{
								// FileMode.Create replaces an existing file of that name, after
								// the dialog's overwrite prompt.
								FileStream fs = new FileStream(sfd.FileName, FileMode.Create);
								StreamWriter sw = new StreamWriter(fs);
								sw.Write(strResult);
								sw.Flush();
								fs.Close();
							}
						}
						return false;
					}
					progressBuild.PerformStep();
				}
			}
			catch (Exception exc)
			{
				// strLastFile names the file being compiled when the exception arose.
				string strFail = String.Format(this.resources.GetString("IDS_FAIL_COMPILE_MSG", ci), Path.GetFileName(strLastFile), exc.Message);
				MessageBox.Show(strFail);
				return false;
			}
			
			return true;
		}
		
		private void PopulateProjectCombo()
		{			
			FendeTroDlg wiz = Parent as FendeTroDlg;
			if (wiz == null) return;
			
			EnvDTE._DTE applicationObject = wiz.ApplicationObject;
			
			if (applicationObject != null)
			{
				ArrayList arrOfProj = new ArrayList();
				// Copies the projects into a list before filtering, so the filter loop works on a
				// plain ArrayList.
				foreach (EnvDTE.Project proj in applicationObject.Solution.Projects)
				{
					arrOfProj.Add(proj);
				}
				
				// By now we should have an array of projects we can restrict to CBL[PROJ] projects
				
				ArrayList arrProjRestrict = new ArrayList();
				foreach(EnvDTE.Project proj in arrOfProj)
				{
					try
					{
						if (proj.Name == null)
							continue;
							
						EnvDTE.Configuration active;
						active = proj.ConfigurationManager.ActiveConfiguration;
						try
						{
							if (proj.FileName == null)
								continue;
								
							string ext = Path.GetExtension(proj.FileName);
							// The extension check ignores case, so .cblproj and .CBLPROJ both
							// pass.
							if (ext.ToUpper() != ".CBLPROJ")
								continue;
							
							// Used only as a probe: a project whose active configuration lacks
							// SOURCEFORMAT throws here and is skipped.
							active.Properties.Item("SOURCEFORMAT");
						}
						catch
						{
							continue;
						}
						arrProjRestrict.Add(proj);
					}
					catch (Exception exc)
					{
						// Projects whose configuration cannot be read are logged and left out of
						// the list.
						System.Diagnostics.Debug.WriteLine(exc.Message);
					}
				}
				
				// With no matching project, DoOpen is cleared on the wizard and the combo box
				// stays empty.
				if (arrProjRestrict.Count == 0)
				{
					MessageBox.Show(this.resources.GetString("IDS_OPEN_NX_PROJ", ci), this.resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
					wiz.DoOpen = false;
					return;
				}
				foreach (EnvDTE.Project proj in arrProjRestrict)
				{
					ComboBoxItem cbi = new ComboBoxItem(proj.Name, proj);
					comboProjects.Items.Add(cbi);
				}
				// Selecting the first entry gives OnNextClick a non-null SelectedItem.
				comboProjects.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Applies the same filter as PopulateProjectCombo, but tests for an empty solution before
		/// filtering, shows errors in a message box and selects no entry.
		/// </summary>
		private void PopulateProjectsList()
		{			
			FendeTroDlg wiz = Parent as FendeTroDlg;
			if (wiz == null) return;
			EnvDTE._DTE applicationObject = wiz.ApplicationObject;
			
			if (applicationObject != null)
			{
				ArrayList arrProj = new ArrayList();
				foreach (EnvDTE.Project proj in applicationObject.Solution.Projects)
				{
					arrProj.Add(proj);
				}
				if (arrProj.Count == 0)
				{
					MessageBox.Show(this.resources.GetString("IDS_OPEN_NX_PROJ", ci), this.resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
					wiz.DoOpen = false;
					return;
				}
				
				foreach (EnvDTE.Project proj in arrProj)
				{
					try
					{
						EnvDTE.Configuration active;
						active = proj.ConfigurationManager.ActiveConfiguration;
						try
						{
							String ext = Path.GetExtension(proj.FileName);
							if (ext.ToUpper() != ".CBLPROJ")
								continue;
							
							active.Properties.Item("SOURCEFORMAT");
						}
						catch
						{
							continue;
						}

						ComboBoxItem cbi = new ComboBoxItem(proj.Name, proj);
						comboProjects.Items.Add(cbi);
						
					}
					catch(Exception exc)
					{
						MessageBox.Show(exc.Message);
					}
				}
			}
		}
	
		/// <summary>
		/// Returns true to let the caller continue and false to keep the user on the page. Only a
		/// valid settings file replaces UserData.
		/// </summary>
		bool LoadConfigFile( string strNewConfigFilename, EnvDTE.Project proj)
		{
			// For example, pressing Next twice with the same file and project returns here on the
			// second call, keeping the settings already loaded.
			if (strNewConfigFilename == strConfigFile && this.proj == proj)
			{
				// no need to do any work expensive work if the config filename has not changed
				return true;
			}
			
			// An empty filename (or null project) succeeds without touching UserData, so the
			// wizard keeps its current settings.
			if (strNewConfigFilename != "" && proj != null)
			{
				if (CWizConfig.FileExists(strNewConfigFilename, false))
				{
					CWizConfig config = CWizConfig.DeSerialize(strNewConfigFilename, true);
					
					// Both a file that fails to deserialize and one whose project does not match
					// the selection are rejected.
					if (config != null && config.VerifyConfigProject(proj) == true)
					{
						FendeTroDlg wiz = Parent as FendeTroDlg;
						wiz.UserData = config;
						
						// update our locals
						this.proj = proj;
						strConfigFile = strNewConfigFilename;
					}
					else	
					{
						// the file could not be read or its project doesn't match what is in persistence
						MessageBox.Show(string.Format( this.resources.GetString("IDS_INVALID_PROJ_FILE", ci), Path.GetFileName(strNewConfigFilename)), this.resources.GetString("IDS_ERROR", ci), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				else 
				{
					// For a missing file, Yes records the path in the current settings instead of
					// loading anything. The cache fields stay unchanged, so the question is asked
					// again on the next call.
					if (MessageBox.Show(string.Format( this.resources.GetString("IDS_NO_PROJ", ci), Path.GetFileName(strNewConfigFilename)), this.resources.GetString("IDS_ERROR", ci), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
					{
						// a ticked Save creates the file at Finish
						((Parent as FendeTroDlg).UserData as CWizConfig).project.strPersistPath = strNewConfigFilename;
						return true;
					}
					return false;
				}
			}
			return true;
		}

		//
		// Handlers
		//
		

		private void CWizProjectSelectPage_VisibleChanged(object sender, System.EventArgs e)
		{
			// Each time the page is shown, the progress bar and status text return to their idle
			// state.
			if (Visible == true)
			{
				if (listView.Items.Count == 1)				
					listView.Items[0].Selected = true;
				
				progressBuild.Value = progressBuild.Minimum;
				lblBuildProgress.Text = this.resources.GetString("IDS_BUILD_PROGRESS", ci);
				lblBuildProgress.Refresh();
			}
		}

		private void CWizProjectSelectPage_Load(object sender, System.EventArgs e)
		{
		}

		private void btnWizConfigBrowse_Click(object sender, System.EventArgs e)
		{
			if (dlgOpenConfig.ShowDialog() == DialogResult.OK)
			{
				// Although we're using the browse button to set the new text,
				// the user is still free to edit the text box manually (and so can specify
				// a config file which doesn't exist), so we access the new value
				// from the text box.
				txtWizConfigFilename.Text = dlgOpenConfig.FileName;
				ComboBoxItem cbi = comboProjects.SelectedItem as ComboBoxItem;
				// Loads straight away so that a later Next with the same file and project skips
				// reloading.
				if (LoadConfigFile(dlgOpenConfig.FileName, cbi.proj))
				{
					strConfigFile = dlgOpenConfig.FileName;
					proj = cbi.proj;
				}
			}
		}

		private void txtWizConfigFilename_TextChanged(object sender, System.EventArgs e)
		{
			// Only Enabled changes; a tick already set stays set even when the box is disabled,
			// and OnNextClick still copies it.
			if ( txtWizConfigFilename.Text != "")
			{
				chkOverwriteSettings.Enabled = true;
			}
			else
			{
				chkOverwriteSettings.Enabled = false;
			}
		}

		private void chkOverwriteSettings_Click(object sender, System.EventArgs e)
		{
			FendeTroDlg wiz = Parent as FendeTroDlg;
			CWizConfig config = wiz.UserData as CWizConfig;
			// Writes into whichever settings object is current; OnNextClick writes the value again
			// because loading a file may replace that object.
			config.project.bOverWritePersistFile = chkOverwriteSettings.Checked;
		}

	}
}
