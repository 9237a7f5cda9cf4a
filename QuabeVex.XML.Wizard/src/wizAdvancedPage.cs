/*
 * Builds one wizard page that gathers a check-box flag, a prefix, a mapping file name and a
 * directives file name, and keeps them in the SharedWizData object held in the parent
 * FendeTroDlg's UserData. The controls are filled from that shared object each time the page
 * becomes visible. Values are written back on Next, on Back, on the check-box click and after
 * either browse dialog. Next returns NextPage only when the mapping file passes ValidateMapping
 * and the directives name passes its existence check; otherwise it returns the page itself. Every
 * handler casts Parent and UserData with "as" and then uses the result, so a page not hosted this
 * way throws NullReferenceException.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources; 
using System.Xml;
using System.Globalization;
using System.Threading;

using MSDev=EnvDTE;
using EnvDTE;
using Extensibility;
using QuabeVex.FendeTro;
 

namespace QuabeVex.XML.Wizard
{
    /// <summary>
    /// Summary description for WizAdvancedPage.
    /// </summary>
    public class WizAdvancedPage : QuabeVex.FendeTro.FendeTroIntPage
    {
        private System.Windows.Forms.CheckBox checkCountIn;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtDirectivesFilename;
        private System.Windows.Forms.TextBox txtMappingFilename;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
   
         /// <summary>
         /// Handlers pair this field with ci for message boxes and dialog filters. ci holds the
         /// culture object that was current when the page was built, so a later change to the
         /// thread culture is not seen. InitializeComponent declares a local of the same name that
         /// hides this field.
         /// </summary>
         private ResourceManager resources = new ResourceManager(typeof(WizAdvancedPage));
                  // get the Culture Info (for the strings)
        CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture; 
        private System.Windows.Forms.Button btnBrowseMapping;
        private System.Windows.Forms.Button btnBrowseDirective;
        private System.Windows.Forms.Label lblMapping;
        private System.Windows.Forms.Label lblDirectives;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile; 
        private System.ComponentModel.IContainer components = null;
 
        
        public WizAdvancedPage()
        {
            InitializeComponent(); 
            // These texts are reloaded with the thread culture after InitializeComponent, which
            // read them without an explicit culture.
            this.HeadingText = resources.GetString("IDS_WIZ_PAGE_3_OF_5", ci);
            this.SubHeadingText = resources.GetString("IDS_HEADING", ci);
            this.checkCountIn.Text = resources.GetString("checkCountIn.Text", ci);
            this.lblDirectives.Text = resources.GetString("lblDirectives.Text", ci);
            this.lblMapping.Text = resources.GetString("lblMapping.Text", ci);
            this.lblPrefix.Text = resources.GetString("lblPrefix.Text", ci);

            // Attached here, not in InitializeComponent, so the custom overwrite prompt runs for
            // every save dialog shown by this page.
            this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
            // The help file path is the help file name joined to the directory string returned by
            // GetCOBOLBin.
            HelpID		= 131203;
            HelpPath	= System.IO.Path.Combine(QuabeVex.FendeTro.FendeTroDlg.GetCOBOLBin(), "cbl2xmlwz.hlp");

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null ) components.Dispose();
            base.Dispose( disposing );
        }





        #region Windows Form Designer generated code
		/// <summary>
		/// Nearly every control property is read from the page's resources, so layout as well as
		/// text comes from the resource set. This method also attaches the three Click handlers and
		/// VisibleChanged. Each SetChildIndex(x, 0) moves x to the front, so lblPrefix, set last,
		/// ends at index 0.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizAdvancedPage));
            this.lblMapping = new System.Windows.Forms.Label();
            this.btnBrowseMapping = new System.Windows.Forms.Button();
            this.txtMappingFilename = new System.Windows.Forms.TextBox();
            this.lblDirectives = new System.Windows.Forms.Label();
            this.btnBrowseDirective = new System.Windows.Forms.Button();
            this.txtDirectivesFilename = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.checkCountIn = new System.Windows.Forms.CheckBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblMapping
            // 
            this.lblMapping.AccessibleDescription = resources.GetString("lblMapping.AccessibleDescription");
            this.lblMapping.AccessibleName = resources.GetString("lblMapping.AccessibleName");
            this.lblMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMapping.Anchor")));
            this.lblMapping.AutoSize = ((bool)(resources.GetObject("lblMapping.AutoSize")));
            this.lblMapping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMapping.Dock")));
            this.lblMapping.Enabled = ((bool)(resources.GetObject("lblMapping.Enabled")));
            this.lblMapping.Font = ((System.Drawing.Font)(resources.GetObject("lblMapping.Font")));
            this.lblMapping.Image = ((System.Drawing.Image)(resources.GetObject("lblMapping.Image")));
            this.lblMapping.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMapping.ImageAlign")));
            this.lblMapping.ImageIndex = ((int)(resources.GetObject("lblMapping.ImageIndex")));
            this.lblMapping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMapping.ImeMode")));
            this.lblMapping.Location = ((System.Drawing.Point)(resources.GetObject("lblMapping.Location")));
            this.lblMapping.Name = "lblMapping";
            this.lblMapping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMapping.RightToLeft")));
            this.lblMapping.Size = ((System.Drawing.Size)(resources.GetObject("lblMapping.Size")));
            this.lblMapping.TabIndex = ((int)(resources.GetObject("lblMapping.TabIndex")));
            this.lblMapping.Text = resources.GetString("lblMapping.Text");
            this.lblMapping.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMapping.TextAlign")));
            this.lblMapping.Visible = ((bool)(resources.GetObject("lblMapping.Visible")));
            // 
            // btnBrowseMapping
            // 
            this.btnBrowseMapping.AccessibleDescription = resources.GetString("btnBrowseMapping.AccessibleDescription");
            this.btnBrowseMapping.AccessibleName = resources.GetString("btnBrowseMapping.AccessibleName");
            this.btnBrowseMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowseMapping.Anchor")));
            this.btnBrowseMapping.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowseMapping.BackgroundImage")));
            this.btnBrowseMapping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowseMapping.Dock")));
            this.btnBrowseMapping.Enabled = ((bool)(resources.GetObject("btnBrowseMapping.Enabled")));
            this.btnBrowseMapping.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowseMapping.FlatStyle")));
            this.btnBrowseMapping.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowseMapping.Font")));
            this.btnBrowseMapping.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseMapping.Image")));
            this.btnBrowseMapping.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseMapping.ImageAlign")));
            this.btnBrowseMapping.ImageIndex = ((int)(resources.GetObject("btnBrowseMapping.ImageIndex")));
            this.btnBrowseMapping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowseMapping.ImeMode")));
            this.btnBrowseMapping.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowseMapping.Location")));
            this.btnBrowseMapping.Name = "btnBrowseMapping";
            this.btnBrowseMapping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowseMapping.RightToLeft")));
            this.btnBrowseMapping.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowseMapping.Size")));
            this.btnBrowseMapping.TabIndex = ((int)(resources.GetObject("btnBrowseMapping.TabIndex")));
            this.btnBrowseMapping.Text = resources.GetString("btnBrowseMapping.Text", ci);
            this.btnBrowseMapping.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseMapping.TextAlign")));
            this.btnBrowseMapping.Visible = ((bool)(resources.GetObject("btnBrowseMapping.Visible")));
            this.btnBrowseMapping.Click += new System.EventHandler(this.btnBrowseMapping_Click);
            // 
            // txtMappingFilename
            // 
            this.txtMappingFilename.AccessibleDescription = resources.GetString("txtMappingFilename.AccessibleDescription");
            this.txtMappingFilename.AccessibleName = resources.GetString("txtMappingFilename.AccessibleName");
            this.txtMappingFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMappingFilename.Anchor")));
            this.txtMappingFilename.AutoSize = ((bool)(resources.GetObject("txtMappingFilename.AutoSize")));
            this.txtMappingFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtMappingFilename.BackgroundImage")));
            this.txtMappingFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtMappingFilename.Dock")));
            this.txtMappingFilename.Enabled = ((bool)(resources.GetObject("txtMappingFilename.Enabled")));
            this.txtMappingFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtMappingFilename.Font")));
            this.txtMappingFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtMappingFilename.ImeMode")));
            this.txtMappingFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtMappingFilename.Location")));
            this.txtMappingFilename.MaxLength = ((int)(resources.GetObject("txtMappingFilename.MaxLength")));
            this.txtMappingFilename.Multiline = ((bool)(resources.GetObject("txtMappingFilename.Multiline")));
            this.txtMappingFilename.Name = "txtMappingFilename";
            this.txtMappingFilename.PasswordChar = ((char)(resources.GetObject("txtMappingFilename.PasswordChar")));
            this.txtMappingFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtMappingFilename.RightToLeft")));
            this.txtMappingFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtMappingFilename.ScrollBars")));
            this.txtMappingFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtMappingFilename.Size")));
            this.txtMappingFilename.TabIndex = ((int)(resources.GetObject("txtMappingFilename.TabIndex")));
            this.txtMappingFilename.Text = resources.GetString("txtMappingFilename.Text");
            this.txtMappingFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMappingFilename.TextAlign")));
            this.txtMappingFilename.Visible = ((bool)(resources.GetObject("txtMappingFilename.Visible")));
            this.txtMappingFilename.WordWrap = ((bool)(resources.GetObject("txtMappingFilename.WordWrap")));
            // 
            // lblDirectives
            // 
            this.lblDirectives.AccessibleDescription = resources.GetString("lblDirectives.AccessibleDescription");
            this.lblDirectives.AccessibleName = resources.GetString("lblDirectives.AccessibleName");
            this.lblDirectives.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDirectives.Anchor")));
            this.lblDirectives.AutoSize = ((bool)(resources.GetObject("lblDirectives.AutoSize")));
            this.lblDirectives.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDirectives.Dock")));
            this.lblDirectives.Enabled = ((bool)(resources.GetObject("lblDirectives.Enabled")));
            this.lblDirectives.Font = ((System.Drawing.Font)(resources.GetObject("lblDirectives.Font")));
            this.lblDirectives.Image = ((System.Drawing.Image)(resources.GetObject("lblDirectives.Image")));
            this.lblDirectives.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDirectives.ImageAlign")));
            this.lblDirectives.ImageIndex = ((int)(resources.GetObject("lblDirectives.ImageIndex")));
            this.lblDirectives.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDirectives.ImeMode")));
            this.lblDirectives.Location = ((System.Drawing.Point)(resources.GetObject("lblDirectives.Location")));
            this.lblDirectives.Name = "lblDirectives";
            this.lblDirectives.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDirectives.RightToLeft")));
            this.lblDirectives.Size = ((System.Drawing.Size)(resources.GetObject("lblDirectives.Size")));
            this.lblDirectives.TabIndex = ((int)(resources.GetObject("lblDirectives.TabIndex")));
            this.lblDirectives.Text = resources.GetString("lblDirectives.Text");
            this.lblDirectives.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDirectives.TextAlign")));
            this.lblDirectives.Visible = ((bool)(resources.GetObject("lblDirectives.Visible")));
            // 
            // btnBrowseDirective
            // 
            this.btnBrowseDirective.AccessibleDescription = resources.GetString("btnBrowseDirective.AccessibleDescription");
            this.btnBrowseDirective.AccessibleName = resources.GetString("btnBrowseDirective.AccessibleName");
            this.btnBrowseDirective.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowseDirective.Anchor")));
            this.btnBrowseDirective.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowseDirective.BackgroundImage")));
            this.btnBrowseDirective.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowseDirective.Dock")));
            this.btnBrowseDirective.Enabled = ((bool)(resources.GetObject("btnBrowseDirective.Enabled")));
            this.btnBrowseDirective.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowseDirective.FlatStyle")));
            this.btnBrowseDirective.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowseDirective.Font")));
            this.btnBrowseDirective.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseDirective.Image")));
            this.btnBrowseDirective.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseDirective.ImageAlign")));
            this.btnBrowseDirective.ImageIndex = ((int)(resources.GetObject("btnBrowseDirective.ImageIndex")));
            this.btnBrowseDirective.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowseDirective.ImeMode")));
            this.btnBrowseDirective.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowseDirective.Location")));
            this.btnBrowseDirective.Name = "btnBrowseDirective";
            this.btnBrowseDirective.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowseDirective.RightToLeft")));
            this.btnBrowseDirective.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowseDirective.Size")));
            this.btnBrowseDirective.TabIndex = ((int)(resources.GetObject("btnBrowseDirective.TabIndex")));
            this.btnBrowseDirective.Text = resources.GetString("btnBrowseDirective.Text", ci);
            this.btnBrowseDirective.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseDirective.TextAlign")));
            this.btnBrowseDirective.Visible = ((bool)(resources.GetObject("btnBrowseDirective.Visible")));
            this.btnBrowseDirective.Click += new System.EventHandler(this.btnBrowseDirective_Click);
            // 
            // txtDirectivesFilename
            // 
            this.txtDirectivesFilename.AccessibleDescription = resources.GetString("txtDirectivesFilename.AccessibleDescription");
            this.txtDirectivesFilename.AccessibleName = resources.GetString("txtDirectivesFilename.AccessibleName");
            this.txtDirectivesFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDirectivesFilename.Anchor")));
            this.txtDirectivesFilename.AutoSize = ((bool)(resources.GetObject("txtDirectivesFilename.AutoSize")));
            this.txtDirectivesFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDirectivesFilename.BackgroundImage")));
            this.txtDirectivesFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDirectivesFilename.Dock")));
            this.txtDirectivesFilename.Enabled = ((bool)(resources.GetObject("txtDirectivesFilename.Enabled")));
            this.txtDirectivesFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtDirectivesFilename.Font")));
            this.txtDirectivesFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDirectivesFilename.ImeMode")));
            this.txtDirectivesFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtDirectivesFilename.Location")));
            this.txtDirectivesFilename.MaxLength = ((int)(resources.GetObject("txtDirectivesFilename.MaxLength")));
            this.txtDirectivesFilename.Multiline = ((bool)(resources.GetObject("txtDirectivesFilename.Multiline")));
            this.txtDirectivesFilename.Name = "txtDirectivesFilename";
            this.txtDirectivesFilename.PasswordChar = ((char)(resources.GetObject("txtDirectivesFilename.PasswordChar")));
            this.txtDirectivesFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDirectivesFilename.RightToLeft")));
            this.txtDirectivesFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDirectivesFilename.ScrollBars")));
            this.txtDirectivesFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtDirectivesFilename.Size")));
            this.txtDirectivesFilename.TabIndex = ((int)(resources.GetObject("txtDirectivesFilename.TabIndex")));
            this.txtDirectivesFilename.Text = resources.GetString("txtDirectivesFilename.Text");
            this.txtDirectivesFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDirectivesFilename.TextAlign")));
            this.txtDirectivesFilename.Visible = ((bool)(resources.GetObject("txtDirectivesFilename.Visible")));
            this.txtDirectivesFilename.WordWrap = ((bool)(resources.GetObject("txtDirectivesFilename.WordWrap")));
            // 
            // txtPrefix
            // 
            this.txtPrefix.AccessibleDescription = resources.GetString("txtPrefix.AccessibleDescription");
            this.txtPrefix.AccessibleName = resources.GetString("txtPrefix.AccessibleName");
            this.txtPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPrefix.Anchor")));
            this.txtPrefix.AutoSize = ((bool)(resources.GetObject("txtPrefix.AutoSize")));
            this.txtPrefix.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPrefix.BackgroundImage")));
            this.txtPrefix.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPrefix.Dock")));
            this.txtPrefix.Enabled = ((bool)(resources.GetObject("txtPrefix.Enabled")));
            this.txtPrefix.Font = ((System.Drawing.Font)(resources.GetObject("txtPrefix.Font")));
            this.txtPrefix.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPrefix.ImeMode")));
            this.txtPrefix.Location = ((System.Drawing.Point)(resources.GetObject("txtPrefix.Location")));
            this.txtPrefix.MaxLength = ((int)(resources.GetObject("txtPrefix.MaxLength")));
            this.txtPrefix.Multiline = ((bool)(resources.GetObject("txtPrefix.Multiline")));
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.PasswordChar = ((char)(resources.GetObject("txtPrefix.PasswordChar")));
            this.txtPrefix.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPrefix.RightToLeft")));
            this.txtPrefix.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPrefix.ScrollBars")));
            this.txtPrefix.Size = ((System.Drawing.Size)(resources.GetObject("txtPrefix.Size")));
            this.txtPrefix.TabIndex = ((int)(resources.GetObject("txtPrefix.TabIndex")));
            this.txtPrefix.Text = resources.GetString("txtPrefix.Text");
            this.txtPrefix.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPrefix.TextAlign")));
            this.txtPrefix.Visible = ((bool)(resources.GetObject("txtPrefix.Visible")));
            this.txtPrefix.WordWrap = ((bool)(resources.GetObject("txtPrefix.WordWrap")));
            // 
            // checkCountIn
            // 
            this.checkCountIn.AccessibleDescription = resources.GetString("checkCountIn.AccessibleDescription");
            this.checkCountIn.AccessibleName = resources.GetString("checkCountIn.AccessibleName");
            this.checkCountIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkCountIn.Anchor")));
            this.checkCountIn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkCountIn.Appearance")));
            this.checkCountIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkCountIn.BackgroundImage")));
            this.checkCountIn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCountIn.CheckAlign")));
            this.checkCountIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkCountIn.Dock")));
            this.checkCountIn.Enabled = ((bool)(resources.GetObject("checkCountIn.Enabled")));
            this.checkCountIn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkCountIn.FlatStyle")));
            this.checkCountIn.Font = ((System.Drawing.Font)(resources.GetObject("checkCountIn.Font")));
            this.checkCountIn.Image = ((System.Drawing.Image)(resources.GetObject("checkCountIn.Image")));
            this.checkCountIn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCountIn.ImageAlign")));
            this.checkCountIn.ImageIndex = ((int)(resources.GetObject("checkCountIn.ImageIndex")));
            this.checkCountIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkCountIn.ImeMode")));
            this.checkCountIn.Location = ((System.Drawing.Point)(resources.GetObject("checkCountIn.Location")));
            this.checkCountIn.Name = "checkCountIn";
            this.checkCountIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkCountIn.RightToLeft")));
            this.checkCountIn.Size = ((System.Drawing.Size)(resources.GetObject("checkCountIn.Size")));
            this.checkCountIn.TabIndex = ((int)(resources.GetObject("checkCountIn.TabIndex")));
            this.checkCountIn.Text = resources.GetString("checkCountIn.Text");
            this.checkCountIn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkCountIn.TextAlign")));
            this.checkCountIn.Visible = ((bool)(resources.GetObject("checkCountIn.Visible")));
            this.checkCountIn.Click += new System.EventHandler(this.checkCountIn_Click);
            // 
            // lblPrefix
            // 
            this.lblPrefix.AccessibleDescription = resources.GetString("lblPrefix.AccessibleDescription");
            this.lblPrefix.AccessibleName = resources.GetString("lblPrefix.AccessibleName");
            this.lblPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPrefix.Anchor")));
            this.lblPrefix.AutoSize = ((bool)(resources.GetObject("lblPrefix.AutoSize")));
            this.lblPrefix.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPrefix.Dock")));
            this.lblPrefix.Enabled = ((bool)(resources.GetObject("lblPrefix.Enabled")));
            this.lblPrefix.Font = ((System.Drawing.Font)(resources.GetObject("lblPrefix.Font")));
            this.lblPrefix.Image = ((System.Drawing.Image)(resources.GetObject("lblPrefix.Image")));
            this.lblPrefix.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPrefix.ImageAlign")));
            this.lblPrefix.ImageIndex = ((int)(resources.GetObject("lblPrefix.ImageIndex")));
            this.lblPrefix.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPrefix.ImeMode")));
            this.lblPrefix.Location = ((System.Drawing.Point)(resources.GetObject("lblPrefix.Location")));
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPrefix.RightToLeft")));
            this.lblPrefix.Size = ((System.Drawing.Size)(resources.GetObject("lblPrefix.Size")));
            this.lblPrefix.TabIndex = ((int)(resources.GetObject("lblPrefix.TabIndex")));
            this.lblPrefix.Text = resources.GetString("lblPrefix.Text");
            this.lblPrefix.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPrefix.TextAlign")));
            this.lblPrefix.Visible = ((bool)(resources.GetObject("lblPrefix.Visible")));
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.Filter = resources.GetString("dlgOpenFile.Filter");
            this.dlgOpenFile.Title = resources.GetString("dlgOpenFile.Title");
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.Filter = resources.GetString("dlgSaveFile.Filter");
            this.dlgSaveFile.Title = resources.GetString("dlgSaveFile.Title");
            // 
            // WizAdvancedPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.checkCountIn);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.lblDirectives);
            this.Controls.Add(this.btnBrowseDirective);
            this.Controls.Add(this.txtDirectivesFilename);
            this.Controls.Add(this.lblMapping);
            this.Controls.Add(this.btnBrowseMapping);
            this.Controls.Add(this.txtMappingFilename);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizAdvancedPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.VisibleChanged += new System.EventHandler(this.WizAdvancedPage_VisibleChanged);
            this.Controls.SetChildIndex(this.txtMappingFilename, 0);
            this.Controls.SetChildIndex(this.btnBrowseMapping, 0);
            this.Controls.SetChildIndex(this.lblMapping, 0);
            this.Controls.SetChildIndex(this.txtDirectivesFilename, 0);
            this.Controls.SetChildIndex(this.btnBrowseDirective, 0);
            this.Controls.SetChildIndex(this.lblDirectives, 0);
            this.Controls.SetChildIndex(this.txtPrefix, 0);
            this.Controls.SetChildIndex(this.checkCountIn, 0);
            this.Controls.SetChildIndex(this.lblPrefix, 0);
            this.ResumeLayout(false);

        }
		#endregion Windows Form Designer generated code


        // Called when Next button is clicked
        override public FendeTroPage OnNextClick()
        {
            // If Parent is not a FendeTroDlg, the cast yields null and the next line throws.
            FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
            SharedWizData wizData = pWizard.UserData as SharedWizData;

            // Get the current check box state
            wizData.CountIn = this.checkCountIn.Checked;
            wizData.Prefix  = this.txtPrefix.Text;

            // The mapping name is stored before validation, so a rejected name still reaches the
            // shared data even though the page does not advance.
            wizData.MapFilename         = this.txtMappingFilename.Text;
            // ValidateMapping shows its own warning on failure, so no message is needed here.
            if (this.ValidateMapping (this.txtMappingFilename.Text) == false)
            {
                // Returning this page keeps the wizard on it; the directives name is then left
                // unsaved.
                return this; 
            }
            // The existence check is skipped only for an empty box with no stored directives name.
            // Any other value, including one that Back stored unchecked, must name an existing file
            // or the page stays put.
            if ((this.txtDirectivesFilename.Text != wizData.SourceDIRFilename || this.txtDirectivesFilename.Text != "") && (File.Exists(this.txtDirectivesFilename.Text) == false))
            {
                System.Windows.Forms.MessageBox.Show(resources.GetString("IDS_INVALID_DIRS_FILE", ci), resources.GetString("IDS_ERROR", ci),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return this; 
            }

            // The directives name is written only after both checks pass.
            wizData.SourceDIRFilename         = this.txtDirectivesFilename.Text;

            return NextPage;
        }

        // Called when Back button is clicked
        override public FendeTroPage OnBackClick()
        {
            // Going back stores every field without validation, so partly entered values survive a
            // round trip through earlier pages.
            FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
            SharedWizData wizData = pWizard.UserData as SharedWizData;
            
            // Get the current check box state
            wizData.CountIn             = this.checkCountIn.Checked;
            wizData.Prefix              = this.txtPrefix.Text;
            wizData.MapFilename         = this.txtMappingFilename.Text;
            // All four values are copied as typed, even if invalid.
            wizData.SourceDIRFilename   = this.txtDirectivesFilename.Text;

            return PrevPage;
        }

        // Advance Options
        private void btnBrowseDirective_Click(object sender, System.EventArgs e)
        {
            this.dlgOpenFile.CheckFileExists = true;
            this.dlgOpenFile.CheckPathExists = true;
            // With CheckFileExists set, only an existing directives file can be chosen here.
            this.dlgOpenFile.DefaultExt = "*.dir";
            // This filter replaces the one set in InitializeComponent on every click. DefaultExt
            // above is the literal "*.dir".
            this.dlgOpenFile.Filter = resources.GetString("IDS_DIRS_FILTER", ci);

            // On Cancel, neither the text box nor the shared data changes.
            if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                this.txtDirectivesFilename.Text = this.dlgOpenFile.FileName;
                FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
                SharedWizData wizData = pWizard.UserData as SharedWizData;
                // The shared data is updated at once, before Next runs its own check.
                wizData.SourceDIRFilename      = this.txtDirectivesFilename.Text;
            }
        }

        private void btnBrowseMapping_Click(object sender, System.EventArgs e)
        {
            // The built-in overwrite prompt is off because dlgSaveFile_FileOk asks instead. A save
            // dialog is used so the user may name a mapping file that does not exist yet.
            this.dlgSaveFile.OverwritePrompt = false;
            this.dlgSaveFile.CheckPathExists = true;
            this.dlgSaveFile.CreatePrompt = false;
            // Together with the FileOk handler, an existing file is checked twice: first the
            // overwrite question, then ValidateMapping. For example, answering Yes for an existing
            // XML file whose root is in another namespace still ends in the invalid-map warning.
            this.dlgSaveFile.DefaultExt = "*.xml";
            this.dlgSaveFile.Filter = resources.GetString("IDS_MAP_FILTER", ci);

            // FileOk runs before this call returns, so a No answer there keeps the dialog open
            // rather than returning here.
            if (this.dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                // check that is a valid schema (.XML)
                if (ValidateMapping (this.dlgSaveFile .FileName))
                {
                    // Reached only when the name is valid. Otherwise the text box and shared data
                    // keep their earlier values, and ValidateMapping has already warned.
                    this.txtMappingFilename.Text = this.dlgSaveFile .FileName;
                    FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
                    SharedWizData wizData = pWizard.UserData as SharedWizData;
                    wizData.MapFilename = this.txtMappingFilename.Text;
                }
            }
        }
        /// <summary>
        /// Asks before reusing an existing file; answering No cancels, which keeps the save dialog
        /// open.
        /// </summary>
        private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
        {
            // A name that does not exist yet skips the prompt and is accepted.
            if (File.Exists(this.dlgSaveFile.FileName))
            {
                // Only reached when the file exists, so this directory check passes whenever the
                // outer one does.
                if (Directory.Exists(Path.GetDirectoryName(this.dlgSaveFile.FileName)))
                {
                    if (MessageBox.Show(this.dlgSaveFile.FileName + resources.GetString("IDS_OVERWRITE_PROMPT", ci), resources.GetString("IDS_SAVE_AS", ci),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return; 
                    }
                }

            }
            // Reached for a new name or a Yes answer, so the dialog closes with that name.
            e.Cancel = false;
        }
        /// <summary>
        /// Returns true when the name is blank or names no existing file, so an empty or
        /// not-yet-created mapping file passes. An existing file passes only if it parses as XML
        /// and its root element is in the mapping schema namespace; any parse or load failure
        /// counts as invalid. A warning box is shown on every false result.
        /// </summary>
        private bool ValidateMapping (string strMapFilename)
        {
            // Starts false so that any exception leaves the result invalid.
            bool bValid = false; 
            try
            {
                // A null name throws in Trim; the outer catch then leaves bValid false and the
                // warning is shown.
                if (strMapFilename.Trim() != "" && File.Exists(strMapFilename))
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, loading does not fetch external DTDs or entities, so
                        // validation works offline and reads only the chosen file.
                        doc.XmlResolver = null;
                        // A missing root element, malformed markup or an unreadable file throws
                        // here and is swallowed by the inner catch.
                        doc.Load(strMapFilename);
                        // This is an exact string comparison. A root with no namespace gives an
                        // empty NamespaceURI and fails.
                        bValid = doc.DocumentElement.NamespaceURI == "http://xml.quabevex.com/schema/xml/v1.0/mfxmlmap.xsd"; 
                    }
                    catch (System.Exception)
                    {
                    }
                }
                else
                {
                    // A blank or nonexistent name counts as valid, because the file may be created
                    // later.
                    bValid = true; 
                }
            }
            catch (System.Exception)
            {
            }
            if (bValid == false)
            {
                System.Windows.Forms.MessageBox.Show(resources.GetString("IDS_INVALID_MAP_FILE", ci),
                    resources.GetString("IDS_INVALID_MAP_FILE_2", ci), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bValid; 


        }

        /// <summary>
        /// Saves the check state at once, so it is kept even if the user leaves the page without
        /// Next or Back.
        /// </summary>
        private void checkCountIn_Click(object sender, System.EventArgs e)
        {
            FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
            SharedWizData wizData = pWizard.UserData as SharedWizData;
            wizData.CountIn = this.checkCountIn.Checked;
        }

        /// <summary>
        /// Fields are reloaded from the shared data each time the page is shown, so changes made on
        /// other pages appear here.
        /// </summary>
        private void WizAdvancedPage_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged fires on hide as well as show; only showing reloads the fields.
            if (Visible)
            {
                // get the shared data
                FendeTroDlg pWizard = (this.Parent as FendeTroDlg);
                SharedWizData wizData = pWizard.UserData as SharedWizData;

                // The check box is restored for every operation, before the switch.
                this.checkCountIn.Checked = wizData.CountIn;
                // An Operation value that matches neither case leaves the rows shown or hidden as
                // they were last time.
                switch (wizData.Operation)
                {   
                    // For COBOL-to-XML, both file rows are shown and filled from the shared data.
                    case SharedWizData.OP_TYPE.OP_CBL2XML:
                    {
                        this.lblDirectives.Show();
                        // The text is filled before the box is shown, so stale text is never
                        // displayed.
                        this.txtDirectivesFilename.Text = wizData.SourceDIRFilename;
                        this.txtDirectivesFilename.Show();
                        this.btnBrowseDirective.Show();
                        this.lblMapping.Show();
                        this.txtMappingFilename.Text = wizData.MapFilename;
                        this.txtMappingFilename.Show();
                        this.btnBrowseMapping.Show();
                        break;
                    }
                    // For XML-to-COBOL, the mapping and directives rows are hidden and their text
                    // boxes keep whatever they held; only the count-in box and prefix stay
                    // visible.
                    case SharedWizData.OP_TYPE.OP_XML2CBL:
                    {
                        // The text boxes are hidden but not cleared. Next still reads and
                        // validates them, and Back still stores them, for this operation as well.
                        this.lblMapping.Hide();
                        this.txtMappingFilename.Hide();
                        this.btnBrowseMapping.Hide();
                        this.lblDirectives.Hide();
                        this.txtDirectivesFilename.Hide();
                        this.btnBrowseDirective.Hide();
                        break;
                    }
                }
            }
    
        }
    }
}
