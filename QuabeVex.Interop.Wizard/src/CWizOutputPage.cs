/*
 * Wizard page that picks the folder where the MIBProxy, MOBProxy and Trigger projects are written,
 * and keeps the shared CWizConfig, held in the host FendeTroDlg's UserData, in step with that
 * choice. The wizard constructor sets Parent first, loads the localized texts and defaults the
 * folder to the COBOL project's directory. After that, the text-changed, checkbox, Browse and
 * before-visible handlers rewrite lblLocation and cfg.project.strOutputLocation on every change.
 * UpdateValues locks the path to the project folder while chkProjectDir is checked. On Next,
 * OnNextClick requires an existing folder and rejects it if any of the three subfolders holds a
 * project file. It then offers to delete the leftover subfolders and records the final location
 * and the add-to-solution choice.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using QuabeVex.FendeTro;
using System.IO;

namespace QuabeVex.Interop.Wizard
{
	/// <summary>
	/// Select Output Page for Wizard selects the output location for the 
	/// MIBProxy, MOBProxy and Trigger projects.
	/// </summary>
	public class CWizOutputPage : FendeTroIntPage
	{
		private System.Windows.Forms.TextBox txtFilesPath;
		private System.Windows.Forms.Label lblProxyPath;
		private System.Windows.Forms.OpenFileDialog dlgOpenDIR;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblProxyDir;
		private System.Windows.Forms.Label lblDirTree;
		/// <summary>
		/// Its state is copied to cfg.project.bAddToSolution only when OnNextClick accepts the
		/// page.
		/// </summary>
		private System.Windows.Forms.CheckBox chkAdd;
		/// <summary>
		/// The TextChanged handlers append its text to the folder path when they store the output
		/// location.
		/// </summary>
		private System.Windows.Forms.TextBox txtProjectName;
		private System.Windows.Forms.ListBox lstWait;
		/// <summary>
		/// While checked, the path box is read-only, Browse is disabled, and UpdateValues resets
		/// the path to the COBOL project's folder.
		/// </summary>
		private System.Windows.Forms.CheckBox chkProjectDir;
		private System.Windows.Forms.Button btnBrowse;
		/// <summary>
		/// Shown by btnBrowse_Click. A folder is applied only when the dialog returns OK.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
		/// <summary>
		/// Looks up the page's localized strings. Each lookup in this class passes ci explicitly.
		/// </summary>
		private System.Resources.ResourceManager resources = 
			new ResourceManager(typeof(CWizOutputPage));
		/// <summary>
		/// Captured once, when the page is constructed, so later culture changes on the thread do
		/// not affect the page's lookups.
		/// </summary>
		private System.Globalization.CultureInfo ci = 
			System.Threading.Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// Loaded from IDS_OUTPUT_LOCATION in the wizard constructor and used as the String.Format
		/// pattern for lblLocation, with the path as its only argument.
		/// </summary>
		private string strLocationFormat = "";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// CWizOutputPage c'tor parameterless
		/// </summary>
		public CWizOutputPage()
			: base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// CWizOutputPage c'tor call up with FendeTroDlg 
		/// </summary>
		/// <param name="wizard">(IN) ref parameter for containing FendeTroDlg</param>
		public CWizOutputPage(ref FendeTroDlg wizard)
			: base()
		{
			resources = new ResourceManager(typeof(CWizOutputPage));
			ci = System.Threading.Thread.CurrentThread.CurrentCulture;
			strLocationFormat = "";

			// This call is required by the Windows Form Designer.
			InitializeComponent();
               
			// Parent must be set before anything touches txtFilesPath.Text or calls UpdateValues,
			// because those handlers cast Parent to FendeTroDlg to reach the shared CWizConfig.
			Parent = wizard;

            // UserData must hold a CWizConfig. Otherwise cfg is null and reading cfg.project below
            // throws.
            CWizConfig cfg = wizard.UserData as CWizConfig;
			HelpID = 0x2006D;
            HelpPath = Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

			// Unlike InitializeComponent, these lookups pass ci. This means they resolve with the
			// thread's formatting culture rather than its UI culture.
			this.HeadingText = resources.GetString("IDS_HEADER",ci);
			this.SubHeadingText = resources.GetString("IDS_SUBHEADER",ci);

			// This format string has to be loaded before line 80, because setting
			// txtFilesPath.Text fires txtFilesPath_TextChanged, which formats the label with
			// strLocationFormat.
			strLocationFormat = resources.GetString("IDS_OUTPUT_LOCATION", ci);

			// The default output folder is the folder of the COBOL project file. For example,
			// "C:\Work\App\app.cblproj" gives "C:\Work\App".
			txtFilesPath.Text = System.IO.Path.GetDirectoryName(cfg.project.strCOBOLProjectPath);
			
			// These texts were already set from resources in InitializeComponent. They are loaded
			// again here with ci.
			lblDirTree.Text = resources.GetString("lblDirTree.Text", ci);
			chkProjectDir.Text = resources.GetString("chkProjectDir.Text", ci);
			chkAdd.Text = resources.GetString("chkAdd.Text", ci);
			lblLocation.Text = resources.GetString("IDS_LOCATION_TEXT", ci);
			// chkProjectDir starts checked, as set in InitializeComponent, so the page opens with
			// the path locked and Browse disabled.
			UpdateValues(chkProjectDir.Checked);

		}// CWizOutputPage

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here. Controls in the Controls collection
			// are disposed by base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}// Dispose

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizOutputPage));
			this.txtFilesPath = new System.Windows.Forms.TextBox();
			this.lblProxyPath = new System.Windows.Forms.Label();
			this.dlgOpenDIR = new System.Windows.Forms.OpenFileDialog();
			this.lblProxyDir = new System.Windows.Forms.Label();
			this.txtProjectName = new System.Windows.Forms.TextBox();
			this.chkAdd = new System.Windows.Forms.CheckBox();
			this.lblDirTree = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lstWait = new System.Windows.Forms.ListBox();
			this.chkProjectDir = new System.Windows.Forms.CheckBox();
			this.btnBrowse = new System.Windows.Forms.Button();
            this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// txtFilesPath
			// 
			this.txtFilesPath.AccessibleDescription = resources.GetString("txtFilesPath.AccessibleDescription");
			this.txtFilesPath.AccessibleName = resources.GetString("txtFilesPath.AccessibleName");
			this.txtFilesPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFilesPath.Anchor")));
			this.txtFilesPath.AutoSize = ((bool)(resources.GetObject("txtFilesPath.AutoSize")));
			this.txtFilesPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFilesPath.BackgroundImage")));
			this.txtFilesPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFilesPath.Dock")));
			this.txtFilesPath.Enabled = ((bool)(resources.GetObject("txtFilesPath.Enabled")));
			this.txtFilesPath.Font = ((System.Drawing.Font)(resources.GetObject("txtFilesPath.Font")));
			this.txtFilesPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFilesPath.ImeMode")));
			this.txtFilesPath.Location = ((System.Drawing.Point)(resources.GetObject("txtFilesPath.Location")));
			this.txtFilesPath.MaxLength = ((int)(resources.GetObject("txtFilesPath.MaxLength")));
			this.txtFilesPath.Multiline = ((bool)(resources.GetObject("txtFilesPath.Multiline")));
			this.txtFilesPath.Name = "txtFilesPath";
			this.txtFilesPath.PasswordChar = ((char)(resources.GetObject("txtFilesPath.PasswordChar")));
			this.txtFilesPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFilesPath.RightToLeft")));
			this.txtFilesPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFilesPath.ScrollBars")));
			this.txtFilesPath.Size = ((System.Drawing.Size)(resources.GetObject("txtFilesPath.Size")));
			this.txtFilesPath.TabIndex = ((int)(resources.GetObject("txtFilesPath.TabIndex")));
			this.txtFilesPath.Text = resources.GetString("txtFilesPath.Text");
			this.txtFilesPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFilesPath.TextAlign")));
			this.txtFilesPath.Visible = ((bool)(resources.GetObject("txtFilesPath.Visible")));
			this.txtFilesPath.WordWrap = ((bool)(resources.GetObject("txtFilesPath.WordWrap")));
			this.txtFilesPath.TextChanged += new System.EventHandler(this.txtFilesPath_TextChanged);
			// 
			// lblProxyPath
			// 
			this.lblProxyPath.AccessibleDescription = resources.GetString("lblProxyPath.AccessibleDescription");
			this.lblProxyPath.AccessibleName = resources.GetString("lblProxyPath.AccessibleName");
			this.lblProxyPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProxyPath.Anchor")));
			this.lblProxyPath.AutoSize = ((bool)(resources.GetObject("lblProxyPath.AutoSize")));
			this.lblProxyPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProxyPath.Dock")));
			this.lblProxyPath.Enabled = ((bool)(resources.GetObject("lblProxyPath.Enabled")));
			this.lblProxyPath.Font = ((System.Drawing.Font)(resources.GetObject("lblProxyPath.Font")));
			this.lblProxyPath.Image = ((System.Drawing.Image)(resources.GetObject("lblProxyPath.Image")));
			this.lblProxyPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProxyPath.ImageAlign")));
			this.lblProxyPath.ImageIndex = ((int)(resources.GetObject("lblProxyPath.ImageIndex")));
			this.lblProxyPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProxyPath.ImeMode")));
			this.lblProxyPath.Location = ((System.Drawing.Point)(resources.GetObject("lblProxyPath.Location")));
			this.lblProxyPath.Name = "lblProxyPath";
			this.lblProxyPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProxyPath.RightToLeft")));
			this.lblProxyPath.Size = ((System.Drawing.Size)(resources.GetObject("lblProxyPath.Size")));
			this.lblProxyPath.TabIndex = ((int)(resources.GetObject("lblProxyPath.TabIndex")));
			this.lblProxyPath.Text = resources.GetString("lblProxyPath.Text");
			this.lblProxyPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProxyPath.TextAlign")));
			this.lblProxyPath.Visible = ((bool)(resources.GetObject("lblProxyPath.Visible")));
			// 
			// dlgOpenDIR
			// 
			this.dlgOpenDIR.AddExtension = false;
			this.dlgOpenDIR.CheckFileExists = false;
			this.dlgOpenDIR.Filter = resources.GetString("dlgOpenDIR.Filter");
			this.dlgOpenDIR.Title = resources.GetString("dlgOpenDIR.Title");
			// 
			// lblProxyDir
			// 
			this.lblProxyDir.AccessibleDescription = resources.GetString("lblProxyDir.AccessibleDescription");
			this.lblProxyDir.AccessibleName = resources.GetString("lblProxyDir.AccessibleName");
			this.lblProxyDir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProxyDir.Anchor")));
			this.lblProxyDir.AutoSize = ((bool)(resources.GetObject("lblProxyDir.AutoSize")));
			this.lblProxyDir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProxyDir.Dock")));
			this.lblProxyDir.Enabled = ((bool)(resources.GetObject("lblProxyDir.Enabled")));
			this.lblProxyDir.Font = ((System.Drawing.Font)(resources.GetObject("lblProxyDir.Font")));
			this.lblProxyDir.Image = ((System.Drawing.Image)(resources.GetObject("lblProxyDir.Image")));
			this.lblProxyDir.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProxyDir.ImageAlign")));
			this.lblProxyDir.ImageIndex = ((int)(resources.GetObject("lblProxyDir.ImageIndex")));
			this.lblProxyDir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProxyDir.ImeMode")));
			this.lblProxyDir.Location = ((System.Drawing.Point)(resources.GetObject("lblProxyDir.Location")));
			this.lblProxyDir.Name = "lblProxyDir";
			this.lblProxyDir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProxyDir.RightToLeft")));
			this.lblProxyDir.Size = ((System.Drawing.Size)(resources.GetObject("lblProxyDir.Size")));
			this.lblProxyDir.TabIndex = ((int)(resources.GetObject("lblProxyDir.TabIndex")));
			this.lblProxyDir.Text = resources.GetString("lblProxyDir.Text");
			this.lblProxyDir.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProxyDir.TextAlign")));
			this.lblProxyDir.Visible = ((bool)(resources.GetObject("lblProxyDir.Visible")));
			// 
			// txtProjectName
			// 
			this.txtProjectName.AccessibleDescription = resources.GetString("txtProjectName.AccessibleDescription");
			this.txtProjectName.AccessibleName = resources.GetString("txtProjectName.AccessibleName");
			this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProjectName.Anchor")));
			this.txtProjectName.AutoSize = ((bool)(resources.GetObject("txtProjectName.AutoSize")));
			this.txtProjectName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProjectName.BackgroundImage")));
			this.txtProjectName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProjectName.Dock")));
			this.txtProjectName.Enabled = ((bool)(resources.GetObject("txtProjectName.Enabled")));
			this.txtProjectName.Font = ((System.Drawing.Font)(resources.GetObject("txtProjectName.Font")));
			this.txtProjectName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProjectName.ImeMode")));
			this.txtProjectName.Location = ((System.Drawing.Point)(resources.GetObject("txtProjectName.Location")));
			this.txtProjectName.MaxLength = ((int)(resources.GetObject("txtProjectName.MaxLength")));
			this.txtProjectName.Multiline = ((bool)(resources.GetObject("txtProjectName.Multiline")));
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.PasswordChar = ((char)(resources.GetObject("txtProjectName.PasswordChar")));
			this.txtProjectName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProjectName.RightToLeft")));
			this.txtProjectName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProjectName.ScrollBars")));
			this.txtProjectName.Size = ((System.Drawing.Size)(resources.GetObject("txtProjectName.Size")));
			this.txtProjectName.TabIndex = ((int)(resources.GetObject("txtProjectName.TabIndex")));
			this.txtProjectName.Text = resources.GetString("txtProjectName.Text");
			this.txtProjectName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProjectName.TextAlign")));
			this.txtProjectName.Visible = ((bool)(resources.GetObject("txtProjectName.Visible")));
			this.txtProjectName.WordWrap = ((bool)(resources.GetObject("txtProjectName.WordWrap")));
			this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
			// 
			// chkAdd
			// 
			this.chkAdd.AccessibleDescription = resources.GetString("chkAdd.AccessibleDescription");
			this.chkAdd.AccessibleName = resources.GetString("chkAdd.AccessibleName");
			this.chkAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAdd.Anchor")));
			this.chkAdd.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAdd.Appearance")));
			this.chkAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAdd.BackgroundImage")));
			this.chkAdd.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdd.CheckAlign")));
			this.chkAdd.Checked = true;
			this.chkAdd.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAdd.Dock")));
			this.chkAdd.Enabled = ((bool)(resources.GetObject("chkAdd.Enabled")));
			this.chkAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAdd.FlatStyle")));
			this.chkAdd.Font = ((System.Drawing.Font)(resources.GetObject("chkAdd.Font")));
			this.chkAdd.Image = ((System.Drawing.Image)(resources.GetObject("chkAdd.Image")));
			this.chkAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdd.ImageAlign")));
			this.chkAdd.ImageIndex = ((int)(resources.GetObject("chkAdd.ImageIndex")));
			this.chkAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAdd.ImeMode")));
			this.chkAdd.Location = ((System.Drawing.Point)(resources.GetObject("chkAdd.Location")));
			this.chkAdd.Name = "chkAdd";
			this.chkAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAdd.RightToLeft")));
			this.chkAdd.Size = ((System.Drawing.Size)(resources.GetObject("chkAdd.Size")));
			this.chkAdd.TabIndex = ((int)(resources.GetObject("chkAdd.TabIndex")));
			this.chkAdd.Text = resources.GetString("chkAdd.Text");
			this.chkAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAdd.TextAlign")));
			this.chkAdd.Visible = ((bool)(resources.GetObject("chkAdd.Visible")));
			// 
			// lblDirTree
			// 
			this.lblDirTree.AccessibleDescription = resources.GetString("lblDirTree.AccessibleDescription");
			this.lblDirTree.AccessibleName = resources.GetString("lblDirTree.AccessibleName");
			this.lblDirTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDirTree.Anchor")));
			this.lblDirTree.AutoSize = ((bool)(resources.GetObject("lblDirTree.AutoSize")));
			this.lblDirTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDirTree.Dock")));
			this.lblDirTree.Enabled = ((bool)(resources.GetObject("lblDirTree.Enabled")));
			this.lblDirTree.Font = ((System.Drawing.Font)(resources.GetObject("lblDirTree.Font")));
			this.lblDirTree.Image = ((System.Drawing.Image)(resources.GetObject("lblDirTree.Image")));
			this.lblDirTree.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDirTree.ImageAlign")));
			this.lblDirTree.ImageIndex = ((int)(resources.GetObject("lblDirTree.ImageIndex")));
			this.lblDirTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDirTree.ImeMode")));
			this.lblDirTree.Location = ((System.Drawing.Point)(resources.GetObject("lblDirTree.Location")));
			this.lblDirTree.Name = "lblDirTree";
			this.lblDirTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDirTree.RightToLeft")));
			this.lblDirTree.Size = ((System.Drawing.Size)(resources.GetObject("lblDirTree.Size")));
			this.lblDirTree.TabIndex = ((int)(resources.GetObject("lblDirTree.TabIndex")));
			this.lblDirTree.Text = resources.GetString("lblDirTree.Text");
			this.lblDirTree.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDirTree.TextAlign")));
			this.lblDirTree.Visible = ((bool)(resources.GetObject("lblDirTree.Visible")));
			// 
			// lblLocation
			// 
			this.lblLocation.AccessibleDescription = resources.GetString("lblLocation.AccessibleDescription");
			this.lblLocation.AccessibleName = resources.GetString("lblLocation.AccessibleName");
			this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLocation.Anchor")));
			this.lblLocation.AutoSize = ((bool)(resources.GetObject("lblLocation.AutoSize")));
			this.lblLocation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLocation.Dock")));
			this.lblLocation.Enabled = ((bool)(resources.GetObject("lblLocation.Enabled")));
			this.lblLocation.Font = ((System.Drawing.Font)(resources.GetObject("lblLocation.Font")));
			this.lblLocation.Image = ((System.Drawing.Image)(resources.GetObject("lblLocation.Image")));
			this.lblLocation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLocation.ImageAlign")));
			this.lblLocation.ImageIndex = ((int)(resources.GetObject("lblLocation.ImageIndex")));
			this.lblLocation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLocation.ImeMode")));
			this.lblLocation.Location = ((System.Drawing.Point)(resources.GetObject("lblLocation.Location")));
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLocation.RightToLeft")));
			this.lblLocation.Size = ((System.Drawing.Size)(resources.GetObject("lblLocation.Size")));
			this.lblLocation.TabIndex = ((int)(resources.GetObject("lblLocation.TabIndex")));
			this.lblLocation.Text = resources.GetString("lblLocation.Text");
			this.lblLocation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLocation.TextAlign")));
			this.lblLocation.Visible = ((bool)(resources.GetObject("lblLocation.Visible")));
			// 
			// lstWait
			// 
			this.lstWait.AccessibleDescription = resources.GetString("lstWait.AccessibleDescription");
			this.lstWait.AccessibleName = resources.GetString("lstWait.AccessibleName");
			this.lstWait.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstWait.Anchor")));
			this.lstWait.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstWait.BackgroundImage")));
			this.lstWait.ColumnWidth = ((int)(resources.GetObject("lstWait.ColumnWidth")));
			this.lstWait.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstWait.Dock")));
			this.lstWait.Enabled = ((bool)(resources.GetObject("lstWait.Enabled")));
			this.lstWait.Font = ((System.Drawing.Font)(resources.GetObject("lstWait.Font")));
			this.lstWait.HorizontalExtent = ((int)(resources.GetObject("lstWait.HorizontalExtent")));
			this.lstWait.HorizontalScrollbar = ((bool)(resources.GetObject("lstWait.HorizontalScrollbar")));
			this.lstWait.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstWait.ImeMode")));
			this.lstWait.IntegralHeight = ((bool)(resources.GetObject("lstWait.IntegralHeight")));
			this.lstWait.ItemHeight = ((int)(resources.GetObject("lstWait.ItemHeight")));
			this.lstWait.Items.AddRange(new object[] {
														 resources.GetString("lstWait.Items")});
			this.lstWait.Location = ((System.Drawing.Point)(resources.GetObject("lstWait.Location")));
			this.lstWait.Name = "lstWait";
			this.lstWait.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstWait.RightToLeft")));
			this.lstWait.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstWait.ScrollAlwaysVisible")));
			this.lstWait.Size = ((System.Drawing.Size)(resources.GetObject("lstWait.Size")));
			this.lstWait.TabIndex = ((int)(resources.GetObject("lstWait.TabIndex")));
			this.lstWait.Visible = ((bool)(resources.GetObject("lstWait.Visible")));
			// 
			// chkProjectDir
			// 
			this.chkProjectDir.AccessibleDescription = resources.GetString("chkProjectDir.AccessibleDescription");
			this.chkProjectDir.AccessibleName = resources.GetString("chkProjectDir.AccessibleName");
			this.chkProjectDir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkProjectDir.Anchor")));
			this.chkProjectDir.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkProjectDir.Appearance")));
			this.chkProjectDir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkProjectDir.BackgroundImage")));
			this.chkProjectDir.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkProjectDir.CheckAlign")));
			this.chkProjectDir.Checked = true;
			this.chkProjectDir.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkProjectDir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkProjectDir.Dock")));
			this.chkProjectDir.Enabled = ((bool)(resources.GetObject("chkProjectDir.Enabled")));
			this.chkProjectDir.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkProjectDir.FlatStyle")));
			this.chkProjectDir.Font = ((System.Drawing.Font)(resources.GetObject("chkProjectDir.Font")));
			this.chkProjectDir.Image = ((System.Drawing.Image)(resources.GetObject("chkProjectDir.Image")));
			this.chkProjectDir.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkProjectDir.ImageAlign")));
			this.chkProjectDir.ImageIndex = ((int)(resources.GetObject("chkProjectDir.ImageIndex")));
			this.chkProjectDir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkProjectDir.ImeMode")));
			this.chkProjectDir.Location = ((System.Drawing.Point)(resources.GetObject("chkProjectDir.Location")));
			this.chkProjectDir.Name = "chkProjectDir";
			this.chkProjectDir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkProjectDir.RightToLeft")));
			this.chkProjectDir.Size = ((System.Drawing.Size)(resources.GetObject("chkProjectDir.Size")));
			this.chkProjectDir.TabIndex = ((int)(resources.GetObject("chkProjectDir.TabIndex")));
			this.chkProjectDir.Text = resources.GetString("chkProjectDir.Text");
			this.chkProjectDir.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkProjectDir.TextAlign")));
			this.chkProjectDir.Visible = ((bool)(resources.GetObject("chkProjectDir.Visible")));
			this.chkProjectDir.CheckedChanged += new System.EventHandler(this.chkProjectDir_CheckedChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.AccessibleDescription = resources.GetString("btnBrowse.AccessibleDescription");
			this.btnBrowse.AccessibleName = resources.GetString("btnBrowse.AccessibleName");
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowse.Anchor")));
			this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
			this.btnBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowse.Dock")));
			this.btnBrowse.Enabled = ((bool)(resources.GetObject("btnBrowse.Enabled")));
			this.btnBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowse.FlatStyle")));
			this.btnBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowse.Font")));
			this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
			this.btnBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.ImageAlign")));
			this.btnBrowse.ImageIndex = ((int)(resources.GetObject("btnBrowse.ImageIndex")));
			this.btnBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowse.ImeMode")));
			this.btnBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowse.Location")));
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowse.RightToLeft")));
			this.btnBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowse.Size")));
			this.btnBrowse.TabIndex = ((int)(resources.GetObject("btnBrowse.TabIndex")));
			this.btnBrowse.Text = resources.GetString("btnBrowse.Text");
			this.btnBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.TextAlign")));
			this.btnBrowse.Visible = ((bool)(resources.GetObject("btnBrowse.Visible")));
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// folderBrowserDlg
			// 
			this.folderBrowserDlg.Description = resources.GetString("folderBrowserDlg.Description");
			this.folderBrowserDlg.SelectedPath = resources.GetString("folderBrowserDlg.SelectedPath");
			// 
			// CWizOutputPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.chkProjectDir);
			this.Controls.Add(this.lstWait);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.lblDirTree);
			this.Controls.Add(this.chkAdd);
			this.Controls.Add(this.lblProxyDir);
			this.Controls.Add(this.txtProjectName);
			this.Controls.Add(this.lblProxyPath);
			this.Controls.Add(this.txtFilesPath);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CWizOutputPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.BeforeVisible += new System.EventHandler(this.CWizOutputPage_BeforeVisible);
			this.Controls.SetChildIndex(this.txtFilesPath, 0);
			this.Controls.SetChildIndex(this.lblProxyPath, 0);
			this.Controls.SetChildIndex(this.txtProjectName, 0);
			this.Controls.SetChildIndex(this.lblProxyDir, 0);
			this.Controls.SetChildIndex(this.chkAdd, 0);
			this.Controls.SetChildIndex(this.lblDirTree, 0);
			this.Controls.SetChildIndex(this.lblLocation, 0);
			this.Controls.SetChildIndex(this.lstWait, 0);
			this.Controls.SetChildIndex(this.chkProjectDir, 0);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Update the label to reflect the new path.
		/// </summary>
		private void UpdateValues(bool bOutputToProjectDir)
		{
			// Every handler reaches the configuration through this same Parent and UserData chain,
			// so none of them work until the wizard constructor has set Parent.
			FendeTroDlg wizard = Parent as FendeTroDlg;
			CWizConfig cfg = wizard.UserData as CWizConfig;

			// While "output to project directory" is checked, the path is locked and Browse is
			// disabled, so the project folder is the only possible location.
			txtFilesPath.ReadOnly = bOutputToProjectDir;
			// Unchecking the box unlocks the path but keeps whatever folder is currently shown.
			btnBrowse.Enabled = (bOutputToProjectDir == false);

			if (bOutputToProjectDir)
			{
				// Setting Text here fires txtFilesPath_TextChanged, which stores the path combined
				// with txtProjectName. Line 441 then overwrites that with the plain folder, so
				// these two steps must stay in this order.
				txtFilesPath.Text = System.IO.Path.GetDirectoryName(cfg.project.strCOBOLProjectPath);
			}
			// When the box is checked this is the project folder. When it is unchecked it is the
			// typed or browsed folder.
			string strText = txtFilesPath.Text;
			// Unlike the TextChanged handlers, this stores the bare folder without txtProjectName.
			// Whichever runs last decides the stored value.
			lblLocation.Text = String.Format(strLocationFormat, strText);
			// The configuration is updated on every refresh, not only when Next is clicked.
			cfg.project.strOutputLocation = strText;
		}// UpdateValues


		/// <summary>
		/// Delete the directory if it exists and the user confirms.  Returns true
		/// if the directory was deleted.
		/// </summary>
		private bool DeleteDirectory(string strPath, bool bRecursive, bool bPrompt)
		{
			// Any exception from GetFiles, File.Delete or Directory.Delete ends up in the catch
			// below. Files already deleted before the failure stay deleted.
			try
			{
				// A folder that does not exist returns false without prompting.
				if (System.IO.Directory.Exists(strPath))
				{
					if (bPrompt)
					{
						// Nothing is deleted unless the user answers Yes. A missing folder or a No
						// answer both return false.
						if (MessageBox.Show(resources.GetString("IDS_DELETE_DIR_MSG",ci)+strPath+"?", 
								resources.GetString("IDS_DELETE_DIR_PROMPT",ci), 
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Question) == DialogResult.Yes)
						{
							// Delete all files before deleting directory
							string[] strFiles;
							// Only the top-level files are removed here. Subfolders are left to
							// Directory.Delete.
							strFiles = System.IO.Directory.GetFiles(strPath, "*.*");
							// A file that cannot be deleted throws here, and the folder itself is
							// then left in place.
							foreach(string file in strFiles)
							{
								// With bRecursive false, Directory.Delete still throws if any
								// subfolder remains. That error is reported by the catch below.
								System.IO.File.Delete(file);
							}
							//
							// If requested, Delete recursively subdirectories
							//
							System.IO.Directory.Delete(strPath, bRecursive);

							// This is the only path that returns true.
							return true;
						}
                    }
				}
			}
			catch (Exception)
			{
				// The error text is followed directly by the path, in the same way as the
				// confirmation prompt.
				MessageBox.Show(resources.GetString("IDS_DELETE_DIR_ERR",ci)+strPath, 
								resources.GetString("IDS_ERROR",ci), 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Error);
			}

			// Reached after a missing folder, a No answer, or a reported failure.
			return false;
		}// DeleteDirectory

		#region FendeTroIntPage Overrides
		/// <summary>
		/// Validate file name
		/// </summary>
		/// <returns>FendeTroPage - this if error, NextPage if no error</returns>
		public override FendeTroPage OnNextClick()
		{
			FendeTroDlg wizard = Parent as FendeTroDlg;
			CWizConfig cfg = wizard.UserData as CWizConfig;
			try
			{
				//
				// Verify that the directory referenced by the user exists.
				//
				string strLocation = txtFilesPath.Text;
				bool bDirExists = false;

				// Throws an exception of invalid: ":/*"
				try
				{
					// Any exception from the existence check is treated as "folder missing", so a
					// malformed path gets the invalid-path warning.
					bDirExists = Directory.Exists(strLocation);
				}
				catch (Exception)
				{
					bDirExists = false;
				}

				// Returning this keeps the wizard on this page until a folder that exists is
				// entered.
				if (bDirExists == false)
				{
					// Only existence is checked. An empty text box also fails here.
					MessageBox.Show(resources.GetString("IDS_INVALID_PATH_MSG",ci), resources.GetString("IDS_INVALID_PATH",ci), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return this;
				}

				// Verify that there are no preexisting projects.
				bool bMyProjectExists = false;

				// Each of the three subfolder names is checked directly under the chosen folder.
				string strMIBTestDir = Path.Combine(strLocation, "MIBProxy");
				string[] strMIBProjects;
				// Only files matching "*.*proj" directly inside the folder count as an existing
				// project. A folder holding other files, or none, does not block the user.
				if (Directory.Exists(strMIBTestDir)) 
				{
					// For example, "App.cblproj" matches "*.*proj", while "readme.txt" and any
					// files in deeper folders do not.
					strMIBProjects = Directory.GetFiles(Path.Combine(strLocation, "MIBProxy"), "*.*proj");
					if (strMIBProjects.Length > 0)
						bMyProjectExists = true;
				}

				string strMOBTestDir = Path.Combine(strLocation, "MOBProxy");
				string[] strMOBProjects;
				// Each later check is skipped once one project has been found, because a single
				// hit is enough to reject the folder.
				if (bMyProjectExists == false && Directory.Exists(strMOBTestDir))
				{
					strMOBProjects = Directory.GetFiles(Path.Combine(strLocation, "MOBProxy"), "*.*proj");
					if (strMOBProjects.Length > 0)
						bMyProjectExists = true;
				}

				string strTriggerTestDir = Path.Combine(strLocation, "Trigger");
				string[] strTriggerProjects;
				if (bMyProjectExists == false && Directory.Exists(strTriggerTestDir))
				{
					strTriggerProjects = Directory.GetFiles(Path.Combine(strLocation, "Trigger"), "*.*proj");
					if (strTriggerProjects.Length > 0)
						bMyProjectExists = true;
				}

				if (bMyProjectExists)
				{
					string text = resources.GetString("IDS_PROJ_EXISTS", ci);
					// The chosen folder is passed as the format's argument.
					text = String.Format(text, strLocation);
					MessageBox.Show(text, resources.GetString("IDS_INVALID_OUTPUT_PATH",ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
					// Any one of the MIBProxy, MOBProxy or Trigger folders holding a project file
					// blocks the location.
					return this;
				}

				// Delete leftover interop project folders - no projects in them at this point.  Their subfolders go with them

				if (Directory.Exists(strLocation)) 
				{
					// Inside this block, strOutputLocation is set to the bare folder, replacing
					// any value with txtProjectName that the TextChanged handlers stored. If this
					// block throws, the exception is swallowed, the earlier value stays, and Next
					// still succeeds.
					try 
					{
						if (Directory.Exists(strMIBTestDir) == true)
						{
							// These folders hold no project files at this point, but each deletion
							// still asks the user first. A declined or failed deletion does not
							// stop the wizard from moving on.
							DeleteDirectory(strMIBTestDir, true, true);
						}
						if (Directory.Exists(strMOBTestDir) == true)
						{
							DeleteDirectory(strMOBTestDir, true, true);
						}
						if (Directory.Exists(strTriggerTestDir) == true)
						{
							DeleteDirectory(strTriggerTestDir, true, true);
						}
						// This is reached even if the user declined every deletion, because
						// DeleteDirectory reports its own errors and returns false rather than
						// throwing.
						cfg.project.strOutputLocation = strLocation;
					} 
					catch (Exception) 
					{
					}
				}
			}
			catch (Exception)
			{
				// Errors from the project search, such as GetFiles being denied access, land here
				// and keep the wizard on this page.
				MessageBox.Show(resources.GetString("IDS_INVALID_PATH_EXMSG",ci), resources.GetString("IDS_INVALID_PATH_EXPROMPT",ci), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return this;
			}

			// The add-to-solution choice is recorded only when the page passes validation.
			cfg.project.bAddToSolution = chkAdd.Checked;

			// Reached only after the folder exists and none of the three subfolders holds a
			// project file, whether or not any deletion happened.
			return NextPage;
		}// OnNextClick
		#endregion

		#region Event Handling Methods
		/// <summary>
		/// Event handler for Before Viewable event.  Update label text.
		/// </summary>
		private void page_OnBeforeVisible(object sender, System.EventArgs e)
		{
			UpdateValues(chkProjectDir.Checked);

		}// page_OnBeforeVisible

		/// <summary>
		/// Event handler for chkProjectDir.CheckedChanged event. Update label text.
		/// </summary>
		private void chkProjectDir_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking the box again replaces the current path with the project folder. Unchecking
			// it keeps the current path.
			UpdateValues(chkProjectDir.Checked);
		}

		/// <summary>
		/// Event handler for textProjectName.TextChanged event.  Update label text.
		/// </summary>
		private void txtProjectName_TextChanged(object sender, System.EventArgs e)
		{
			// Both the label and the stored location show the combined path. For example,
			// "C:\Work\App" and "Interop" give "C:\Work\App\Interop". With an empty name,
			// Path.Combine returns the folder unchanged.
			FendeTroDlg wizard = Parent as FendeTroDlg;
			CWizConfig cfg = wizard.UserData as CWizConfig;
			string strText = System.IO.Path.Combine(txtFilesPath.Text, txtProjectName.Text);
			lblLocation.Text = String.Format(strLocationFormat, strText);
			cfg.project.strOutputLocation = strText;
		}// txtProjectName_TextChanged


		/// <summary>
		/// Event handler for txtFilesPath.TextChanged event.  Update label text.
		/// </summary>
		private void txtFilesPath_TextChanged(object sender, System.EventArgs e)
		{
			// Fires for both typing and programmatic assignments, including those made by the
			// constructor, UpdateValues and btnBrowse_Click.
			FendeTroDlg wizard = Parent as FendeTroDlg;
			CWizConfig cfg = wizard.UserData as CWizConfig;
			// The stored location includes txtProjectName, while the label shows only the folder.
			string strText = System.IO.Path.Combine(txtFilesPath.Text, txtProjectName.Text);
			lblLocation.Text = String.Format(strLocationFormat, txtFilesPath.Text);
			cfg.project.strOutputLocation = strText;
		}// txtFilesPath_TextChanged


		/// <summary>
		/// Event Handler for btnBrowse_Click event. Pop up file folder browser. Update 
		/// label text.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FendeTroDlg wizard = Parent as FendeTroDlg;
			CWizConfig cfg = wizard.UserData as CWizConfig;
			// On Cancel, the path, the label and the stored location are all left unchanged.
			if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
			{
				// Assigning here fires txtFilesPath_TextChanged before UpdateValues runs.
				txtFilesPath.Text = folderBrowserDlg.SelectedPath;
				// Browse is enabled only while chkProjectDir is unchecked, so this call keeps the
				// chosen folder instead of resetting it to the project folder.
				UpdateValues(chkProjectDir.Checked);
			}
		}// btnBrowse_Click

		/// <summary>
		/// Event handler for Before Viewable event.  Update label text.
		/// </summary>
		private void CWizOutputPage_BeforeVisible(object sender, System.EventArgs e)
		{
			// Runs each time the page is about to be shown. While the box is checked, coming back
			// to this page re-derives the project folder from the configuration.
			UpdateValues(chkProjectDir.Checked);
		}
		#endregion
	}// CWizOutputPage
}// namespace
