/*
 * Edits a catalog of named data sources and their connection-string items, held in an XML file
 * under the common application data folder and loaded into a DSNDataSet that the list box and
 * grids are bound to. InitDSNs loads the file, or first copies in a template located through a
 * registry value, and keeps a .bak copy that Cancel, or closing with no changes, copies back. Next
 * copies template items for the chosen provider into a new source, while Import parses the string
 * from the Data Link dialog instead. Removals, additions and grid value edits set CatalogUpdated,
 * which decides whether closing asks to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Data;
using System.Xml.Schema;
using SqlAssistCtrl;
using MSDASC;
using ADODB;
using CblConnect;

namespace SqlAssistCtrl {
    /// <summary>
    /// All the handlers below work on dsDSNInfo, and SaveXML is the one place it is written back to
    /// the file at fs.
    /// </summary>
    public class frmConnectionsEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Two double-quote characters; AddItems stores an item value equal to this as a single
        /// space.
        /// </summary>
        private const String lit_Garbage = "\"\"";
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGrid dgConnectInfo;
        private System.Windows.Forms.Button pbAdd;
        private System.Windows.Forms.Button pbRemove;
        private DSNDataSet dsDSNInfo;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.Button pbTest;
        private System.Windows.Forms.Button pbOK;
        private System.Windows.Forms.Button pbCancel;
        private System.Windows.Forms.ListBox lbDSN;
        private System.Windows.Forms.TabControl tabConnect;
        private System.Windows.Forms.TabPage tpConnect;
        private System.Windows.Forms.DataGrid dgProviderDBMS;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
        private System.Windows.Forms.DataGridTextBoxColumn ch3;
        private System.Windows.Forms.DataGridTextBoxColumn ch4;
        private System.Windows.Forms.Label lblDSN;
        private System.Windows.Forms.TabPage tabProvider;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button pbNext;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lbMesg;
        private System.Windows.Forms.TextBox tbDSN;
        private System.Windows.Forms.TextBox tbDesc;
        private System.Windows.Forms.Button pbSave;
        private System.Windows.Forms.Button pbImport;
        /// <summary>
        /// Set by InitDSNs to the catalog folder, ending in a directory separator so file names can
        /// be appended directly.
        /// </summary>
        private String path;
        /// <summary>
        /// Full path of the catalog XML file; the backup is this path plus ".bak".
        /// </summary>
        private String fs;
        /// <summary>
        /// Template file path built from the registry RootDir value; used only when the catalog
        /// cannot be loaded.
        /// </summary>
        private String sourceFile;
        /// <summary>
        /// Name and description of the source being added; pbNext_Click, pbImport_Click, AddDSN and
        /// AddItems each overwrite them, so they hold only the latest attempt.
        /// </summary>
        private String newDSN = " ";
        private String newDesc = " ";
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by removing, adding or importing a source and by CheckCell finding an edited value;
        /// only a successful SaveXML clears it.
        /// </summary>
        private bool CatalogUpdated = false;
        /// <summary>
        /// True once a backup of the loaded catalog exists; while set, Cancel or an unchanged close
        /// copies the backup over the catalog, and a successful save clears it.
        /// </summary>
        private bool DoRestore = false;
        /// <summary>
        /// Result of the last OpenXML call in InitDSNs; the Load handler checks this rather than
        /// the return value of InitDSNs.
        /// </summary>
        private bool FoundXML = false;
        /// <summary>
        /// Exception message from the last failed AddDSN, shown by pbNext_Click.
        /// </summary>
        private String addErrMsg = " ";
        /// <summary>
        /// oldRow and oldVal are the baseline for edit detection: the grid row last entered and its
        /// value-column text, with -1 meaning none. currentRow is the row just moved to, or -1 once
        /// CheckCell has used it.
        /// </summary>
        private String oldVal = " ";
        private int oldRow = -1;
        private int currentRow = -1;

        public frmConnectionsEditor() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmConnectionsEditor));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dgConnectInfo = new System.Windows.Forms.DataGrid();
			this.dsDSNInfo = new SqlAssistCtrl.DSNDataSet();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.pbAdd = new System.Windows.Forms.Button();
			this.pbRemove = new System.Windows.Forms.Button();
			this.pbCancel = new System.Windows.Forms.Button();
			this.pbOK = new System.Windows.Forms.Button();
			this.pbTest = new System.Windows.Forms.Button();
			this.lbDSN = new System.Windows.Forms.ListBox();
			this.tabConnect = new System.Windows.Forms.TabControl();
			this.tpConnect = new System.Windows.Forms.TabPage();
			this.tabProvider = new System.Windows.Forms.TabPage();
			this.pbImport = new System.Windows.Forms.Button();
			this.tbDesc = new System.Windows.Forms.TextBox();
			this.tbDSN = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pbNext = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lblDSN = new System.Windows.Forms.Label();
			this.dgProviderDBMS = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
			this.ch3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.ch4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label5 = new System.Windows.Forms.Label();
			this.tbID = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.lbMesg = new System.Windows.Forms.Label();
			this.pbSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgConnectInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDSNInfo)).BeginInit();
			this.tabConnect.SuspendLayout();
			this.tpConnect.SuspendLayout();
			this.tabProvider.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProviderDBMS)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// dgConnectInfo
			// 
			this.dgConnectInfo.AccessibleDescription = resources.GetString("dgConnectInfo.AccessibleDescription");
			this.dgConnectInfo.AccessibleName = resources.GetString("dgConnectInfo.AccessibleName");
			this.dgConnectInfo.AllowNavigation = false;
			this.dgConnectInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgConnectInfo.Anchor")));
			this.dgConnectInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgConnectInfo.BackgroundImage")));
			this.dgConnectInfo.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgConnectInfo.CaptionFont")));
			this.dgConnectInfo.CaptionText = resources.GetString("dgConnectInfo.CaptionText");
			this.dgConnectInfo.CaptionVisible = false;
			this.dgConnectInfo.DataMember = "";
			this.dgConnectInfo.DataSource = this.dsDSNInfo.DSConnectionStringItem;
			this.dgConnectInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgConnectInfo.Dock")));
			this.dgConnectInfo.Enabled = ((bool)(resources.GetObject("dgConnectInfo.Enabled")));
			this.dgConnectInfo.Font = ((System.Drawing.Font)(resources.GetObject("dgConnectInfo.Font")));
			this.dgConnectInfo.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgConnectInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgConnectInfo.ImeMode")));
			this.dgConnectInfo.Location = ((System.Drawing.Point)(resources.GetObject("dgConnectInfo.Location")));
			this.dgConnectInfo.Name = "dgConnectInfo";
			this.dgConnectInfo.ParentRowsVisible = false;
			this.dgConnectInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgConnectInfo.RightToLeft")));
			this.dgConnectInfo.RowHeadersVisible = false;
			this.dgConnectInfo.Size = ((System.Drawing.Size)(resources.GetObject("dgConnectInfo.Size")));
			this.dgConnectInfo.TabIndex = ((int)(resources.GetObject("dgConnectInfo.TabIndex")));
			this.dgConnectInfo.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.dataGridTableStyle1});
			this.dgConnectInfo.Visible = ((bool)(resources.GetObject("dgConnectInfo.Visible")));
			this.dgConnectInfo.CurrentCellChanged += new System.EventHandler(this.dgConnectInfo_CurrentCellChanged);
			// 
			// dsDSNInfo
			// 
			this.dsDSNInfo.DataSetName = "DSNDataSet";
			this.dsDSNInfo.Locale = new System.Globalization.CultureInfo("en-GB");
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.DataGrid = this.dgConnectInfo;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.dataGridTextBoxColumn1,
			this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.HeaderFont = ((System.Drawing.Font)(resources.GetObject("dataGridTableStyle1.HeaderFont")));
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "DSConnectionStringItem";
			this.dataGridTableStyle1.PreferredColumnWidth = ((int)(resources.GetObject("dataGridTableStyle1.PreferredColumnWidth")));
			this.dataGridTableStyle1.PreferredRowHeight = ((int)(resources.GetObject("dataGridTableStyle1.PreferredRowHeight")));
			this.dataGridTableStyle1.RowHeadersVisible = false;
			this.dataGridTableStyle1.RowHeaderWidth = ((int)(resources.GetObject("dataGridTableStyle1.RowHeaderWidth")));
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("dataGridTextBoxColumn1.Alignment")));
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = resources.GetString("dataGridTextBoxColumn1.HeaderText");
			this.dataGridTextBoxColumn1.MappingName = resources.GetString("dataGridTextBoxColumn1.MappingName");
			this.dataGridTextBoxColumn1.NullText = resources.GetString("dataGridTextBoxColumn1.NullText");
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = ((int)(resources.GetObject("dataGridTextBoxColumn1.Width")));
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("dataGridTextBoxColumn2.Alignment")));
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = resources.GetString("dataGridTextBoxColumn2.HeaderText");
			this.dataGridTextBoxColumn2.MappingName = resources.GetString("dataGridTextBoxColumn2.MappingName");
			this.dataGridTextBoxColumn2.NullText = resources.GetString("dataGridTextBoxColumn2.NullText");
			this.dataGridTextBoxColumn2.Width = ((int)(resources.GetObject("dataGridTextBoxColumn2.Width")));
			// 
			// pbAdd
			// 
			this.pbAdd.AccessibleDescription = resources.GetString("pbAdd.AccessibleDescription");
			this.pbAdd.AccessibleName = resources.GetString("pbAdd.AccessibleName");
			this.pbAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbAdd.Anchor")));
			this.pbAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbAdd.BackgroundImage")));
			this.pbAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbAdd.Dock")));
			this.pbAdd.Enabled = ((bool)(resources.GetObject("pbAdd.Enabled")));
			this.pbAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbAdd.FlatStyle")));
			this.pbAdd.Font = ((System.Drawing.Font)(resources.GetObject("pbAdd.Font")));
			this.pbAdd.Image = ((System.Drawing.Image)(resources.GetObject("pbAdd.Image")));
			this.pbAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbAdd.ImageAlign")));
			this.pbAdd.ImageIndex = ((int)(resources.GetObject("pbAdd.ImageIndex")));
			this.pbAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbAdd.ImeMode")));
			this.pbAdd.Location = ((System.Drawing.Point)(resources.GetObject("pbAdd.Location")));
			this.pbAdd.Name = "pbAdd";
			this.pbAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbAdd.RightToLeft")));
			this.pbAdd.Size = ((System.Drawing.Size)(resources.GetObject("pbAdd.Size")));
			this.pbAdd.TabIndex = ((int)(resources.GetObject("pbAdd.TabIndex")));
			this.pbAdd.Text = resources.GetString("pbAdd.Text");
			this.pbAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbAdd.TextAlign")));
			this.pbAdd.Visible = ((bool)(resources.GetObject("pbAdd.Visible")));
			this.pbAdd.Click += new System.EventHandler(this.pbAdd_Click);
			// 
			// pbRemove
			// 
			this.pbRemove.AccessibleDescription = resources.GetString("pbRemove.AccessibleDescription");
			this.pbRemove.AccessibleName = resources.GetString("pbRemove.AccessibleName");
			this.pbRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbRemove.Anchor")));
			this.pbRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbRemove.BackgroundImage")));
			this.pbRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbRemove.Dock")));
			this.pbRemove.Enabled = ((bool)(resources.GetObject("pbRemove.Enabled")));
			this.pbRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbRemove.FlatStyle")));
			this.pbRemove.Font = ((System.Drawing.Font)(resources.GetObject("pbRemove.Font")));
			this.pbRemove.Image = ((System.Drawing.Image)(resources.GetObject("pbRemove.Image")));
			this.pbRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbRemove.ImageAlign")));
			this.pbRemove.ImageIndex = ((int)(resources.GetObject("pbRemove.ImageIndex")));
			this.pbRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbRemove.ImeMode")));
			this.pbRemove.Location = ((System.Drawing.Point)(resources.GetObject("pbRemove.Location")));
			this.pbRemove.Name = "pbRemove";
			this.pbRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbRemove.RightToLeft")));
			this.pbRemove.Size = ((System.Drawing.Size)(resources.GetObject("pbRemove.Size")));
			this.pbRemove.TabIndex = ((int)(resources.GetObject("pbRemove.TabIndex")));
			this.pbRemove.Text = resources.GetString("pbRemove.Text");
			this.pbRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbRemove.TextAlign")));
			this.pbRemove.Visible = ((bool)(resources.GetObject("pbRemove.Visible")));
			this.pbRemove.Click += new System.EventHandler(this.pbRemove_Click);
			// 
			// pbCancel
			// 
			this.pbCancel.AccessibleDescription = resources.GetString("pbCancel.AccessibleDescription");
			this.pbCancel.AccessibleName = resources.GetString("pbCancel.AccessibleName");
			this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbCancel.Anchor")));
			this.pbCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCancel.BackgroundImage")));
			this.pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.pbCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbCancel.Dock")));
			this.pbCancel.Enabled = ((bool)(resources.GetObject("pbCancel.Enabled")));
			this.pbCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbCancel.FlatStyle")));
			this.pbCancel.Font = ((System.Drawing.Font)(resources.GetObject("pbCancel.Font")));
			this.pbCancel.Image = ((System.Drawing.Image)(resources.GetObject("pbCancel.Image")));
			this.pbCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbCancel.ImageAlign")));
			this.pbCancel.ImageIndex = ((int)(resources.GetObject("pbCancel.ImageIndex")));
			this.pbCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbCancel.ImeMode")));
			this.pbCancel.Location = ((System.Drawing.Point)(resources.GetObject("pbCancel.Location")));
			this.pbCancel.Name = "pbCancel";
			this.pbCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbCancel.RightToLeft")));
			this.pbCancel.Size = ((System.Drawing.Size)(resources.GetObject("pbCancel.Size")));
			this.pbCancel.TabIndex = ((int)(resources.GetObject("pbCancel.TabIndex")));
			this.pbCancel.Text = resources.GetString("pbCancel.Text");
			this.pbCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbCancel.TextAlign")));
			this.pbCancel.Visible = ((bool)(resources.GetObject("pbCancel.Visible")));
			this.pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
			// 
			// pbOK
			// 
			this.pbOK.AccessibleDescription = resources.GetString("pbOK.AccessibleDescription");
			this.pbOK.AccessibleName = resources.GetString("pbOK.AccessibleName");
			this.pbOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbOK.Anchor")));
			this.pbOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbOK.BackgroundImage")));
			this.pbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.pbOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbOK.Dock")));
			this.pbOK.Enabled = ((bool)(resources.GetObject("pbOK.Enabled")));
			this.pbOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbOK.FlatStyle")));
			this.pbOK.Font = ((System.Drawing.Font)(resources.GetObject("pbOK.Font")));
			this.pbOK.Image = ((System.Drawing.Image)(resources.GetObject("pbOK.Image")));
			this.pbOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbOK.ImageAlign")));
			this.pbOK.ImageIndex = ((int)(resources.GetObject("pbOK.ImageIndex")));
			this.pbOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbOK.ImeMode")));
			this.pbOK.Location = ((System.Drawing.Point)(resources.GetObject("pbOK.Location")));
			this.pbOK.Name = "pbOK";
			this.pbOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbOK.RightToLeft")));
			this.pbOK.Size = ((System.Drawing.Size)(resources.GetObject("pbOK.Size")));
			this.pbOK.TabIndex = ((int)(resources.GetObject("pbOK.TabIndex")));
			this.pbOK.Text = resources.GetString("pbOK.Text");
			this.pbOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbOK.TextAlign")));
			this.pbOK.Visible = ((bool)(resources.GetObject("pbOK.Visible")));
			this.pbOK.Click += new System.EventHandler(this.pbOK_Click);
			// 
			// pbTest
			// 
			this.pbTest.AccessibleDescription = resources.GetString("pbTest.AccessibleDescription");
			this.pbTest.AccessibleName = resources.GetString("pbTest.AccessibleName");
			this.pbTest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbTest.Anchor")));
			this.pbTest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbTest.BackgroundImage")));
			this.pbTest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbTest.Dock")));
			this.pbTest.Enabled = ((bool)(resources.GetObject("pbTest.Enabled")));
			this.pbTest.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbTest.FlatStyle")));
			this.pbTest.Font = ((System.Drawing.Font)(resources.GetObject("pbTest.Font")));
			this.pbTest.Image = ((System.Drawing.Image)(resources.GetObject("pbTest.Image")));
			this.pbTest.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbTest.ImageAlign")));
			this.pbTest.ImageIndex = ((int)(resources.GetObject("pbTest.ImageIndex")));
			this.pbTest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbTest.ImeMode")));
			this.pbTest.Location = ((System.Drawing.Point)(resources.GetObject("pbTest.Location")));
			this.pbTest.Name = "pbTest";
			this.pbTest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbTest.RightToLeft")));
			this.pbTest.Size = ((System.Drawing.Size)(resources.GetObject("pbTest.Size")));
			this.pbTest.TabIndex = ((int)(resources.GetObject("pbTest.TabIndex")));
			this.pbTest.Text = resources.GetString("pbTest.Text");
			this.pbTest.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbTest.TextAlign")));
			this.pbTest.Visible = ((bool)(resources.GetObject("pbTest.Visible")));
			this.pbTest.Click += new System.EventHandler(this.pbTest_Click);
			// 
			// lbDSN
			// 
			this.lbDSN.AccessibleDescription = resources.GetString("lbDSN.AccessibleDescription");
			this.lbDSN.AccessibleName = resources.GetString("lbDSN.AccessibleName");
			this.lbDSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDSN.Anchor")));
			this.lbDSN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbDSN.BackgroundImage")));
			this.lbDSN.ColumnWidth = ((int)(resources.GetObject("lbDSN.ColumnWidth")));
			this.lbDSN.DataSource = this.dsDSNInfo.DataSource;
			this.lbDSN.DisplayMember = "DataSourceName";
			this.lbDSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDSN.Dock")));
			this.lbDSN.Enabled = ((bool)(resources.GetObject("lbDSN.Enabled")));
			this.lbDSN.Font = ((System.Drawing.Font)(resources.GetObject("lbDSN.Font")));
			this.lbDSN.HorizontalExtent = ((int)(resources.GetObject("lbDSN.HorizontalExtent")));
			this.lbDSN.HorizontalScrollbar = ((bool)(resources.GetObject("lbDSN.HorizontalScrollbar")));
			this.lbDSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDSN.ImeMode")));
			this.lbDSN.IntegralHeight = ((bool)(resources.GetObject("lbDSN.IntegralHeight")));
			this.lbDSN.ItemHeight = ((int)(resources.GetObject("lbDSN.ItemHeight")));
			this.lbDSN.Location = ((System.Drawing.Point)(resources.GetObject("lbDSN.Location")));
			this.lbDSN.Name = "lbDSN";
			this.lbDSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDSN.RightToLeft")));
			this.lbDSN.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbDSN.ScrollAlwaysVisible")));
			this.lbDSN.Size = ((System.Drawing.Size)(resources.GetObject("lbDSN.Size")));
			this.lbDSN.TabIndex = ((int)(resources.GetObject("lbDSN.TabIndex")));
			this.lbDSN.ValueMember = "DataSourceName";
			this.lbDSN.Visible = ((bool)(resources.GetObject("lbDSN.Visible")));
			this.lbDSN.SelectedIndexChanged += new System.EventHandler(this.lbDSN_SelectedIndexChanged);
			// 
			// tabConnect
			// 
			this.tabConnect.AccessibleDescription = resources.GetString("tabConnect.AccessibleDescription");
			this.tabConnect.AccessibleName = resources.GetString("tabConnect.AccessibleName");
			this.tabConnect.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabConnect.Alignment")));
			this.tabConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabConnect.Anchor")));
			this.tabConnect.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabConnect.Appearance")));
			this.tabConnect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabConnect.BackgroundImage")));
			this.tabConnect.Controls.Add(this.tpConnect);
			this.tabConnect.Controls.Add(this.tabProvider);
			this.tabConnect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabConnect.Dock")));
			this.tabConnect.Enabled = ((bool)(resources.GetObject("tabConnect.Enabled")));
			this.tabConnect.Font = ((System.Drawing.Font)(resources.GetObject("tabConnect.Font")));
			this.tabConnect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabConnect.ImeMode")));
			this.tabConnect.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabConnect.ItemSize")));
			this.tabConnect.Location = ((System.Drawing.Point)(resources.GetObject("tabConnect.Location")));
			this.tabConnect.Name = "tabConnect";
			this.tabConnect.Padding = ((System.Drawing.Point)(resources.GetObject("tabConnect.Padding")));
			this.tabConnect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabConnect.RightToLeft")));
			this.tabConnect.SelectedIndex = 0;
			this.tabConnect.ShowToolTips = ((bool)(resources.GetObject("tabConnect.ShowToolTips")));
			this.tabConnect.Size = ((System.Drawing.Size)(resources.GetObject("tabConnect.Size")));
			this.tabConnect.TabIndex = ((int)(resources.GetObject("tabConnect.TabIndex")));
			this.tabConnect.Text = resources.GetString("tabConnect.Text");
			this.tabConnect.Visible = ((bool)(resources.GetObject("tabConnect.Visible")));
			// 
			// tpConnect
			// 
			this.tpConnect.AccessibleDescription = resources.GetString("tpConnect.AccessibleDescription");
			this.tpConnect.AccessibleName = resources.GetString("tpConnect.AccessibleName");
			this.tpConnect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tpConnect.Anchor")));
			this.tpConnect.AutoScroll = ((bool)(resources.GetObject("tpConnect.AutoScroll")));
			this.tpConnect.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tpConnect.AutoScrollMargin")));
			this.tpConnect.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tpConnect.AutoScrollMinSize")));
			this.tpConnect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tpConnect.BackgroundImage")));
			this.tpConnect.Controls.Add(this.label1);
			this.tpConnect.Controls.Add(this.lbDSN);
			this.tpConnect.Controls.Add(this.pbAdd);
			this.tpConnect.Controls.Add(this.pbRemove);
			this.tpConnect.Controls.Add(this.label2);
			this.tpConnect.Controls.Add(this.dgConnectInfo);
			this.tpConnect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tpConnect.Dock")));
			this.tpConnect.Enabled = ((bool)(resources.GetObject("tpConnect.Enabled")));
			this.tpConnect.Font = ((System.Drawing.Font)(resources.GetObject("tpConnect.Font")));
			this.tpConnect.ImageIndex = ((int)(resources.GetObject("tpConnect.ImageIndex")));
			this.tpConnect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tpConnect.ImeMode")));
			this.tpConnect.Location = ((System.Drawing.Point)(resources.GetObject("tpConnect.Location")));
			this.tpConnect.Name = "tpConnect";
			this.tpConnect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tpConnect.RightToLeft")));
			this.tpConnect.Size = ((System.Drawing.Size)(resources.GetObject("tpConnect.Size")));
			this.tpConnect.TabIndex = ((int)(resources.GetObject("tpConnect.TabIndex")));
			this.tpConnect.Text = resources.GetString("tpConnect.Text");
			this.tpConnect.ToolTipText = resources.GetString("tpConnect.ToolTipText");
			this.tpConnect.Visible = ((bool)(resources.GetObject("tpConnect.Visible")));
			// 
			// tabProvider
			// 
			this.tabProvider.AccessibleDescription = resources.GetString("tabProvider.AccessibleDescription");
			this.tabProvider.AccessibleName = resources.GetString("tabProvider.AccessibleName");
			this.tabProvider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabProvider.Anchor")));
			this.tabProvider.AutoScroll = ((bool)(resources.GetObject("tabProvider.AutoScroll")));
			this.tabProvider.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabProvider.AutoScrollMargin")));
			this.tabProvider.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabProvider.AutoScrollMinSize")));
			this.tabProvider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabProvider.BackgroundImage")));
			this.tabProvider.Controls.Add(this.pbImport);
			this.tabProvider.Controls.Add(this.tbDesc);
			this.tabProvider.Controls.Add(this.tbDSN);
			this.tabProvider.Controls.Add(this.label4);
			this.tabProvider.Controls.Add(this.pbNext);
			this.tabProvider.Controls.Add(this.label3);
			this.tabProvider.Controls.Add(this.lblDSN);
			this.tabProvider.Controls.Add(this.dgProviderDBMS);
			this.tabProvider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabProvider.Dock")));
			this.tabProvider.Enabled = ((bool)(resources.GetObject("tabProvider.Enabled")));
			this.tabProvider.Font = ((System.Drawing.Font)(resources.GetObject("tabProvider.Font")));
			this.tabProvider.ImageIndex = ((int)(resources.GetObject("tabProvider.ImageIndex")));
			this.tabProvider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabProvider.ImeMode")));
			this.tabProvider.Location = ((System.Drawing.Point)(resources.GetObject("tabProvider.Location")));
			this.tabProvider.Name = "tabProvider";
			this.tabProvider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabProvider.RightToLeft")));
			this.tabProvider.Size = ((System.Drawing.Size)(resources.GetObject("tabProvider.Size")));
			this.tabProvider.TabIndex = ((int)(resources.GetObject("tabProvider.TabIndex")));
			this.tabProvider.Text = resources.GetString("tabProvider.Text");
			this.tabProvider.ToolTipText = resources.GetString("tabProvider.ToolTipText");
			this.tabProvider.Visible = ((bool)(resources.GetObject("tabProvider.Visible")));
			// 
			// pbImport
			// 
			this.pbImport.AccessibleDescription = resources.GetString("pbImport.AccessibleDescription");
			this.pbImport.AccessibleName = resources.GetString("pbImport.AccessibleName");
			this.pbImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbImport.Anchor")));
			this.pbImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbImport.BackgroundImage")));
			this.pbImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbImport.Dock")));
			this.pbImport.Enabled = ((bool)(resources.GetObject("pbImport.Enabled")));
			this.pbImport.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbImport.FlatStyle")));
			this.pbImport.Font = ((System.Drawing.Font)(resources.GetObject("pbImport.Font")));
			this.pbImport.Image = ((System.Drawing.Image)(resources.GetObject("pbImport.Image")));
			this.pbImport.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbImport.ImageAlign")));
			this.pbImport.ImageIndex = ((int)(resources.GetObject("pbImport.ImageIndex")));
			this.pbImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbImport.ImeMode")));
			this.pbImport.Location = ((System.Drawing.Point)(resources.GetObject("pbImport.Location")));
			this.pbImport.Name = "pbImport";
			this.pbImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbImport.RightToLeft")));
			this.pbImport.Size = ((System.Drawing.Size)(resources.GetObject("pbImport.Size")));
			this.pbImport.TabIndex = ((int)(resources.GetObject("pbImport.TabIndex")));
			this.pbImport.Text = resources.GetString("pbImport.Text");
			this.pbImport.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbImport.TextAlign")));
			this.pbImport.Visible = ((bool)(resources.GetObject("pbImport.Visible")));
			this.pbImport.Click += new System.EventHandler(this.pbImport_Click);
			// 
			// tbDesc
			// 
			this.tbDesc.AccessibleDescription = resources.GetString("tbDesc.AccessibleDescription");
			this.tbDesc.AccessibleName = resources.GetString("tbDesc.AccessibleName");
			this.tbDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbDesc.Anchor")));
			this.tbDesc.AutoSize = ((bool)(resources.GetObject("tbDesc.AutoSize")));
			this.tbDesc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbDesc.BackgroundImage")));
			this.tbDesc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbDesc.Dock")));
			this.tbDesc.Enabled = ((bool)(resources.GetObject("tbDesc.Enabled")));
			this.tbDesc.Font = ((System.Drawing.Font)(resources.GetObject("tbDesc.Font")));
			this.tbDesc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbDesc.ImeMode")));
			this.tbDesc.Location = ((System.Drawing.Point)(resources.GetObject("tbDesc.Location")));
			this.tbDesc.MaxLength = ((int)(resources.GetObject("tbDesc.MaxLength")));
			this.tbDesc.Multiline = ((bool)(resources.GetObject("tbDesc.Multiline")));
			this.tbDesc.Name = "tbDesc";
			this.tbDesc.PasswordChar = ((char)(resources.GetObject("tbDesc.PasswordChar")));
			this.tbDesc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbDesc.RightToLeft")));
			this.tbDesc.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbDesc.ScrollBars")));
			this.tbDesc.Size = ((System.Drawing.Size)(resources.GetObject("tbDesc.Size")));
			this.tbDesc.TabIndex = ((int)(resources.GetObject("tbDesc.TabIndex")));
			this.tbDesc.Text = resources.GetString("tbDesc.Text");
			this.tbDesc.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbDesc.TextAlign")));
			this.tbDesc.Visible = ((bool)(resources.GetObject("tbDesc.Visible")));
			this.tbDesc.WordWrap = ((bool)(resources.GetObject("tbDesc.WordWrap")));
			// 
			// tbDSN
			// 
			this.tbDSN.AccessibleDescription = resources.GetString("tbDSN.AccessibleDescription");
			this.tbDSN.AccessibleName = resources.GetString("tbDSN.AccessibleName");
			this.tbDSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbDSN.Anchor")));
			this.tbDSN.AutoSize = ((bool)(resources.GetObject("tbDSN.AutoSize")));
			this.tbDSN.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbDSN.BackgroundImage")));
			this.tbDSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbDSN.Dock")));
			this.tbDSN.Enabled = ((bool)(resources.GetObject("tbDSN.Enabled")));
			this.tbDSN.Font = ((System.Drawing.Font)(resources.GetObject("tbDSN.Font")));
			this.tbDSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbDSN.ImeMode")));
			this.tbDSN.Location = ((System.Drawing.Point)(resources.GetObject("tbDSN.Location")));
			this.tbDSN.MaxLength = ((int)(resources.GetObject("tbDSN.MaxLength")));
			this.tbDSN.Multiline = ((bool)(resources.GetObject("tbDSN.Multiline")));
			this.tbDSN.Name = "tbDSN";
			this.tbDSN.PasswordChar = ((char)(resources.GetObject("tbDSN.PasswordChar")));
			this.tbDSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbDSN.RightToLeft")));
			this.tbDSN.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbDSN.ScrollBars")));
			this.tbDSN.Size = ((System.Drawing.Size)(resources.GetObject("tbDSN.Size")));
			this.tbDSN.TabIndex = ((int)(resources.GetObject("tbDSN.TabIndex")));
			this.tbDSN.Text = resources.GetString("tbDSN.Text");
			this.tbDSN.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbDSN.TextAlign")));
			this.tbDSN.Visible = ((bool)(resources.GetObject("tbDSN.Visible")));
			this.tbDSN.WordWrap = ((bool)(resources.GetObject("tbDSN.WordWrap")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// pbNext
			// 
			this.pbNext.AccessibleDescription = resources.GetString("pbNext.AccessibleDescription");
			this.pbNext.AccessibleName = resources.GetString("pbNext.AccessibleName");
			this.pbNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbNext.Anchor")));
			this.pbNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbNext.BackgroundImage")));
			this.pbNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbNext.Dock")));
			this.pbNext.Enabled = ((bool)(resources.GetObject("pbNext.Enabled")));
			this.pbNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbNext.FlatStyle")));
			this.pbNext.Font = ((System.Drawing.Font)(resources.GetObject("pbNext.Font")));
			this.pbNext.Image = ((System.Drawing.Image)(resources.GetObject("pbNext.Image")));
			this.pbNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbNext.ImageAlign")));
			this.pbNext.ImageIndex = ((int)(resources.GetObject("pbNext.ImageIndex")));
			this.pbNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbNext.ImeMode")));
			this.pbNext.Location = ((System.Drawing.Point)(resources.GetObject("pbNext.Location")));
			this.pbNext.Name = "pbNext";
			this.pbNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbNext.RightToLeft")));
			this.pbNext.Size = ((System.Drawing.Size)(resources.GetObject("pbNext.Size")));
			this.pbNext.TabIndex = ((int)(resources.GetObject("pbNext.TabIndex")));
			this.pbNext.Text = resources.GetString("pbNext.Text");
			this.pbNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbNext.TextAlign")));
			this.pbNext.Visible = ((bool)(resources.GetObject("pbNext.Visible")));
			this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// lblDSN
			// 
			this.lblDSN.AccessibleDescription = resources.GetString("lblDSN.AccessibleDescription");
			this.lblDSN.AccessibleName = resources.GetString("lblDSN.AccessibleName");
			this.lblDSN.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDSN.Anchor")));
			this.lblDSN.AutoSize = ((bool)(resources.GetObject("lblDSN.AutoSize")));
			this.lblDSN.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDSN.Dock")));
			this.lblDSN.Enabled = ((bool)(resources.GetObject("lblDSN.Enabled")));
			this.lblDSN.Font = ((System.Drawing.Font)(resources.GetObject("lblDSN.Font")));
			this.lblDSN.Image = ((System.Drawing.Image)(resources.GetObject("lblDSN.Image")));
			this.lblDSN.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDSN.ImageAlign")));
			this.lblDSN.ImageIndex = ((int)(resources.GetObject("lblDSN.ImageIndex")));
			this.lblDSN.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDSN.ImeMode")));
			this.lblDSN.Location = ((System.Drawing.Point)(resources.GetObject("lblDSN.Location")));
			this.lblDSN.Name = "lblDSN";
			this.lblDSN.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDSN.RightToLeft")));
			this.lblDSN.Size = ((System.Drawing.Size)(resources.GetObject("lblDSN.Size")));
			this.lblDSN.TabIndex = ((int)(resources.GetObject("lblDSN.TabIndex")));
			this.lblDSN.Text = resources.GetString("lblDSN.Text");
			this.lblDSN.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDSN.TextAlign")));
			this.lblDSN.Visible = ((bool)(resources.GetObject("lblDSN.Visible")));
			// 
			// dgProviderDBMS
			// 
			this.dgProviderDBMS.AccessibleDescription = resources.GetString("dgProviderDBMS.AccessibleDescription");
			this.dgProviderDBMS.AccessibleName = resources.GetString("dgProviderDBMS.AccessibleName");
			this.dgProviderDBMS.AllowNavigation = false;
			this.dgProviderDBMS.AllowSorting = false;
			this.dgProviderDBMS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dgProviderDBMS.Anchor")));
			this.dgProviderDBMS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dgProviderDBMS.BackgroundImage")));
			this.dgProviderDBMS.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dgProviderDBMS.CaptionFont")));
			this.dgProviderDBMS.CaptionText = resources.GetString("dgProviderDBMS.CaptionText");
			this.dgProviderDBMS.CaptionVisible = false;
			this.dgProviderDBMS.DataMember = "ProviderDBMS";
			this.dgProviderDBMS.DataSource = this.dsDSNInfo;
			this.dgProviderDBMS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dgProviderDBMS.Dock")));
			this.dgProviderDBMS.Enabled = ((bool)(resources.GetObject("dgProviderDBMS.Enabled")));
			this.dgProviderDBMS.Font = ((System.Drawing.Font)(resources.GetObject("dgProviderDBMS.Font")));
			this.dgProviderDBMS.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgProviderDBMS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dgProviderDBMS.ImeMode")));
			this.dgProviderDBMS.Location = ((System.Drawing.Point)(resources.GetObject("dgProviderDBMS.Location")));
			this.dgProviderDBMS.Name = "dgProviderDBMS";
			this.dgProviderDBMS.PreferredColumnWidth = 200;
			this.dgProviderDBMS.ReadOnly = true;
			this.dgProviderDBMS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dgProviderDBMS.RightToLeft")));
			this.dgProviderDBMS.Size = ((System.Drawing.Size)(resources.GetObject("dgProviderDBMS.Size")));
			this.dgProviderDBMS.TabIndex = ((int)(resources.GetObject("dgProviderDBMS.TabIndex")));
			this.dgProviderDBMS.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.dataGridTableStyle2});
			this.dgProviderDBMS.Visible = ((bool)(resources.GetObject("dgProviderDBMS.Visible")));
			// 
			// dataGridTableStyle2
			// 
			this.dataGridTableStyle2.AllowSorting = false;
			this.dataGridTableStyle2.DataGrid = this.dgProviderDBMS;
			this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.ch3,
			this.ch4});
			this.dataGridTableStyle2.HeaderFont = ((System.Drawing.Font)(resources.GetObject("dataGridTableStyle2.HeaderFont")));
			this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle2.MappingName = "ProviderDBMS";
			this.dataGridTableStyle2.PreferredColumnWidth = ((int)(resources.GetObject("dataGridTableStyle2.PreferredColumnWidth")));
			this.dataGridTableStyle2.PreferredRowHeight = ((int)(resources.GetObject("dataGridTableStyle2.PreferredRowHeight")));
			this.dataGridTableStyle2.ReadOnly = true;
			this.dataGridTableStyle2.RowHeaderWidth = ((int)(resources.GetObject("dataGridTableStyle2.RowHeaderWidth")));
			// 
			// ch3
			// 
			this.ch3.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ch3.Alignment")));
			this.ch3.Format = "";
			this.ch3.FormatInfo = null;
			this.ch3.HeaderText = resources.GetString("ch3.HeaderText");
			this.ch3.MappingName = resources.GetString("ch3.MappingName");
			this.ch3.NullText = resources.GetString("ch3.NullText");
			this.ch3.ReadOnly = true;
			this.ch3.Width = ((int)(resources.GetObject("ch3.Width")));
			// 
			// ch4
			// 
			this.ch4.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ch4.Alignment")));
			this.ch4.Format = "";
			this.ch4.FormatInfo = null;
			this.ch4.HeaderText = resources.GetString("ch4.HeaderText");
			this.ch4.MappingName = resources.GetString("ch4.MappingName");
			this.ch4.NullText = resources.GetString("ch4.NullText");
			this.ch4.ReadOnly = true;
			this.ch4.Width = ((int)(resources.GetObject("ch4.Width")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// tbID
			// 
			this.tbID.AccessibleDescription = resources.GetString("tbID.AccessibleDescription");
			this.tbID.AccessibleName = resources.GetString("tbID.AccessibleName");
			this.tbID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbID.Anchor")));
			this.tbID.AutoSize = ((bool)(resources.GetObject("tbID.AutoSize")));
			this.tbID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbID.BackgroundImage")));
			this.tbID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbID.Dock")));
			this.tbID.Enabled = ((bool)(resources.GetObject("tbID.Enabled")));
			this.tbID.Font = ((System.Drawing.Font)(resources.GetObject("tbID.Font")));
			this.tbID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbID.ImeMode")));
			this.tbID.Location = ((System.Drawing.Point)(resources.GetObject("tbID.Location")));
			this.tbID.MaxLength = ((int)(resources.GetObject("tbID.MaxLength")));
			this.tbID.Multiline = ((bool)(resources.GetObject("tbID.Multiline")));
			this.tbID.Name = "tbID";
			this.tbID.PasswordChar = ((char)(resources.GetObject("tbID.PasswordChar")));
			this.tbID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbID.RightToLeft")));
			this.tbID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbID.ScrollBars")));
			this.tbID.Size = ((System.Drawing.Size)(resources.GetObject("tbID.Size")));
			this.tbID.TabIndex = ((int)(resources.GetObject("tbID.TabIndex")));
			this.tbID.Text = resources.GetString("tbID.Text");
			this.tbID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbID.TextAlign")));
			this.tbID.Visible = ((bool)(resources.GetObject("tbID.Visible")));
			this.tbID.WordWrap = ((bool)(resources.GetObject("tbID.WordWrap")));
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// tbPassword
			// 
			this.tbPassword.AccessibleDescription = resources.GetString("tbPassword.AccessibleDescription");
			this.tbPassword.AccessibleName = resources.GetString("tbPassword.AccessibleName");
			this.tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbPassword.Anchor")));
			this.tbPassword.AutoSize = ((bool)(resources.GetObject("tbPassword.AutoSize")));
			this.tbPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbPassword.BackgroundImage")));
			this.tbPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbPassword.Dock")));
			this.tbPassword.Enabled = ((bool)(resources.GetObject("tbPassword.Enabled")));
			this.tbPassword.Font = ((System.Drawing.Font)(resources.GetObject("tbPassword.Font")));
			this.tbPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbPassword.ImeMode")));
			this.tbPassword.Location = ((System.Drawing.Point)(resources.GetObject("tbPassword.Location")));
			this.tbPassword.MaxLength = ((int)(resources.GetObject("tbPassword.MaxLength")));
			this.tbPassword.Multiline = ((bool)(resources.GetObject("tbPassword.Multiline")));
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = ((char)(resources.GetObject("tbPassword.PasswordChar")));
			this.tbPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbPassword.RightToLeft")));
			this.tbPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbPassword.ScrollBars")));
			this.tbPassword.Size = ((System.Drawing.Size)(resources.GetObject("tbPassword.Size")));
			this.tbPassword.TabIndex = ((int)(resources.GetObject("tbPassword.TabIndex")));
			this.tbPassword.Text = resources.GetString("tbPassword.Text");
			this.tbPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbPassword.TextAlign")));
			this.tbPassword.Visible = ((bool)(resources.GetObject("tbPassword.Visible")));
			this.tbPassword.WordWrap = ((bool)(resources.GetObject("tbPassword.WordWrap")));
			// 
			// lbMesg
			// 
			this.lbMesg.AccessibleDescription = resources.GetString("lbMesg.AccessibleDescription");
			this.lbMesg.AccessibleName = resources.GetString("lbMesg.AccessibleName");
			this.lbMesg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMesg.Anchor")));
			this.lbMesg.AutoSize = ((bool)(resources.GetObject("lbMesg.AutoSize")));
			this.lbMesg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMesg.Dock")));
			this.lbMesg.Enabled = ((bool)(resources.GetObject("lbMesg.Enabled")));
			this.lbMesg.Font = ((System.Drawing.Font)(resources.GetObject("lbMesg.Font")));
			this.lbMesg.Image = ((System.Drawing.Image)(resources.GetObject("lbMesg.Image")));
			this.lbMesg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMesg.ImageAlign")));
			this.lbMesg.ImageIndex = ((int)(resources.GetObject("lbMesg.ImageIndex")));
			this.lbMesg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMesg.ImeMode")));
			this.lbMesg.Location = ((System.Drawing.Point)(resources.GetObject("lbMesg.Location")));
			this.lbMesg.Name = "lbMesg";
			this.lbMesg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMesg.RightToLeft")));
			this.lbMesg.Size = ((System.Drawing.Size)(resources.GetObject("lbMesg.Size")));
			this.lbMesg.TabIndex = ((int)(resources.GetObject("lbMesg.TabIndex")));
			this.lbMesg.Text = resources.GetString("lbMesg.Text");
			this.lbMesg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMesg.TextAlign")));
			this.lbMesg.Visible = ((bool)(resources.GetObject("lbMesg.Visible")));
			// 
			// pbSave
			// 
			this.pbSave.AccessibleDescription = resources.GetString("pbSave.AccessibleDescription");
			this.pbSave.AccessibleName = resources.GetString("pbSave.AccessibleName");
			this.pbSave.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbSave.Anchor")));
			this.pbSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbSave.BackgroundImage")));
			this.pbSave.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbSave.Dock")));
			this.pbSave.Enabled = ((bool)(resources.GetObject("pbSave.Enabled")));
			this.pbSave.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("pbSave.FlatStyle")));
			this.pbSave.Font = ((System.Drawing.Font)(resources.GetObject("pbSave.Font")));
			this.pbSave.Image = ((System.Drawing.Image)(resources.GetObject("pbSave.Image")));
			this.pbSave.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbSave.ImageAlign")));
			this.pbSave.ImageIndex = ((int)(resources.GetObject("pbSave.ImageIndex")));
			this.pbSave.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbSave.ImeMode")));
			this.pbSave.Location = ((System.Drawing.Point)(resources.GetObject("pbSave.Location")));
			this.pbSave.Name = "pbSave";
			this.pbSave.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbSave.RightToLeft")));
			this.pbSave.Size = ((System.Drawing.Size)(resources.GetObject("pbSave.Size")));
			this.pbSave.TabIndex = ((int)(resources.GetObject("pbSave.TabIndex")));
			this.pbSave.Text = resources.GetString("pbSave.Text");
			this.pbSave.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pbSave.TextAlign")));
			this.pbSave.Visible = ((bool)(resources.GetObject("pbSave.Visible")));
			this.pbSave.Click += new System.EventHandler(this.pbSave_Click);
			// 
			// frmConnectionsEditor
			// 
			this.AcceptButton = this.pbOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.pbCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pbSave);
			this.Controls.Add(this.lbMesg);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.tbID);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.tabConnect);
			this.Controls.Add(this.pbTest);
			this.Controls.Add(this.pbOK);
			this.Controls.Add(this.pbCancel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmConnectionsEditor";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmConnectionsEditor_Load);
			this.Closed += new System.EventHandler(this.frmConnectionsEditor_Closed);
			((System.ComponentModel.ISupportInitialize)(this.dgConnectInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDSNInfo)).EndInit();
			this.tabConnect.ResumeLayout(false);
			this.tpConnect.ResumeLayout(false);
			this.tabProvider.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgProviderDBMS)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Returns false, with Add and Remove disabled, when the catalog fails to load and the
        /// template cannot be located, copied or loaded. With BatchFlag true a new DSNDataSet
        /// replaces the one the controls were bound to in InitializeComponent, so later loads and
        /// writes use the new instance.
        /// </summary>
        public bool InitDSNs(bool BatchFlag) {
            if (BatchFlag == true) {
                dsDSNInfo = new DSNDataSet();
            };
            // Get the common application data directory.
            path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Append our own folder otherwise, our files could be put in the wrong place.

            path = System.IO.Path.Combine(path, "QuabeVex") + System.IO.Path.DirectorySeparatorChar;
            fs = path + "MfDSNInfo.xml";

            FoundXML = false;

            // OpenXML swallows any read error, so a missing file and an unparsable one both land
            // in the else branch.
            FoundXML = OpenXML(fs);

            // MfDSNInfo.xml is broke so copy over a new one from packages

            if (FoundXML == true) {
                // The backup is refreshed on every successful load; Cancel and an unchanged close
                // copy it back.
                System.IO.Directory.CreateDirectory(path);
                // File.Delete does not throw when the backup is absent, so the first run needs no
                // existence check.
                System.IO.File.Delete(fs + ".bak");
                System.IO.File.Copy(fs, fs + ".bak", true); // Overwrite bak file
                DoRestore = true;
            } else {
                // OpenSubKey returns null if the key is missing. GetValue then throws, and the
                // catch disables adding and removing.
                RegistryKey OurKey = Registry.LocalMachine.OpenSubKey("Software\\QuabeVex\\NetExpress\\4.5\\Setup");

                try {
                    // GetValue returns the " " default when RootDir is missing, so the template
                    // path is then built under a directory named by a single space.
                    string rootDir = (string)OurKey.GetValue("RootDir", " ");
                    OurKey.Close();
                    sourceFile = System.IO.Path.Combine(System.IO.Path.Combine(rootDir, "Packages"), "MfDSNTemp.xml");
                } catch (Exception) {
                    pbAdd.Enabled = false;
                    pbRemove.Enabled = false;
                    return false;
                }

                // put directories in place
                System.IO.Directory.CreateDirectory(path);
                ErrorMsg eMsg = new ErrorMsg();
                try {
                    // Copy without overwrite throws if the catalog file exists but failed to
                    // parse. The catch below reports that and disables editing.
                    System.IO.File.Copy(sourceFile, fs);
                    FoundXML = OpenXML(fs);
                    if (FoundXML == true) {
                        System.IO.Directory.CreateDirectory(path);
                        System.IO.File.Delete(fs + ".bak");
                        System.IO.File.Copy(fs, fs + ".bak");   // Copy to .bak to test for changes to Catalogs
                        DoRestore = true; // Restore from backup when closed
                    } else {
                        // Failed to Open MfDSNInfo.xml
                        MessageBox.Show (eMsg.GetMessage("Err0010"),eMsg.GetMessage("Lit0033"));
                        pbAdd.Enabled = false;
                        pbRemove.Enabled = false;
                        return false;
                    }
                } catch (Exception ex) {
                    MessageBox.Show (ex.ToString(), eMsg.GetMessage("Lit0033"));
                    pbAdd.Enabled = false;
                    pbRemove.Enabled = false;
                    return false;
                }
            }
            // Mark existing DataSource rows as Unchanged
            dsDSNInfo.AcceptChanges();
            return true;
        }

        private void frmConnectionsEditor_Load(object sender, System.EventArgs e) {
            // The return value is ignored; FoundXML tells whether a catalog was loaded, and Test
            // keeps its designer state otherwise.
            InitDSNs(false);
            if (FoundXML == true) {
                // A new catalog (the template) has no source to select or bind (Mono throws on both).
                if (lbDSN.Items.Count > 0) {
                lbDSN.SelectedIndex = 0;
                dgConnectInfo.SetDataBinding(dsDSNInfo, "DataSource.DataSourceDSConnectionStringItem");
                }
                pbTest.Enabled = true;
            }
        }

        private void lbDSN_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The pending edit must be checked before the grid is rebound to another source;
            // afterwards the row indexes would refer to the new source's items.
            if (oldRow != -1) {
                CheckCell();
            }
            // Clearing oldRow makes the next grid cell change capture a fresh baseline in the
            // newly bound item list.
            oldRow = -1;
            // Moving the DataSource currency position makes the relation path below show only the
            // selected source's items.
            BindingContext[dsDSNInfo, "DataSource"].Position = lbDSN.SelectedIndex;
            dgConnectInfo.SetDataBinding(dsDSNInfo, "DataSource.DataSourceDSConnectionStringItem");
        }

        private void dgConnectInfo_CurrentCellChanged(object sender, System.EventArgs e) {
            // Row numbers here are positions within the selected source's items as the grid shows
            // them.
            currentRow = dgConnectInfo.CurrentCell.RowNumber;
            int currentColumn = dgConnectInfo.CurrentCell.ColumnNumber;
            // An oldRow of -1 means no baseline is held. Take the current row's value-column text
            // as the baseline and clear currentRow, so the next cell change triggers a comparison.
            if (oldRow == -1) {
                oldRow = currentRow;
                // Column index 1 is the second grid column, the editable one; the first is
                // read-only in dataGridTableStyle1.
                oldVal = dgConnectInfo[currentRow, 1].ToString();
                currentRow = -1;
            } else {
                // With a baseline held, CheckCell compares the baseline row's current text with
                // oldVal now that the user has moved on.
                CheckCell();
            }
        }

        private void pbOK_Click(object sender, System.EventArgs e) {
            // Saves or rolls back before the dialog closes with OK; the Closed handler then calls
            // WriteXMLFile again.
            WriteXMLFile();
        }

        private void pbRemove_Click(object sender, System.EventArgs e) {
            int currIndex = lbDSN.SelectedIndex;
            // Removes the DataSource row at the list's selected index; CatalogUpdated makes
            // closing ask whether to keep the removal.
            this.BindingContext[dsDSNInfo, "DataSource"].RemoveAt(currIndex);
            CatalogUpdated = true;
            pbSave.Enabled = true;
        }

        private void pbCancel_Click(object sender, System.EventArgs e) {
            if (DoRestore == true) {
                // Runs before the Closed handler, which calls WriteXMLFile again.
                System.IO.File.Copy(fs + ".bak", fs, true);
                // Clearing DoRestore stops WriteXMLFile from copying the backup a second time on
                // close.
                DoRestore = false;
            }
        }

        private void frmConnectionsEditor_Closed(object sender, System.EventArgs e) {
            WriteXMLFile();
        }

        public void WriteXMLFile() {
            if (CatalogUpdated) {
                bool rejectChgs = false;
                ErrorMsg eMsg = new ErrorMsg();
                // Yes writes the current data; No first calls RejectChanges, undoing everything
                // since the load or the last save.
                DialogResult result = MessageBox.Show (eMsg.GetMessage("Msg0013"), eMsg.GetMessage("Lit0034"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes) {
                    SaveXML(rejectChgs);
                } else {
                    // Declining still writes the file, after rolling back to the loaded state.
                    rejectChgs = true;
                    SaveXML(rejectChgs);
                }
            } else {
                // With no changes, the backup taken at load is copied back over the catalog.
                if (DoRestore == true) {
                    System.IO.File.Copy(fs + ".bak", fs, true);
                    DoRestore = false;
                }
            }
        }

        private void pbAdd_Click(object sender, System.EventArgs e) {
            // Index 1 is tabProvider, the second page added to tabConnect.
            tabConnect.SelectedIndex = 1; // switch to provider tab
            // Test is turned back on only once a new source has been added.
            pbTest.Enabled = false;
            // Setting Text to null leaves the box empty, so pbNext_Click returns until a name is
            // typed.
            tbDSN.Text = null;
            tbDesc.Text = null;
        }

        private void pbNext_Click(object sender, System.EventArgs e) {
            if (tbDSN.Text == "") {
                return;
            }
            newDSN = tbDSN.Text;
            // A space stands in for a blank description.
            newDesc = " "; // Wasn't allowing blank to be placed in db
            if (tbDesc.Text != "") {
                newDesc = tbDesc.Text;
            }
            // CurrentRowIndex is used directly as a ProviderDBMS table index; sorting is off in
            // the grid and its table style, so rows appear in table order.
            String classnm = dsDSNInfo.ProviderDBMS[dgProviderDBMS.CurrentRowIndex].ConnectionClass;
            String typedb = dsDSNInfo.ProviderDBMS[dgProviderDBMS.CurrentRowIndex].DatabaseCode;
            ErrorMsg eMsg = new ErrorMsg();
            bool OK = AddDSN(classnm, typedb, newDSN, newDesc);
            if (OK == true) {
                // Looked up by name after AddDSN so that the copied items can point to the new
                // parent row.
                DSNDataSet.DataSourceRow newDSNRow = dsDSNInfo.DataSource.FindByDataSourceName(newDSN);
                tabConnect.SelectedIndex = 0; // switch back to connections tab
                pbTest.Enabled = true;
                CatalogUpdated = true;
                pbSave.Enabled = true;
                // Scans the template table ConnectionStringItem; the copies go into the separate
                // DSConnectionStringItem table.
                foreach (DSNDataSet.ConnectionStringItemRow csi in dsDSNInfo.ConnectionStringItem) {
                    if (csi.ConnectionClass == classnm) {
                        // Template items for the chosen connection class are copied when their
                        // DatabaseCode matches the chosen DBMS or is "COMMON". The DataSource row
                        // was added first so the items can reference it.
                        if (csi.DatabaseCode == typedb || csi.DatabaseCode == "COMMON") {
                            String itmNm = csi.ItemName;
                            String val = " ";
                            try {
                                // A DBNull LegalValues throws from the typed accessor and is
                                // stored as null. A list that sorts after a single space is
                                // reduced to its default via PickDefaultValue; " " or an empty
                                // list stays as read.
                                val = csi.LegalValues;
                                // For example "Yes;No" sorts after " " and becomes "Yes" through
                                // PickDefaultValue.
                                int txtStatus = val.CompareTo(" ");
                                if (txtStatus > 0) {
                                    val = PickDefaultValue(itmNm, val);
                                }
                            } catch (Exception) {
                                val = null;
                            }
                            dsDSNInfo.DSConnectionStringItem.AddDSConnectionStringItemRow(newDSNRow, itmNm, val);
                        }
                    }
                }
                // The new source is selected by its whole name.
                int index = lbDSN.FindStringExact(newDSN, -1);
                // When the index changes, lbDSN_SelectedIndexChanged runs and rebinds the grid to
                // the new source's items.
                lbDSN.SelectedIndex = index;
            } else {
                // AddDataSourceRow failed, so no item rows were copied; the kept exception text is
                // shown.
                MessageBox.Show(addErrMsg, eMsg.GetMessage("Lit0035"));
            }
        }

        /// <summary>
        /// The fs parameter hides the field of the same name, so any path can be read. IgnoreSchema
        /// reads only data that fits the tables DSNDataSet already defines; any exception, a
        /// missing file included, gives false.
        /// </summary>
        public bool OpenXML(string fs) {
            try {
                dsDSNInfo.ReadXml(fs, System.Data.XmlReadMode.IgnoreSchema);
            } catch (Exception) {
                return false;
            }
            return true;
        }

        private void pbTest_Click(object sender, System.EventArgs e) {
            // The list's text is the selected item's DataSourceName, its DisplayMember.
            String dsn = lbDSN.Text.ToString();
            int nRet = CblConnectClass.TestConnect(dsn, tbID, tbPassword, lbMesg);
            String errmsg = " ";
            // A negative result from TestConnect is treated as failure; its code and the lbMesg
            // text are shown.
            if (nRet < 0) {
                ErrorMsg eMsg = new ErrorMsg();
                errmsg = eMsg.GetMessage("Err0009");
                MessageBox.Show(errmsg + nRet.ToString() + " " + lbMesg.Text, eMsg.GetMessage("Lit0035"));

            } else {
                ErrorMsg eMsg = new ErrorMsg();
                MessageBox.Show(eMsg.GetMessage("Msg0012"), eMsg.GetMessage("Lit0035"));
            }
        }

        /// <summary>
        /// Returns the second-to-last ';'-separated entry of Value; ItemName is not consulted.
        /// "A;B;C" gives "B". "A;B;" also gives "B", because the trailing empty entry counts as
        /// last. A single entry "A" gives " ".
        /// </summary>
        public String PickDefaultValue(String ItemName, String Value) {
            String s = " ";
            char[] del = { ';' };
            String[] list = Value.Split(del);
            String prev = " ";
            // s trails prev by one entry, so after the loop it holds the entry before the last.
            foreach (String next in list) {
                s = prev;
                prev = next;
            }
            return s;
        }

        public bool AddDSN(String classnm, String typedb, String newdsn, String newdesc) {
            // Typed FindBy lookups return null when no row has the given key.
            DSNDataSet.ProviderRow newProvRow = dsDSNInfo.Provider.FindByConnectionClass(classnm);
            DSNDataSet.DBMSRow newDBMSRow = dsDSNInfo.DBMS.FindByDatabaseCode(typedb);
            newDSN = newdsn;
            newDesc = newdesc;
            try {
                // A duplicate DataSourceName violates the table's key and throws; its message is
                // kept in addErrMsg for the caller.
                dsDSNInfo.DataSource.AddDataSourceRow(newDSN, newProvRow, newDBMSRow, newDesc);
                return true;
            } catch (Exception ex) {
                addErrMsg = ex.Message;
                return false;
            }
        }

        public bool SaveXML(bool rejectChgs) {
            if (rejectChgs == true) {
                // Rolls back to the last AcceptChanges, made at the end of InitDSNs or after the
                // previous successful write.
                dsDSNInfo.RejectChanges();
            }
            try {
                // The file is written with its schema, but OpenXML reads with IgnoreSchema, so the
                // DSNDataSet schema governs on load.
                dsDSNInfo.WriteXml(fs, System.Data.XmlWriteMode.WriteSchema);
                // What was written is accepted, so a later RejectChanges goes back to it.
                dsDSNInfo.AcceptChanges();
                // Clearing both flags makes the later call from the Closed handler after OK do
                // nothing. A failed write leaves them set, so closing asks again.
                CatalogUpdated = false;
                DoRestore = false;
                return true;
            } catch (Exception ex) {
                ErrorMsg eMsg = new ErrorMsg();
                MessageBox.Show(ex.Message, eMsg.GetMessage("Lit0034"));
                return false;
            }
        }

        /// <summary>
        /// Only text before the first NUL character is parsed. Each ';'-separated piece becomes one
        /// item row, split on '=' into name and value. A piece with no '=' gets value " ", and an
        /// empty piece, such as one after a trailing ';', is skipped. If a row fails to add, the
        /// method returns false and rows already added stay.
        /// </summary>
        public bool AddItems(String newdsn, String ConnectInfo) {
            newDSN = newdsn;
            // The DataSource row must already exist; pbImport_Click calls AddDSN first.
            DSNDataSet.DataSourceRow newDSNRow = dsDSNInfo.DataSource.FindByDataSourceName(newDSN);
            char[] del = { '\0' };
            // Split returns the whole string as element 0 when it holds no NUL.
            String[] piecesAll = ConnectInfo.Split(del);
            String strPieces = piecesAll[0];
            char[] del2 = { ';' };
            char[] del3 = { '=' };
            String itmName = " ";
            String itmValue = " ";
            // "Provider=X;Data Source=db;" gives "Provider=X", "Data Source=db" and "", and the
            // last adds no row. Names and values are not trimmed, so a space after a ';' stays in
            // the name.
            String[] pieces = strPieces.Split(del2);
            foreach (String piece in pieces) {
                String[] pieces2 = piece.Split(del3);
                // strCnt counts the '='-separated parts seen so far in this piece and is reused
                // below for the name length.
                int strCnt = 0;
                itmName = "";
                itmValue = " ";
                foreach (String piece2 in pieces2) {
                    // 0-"ExtendStatus" 1-"Ole Db;Provider" 2->"TestDB.udl"
                    if (strCnt == 0) {
                        itmName = piece2;
                        strCnt++;
                    } else {
                        ++strCnt;
                        // A value containing one '=' is rejoined, so "Extended Properties=a=b"
                        // yields name "Extended Properties" and value "a=b". Text after a second
                        // '=' in the value is dropped.
                        if (strCnt > 2) {
                            itmValue = pieces2[1] + "=" + pieces2[2];
                        } else {
                            itmValue = piece2;
                        }
                        // A value of exactly two double-quote characters is stored as a single
                        // space.
                        switch (itmValue) {
                            case lit_Garbage: itmValue = " "; break;
                        };
                    }
                }
                strCnt = itmName.Length;
                if (strCnt > 0) {
                    try {
                        dsDSNInfo.DSConnectionStringItem.AddDSConnectionStringItemRow(newDSNRow, itmName, itmValue);
                    } catch (Exception ) {
                        return false;
                    }
                }
            }
            return true;
        }

        private void pbSave_Click(object sender, System.EventArgs e) {
            bool rejectChgs = false;
            if (SaveXML(rejectChgs)) {
                // Save stays enabled after a failed write so that it can be retried.
                pbSave.Enabled = false;
            }
        }

        /// <summary>
        /// Compares the value column of the captured row (oldRow) with the text captured when that
        /// row was entered. Any difference marks the catalog changed and keeps the old baseline. If
        /// the row can no longer be read, the baseline is reset to " ". Nothing happens while
        /// oldRow equals currentRow.
        /// </summary>
        public void CheckCell() {
            // oldRow equal to currentRow means the user is still on the baseline row, so nothing
            // is compared.
            if (oldRow != currentRow) {
                String newVal = " ";
                try {
                    int colNum = 1;
                    newVal = dgConnectInfo[oldRow, colNum].ToString();
                } catch (Exception) {
                    oldVal = " ";
                    return;
                }
                if (newVal != oldVal) {
                    CatalogUpdated = true;
                    pbSave.Enabled = true;
                    return;
                } else {
                    // Example: the baseline row 2 holds "x"; moving to row 3 with row 2 still "x"
                    // makes row 3 the baseline with its own text, and currentRow returns to -1.
                    oldRow = currentRow;
                    if (currentRow == -1) {
                        oldVal = " ";
                    } else {
                        oldVal = dgConnectInfo[currentRow, 1].ToString();
                    }
                }
                currentRow = -1;
            }
        }

        private void pbImport_Click(object sender, System.EventArgs e) {
            newDSN = tbDSN.Text;
            // "???" is written into the box as a prompt and is also treated as no name.
            if (newDSN == "" || newDSN == "???") {
                tbDSN.Text = "???";
                tbDSN.Focus();
                return;
            }
            newDesc = " ";
            if (tbDesc.Text != "") {
                newDesc = tbDesc.Text;
            }
            // Same table-index lookup as pbNext_Click; here the class name decides whether
            // importing is allowed.
            String classnm = dsDSNInfo.ProviderDBMS[dgProviderDBMS.CurrentRowIndex].ConnectionClass;
            String typedb = dsDSNInfo.ProviderDBMS[dgProviderDBMS.CurrentRowIndex].DatabaseCode;
            switch (classnm) {
                // Only the OLE DB connection class is accepted, since the Data Link dialog yields
                // an OLE DB connection string.
                case "System.Data.OleDb.OleDbConnection": break;
                default: ErrorMsg eMsg = new ErrorMsg();
                         MessageBox.Show(eMsg.GetMessage("Err0011"), eMsg.GetMessage("Lit0035"));
                         return;
            }
            DataLinks dl = new DataLinksClass();
            ADODB.Connection conn = new ADODB.Connection();
            object oConn = conn;
            // PromptEdit edits the connection object passed by reference, and its ConnectionString
            // is read afterwards.
            dl.PromptEdit(ref oConn); //display Data Link Properties dialog box
            try {
                // An empty connection string after the dialog, as when it is cancelled, ends the
                // import before any DataSource row is created.
                if (conn.ConnectionString.ToString() == "") {
                    return;
                }
            } catch (Exception ) {
                return;
            }
            bool OK = AddDSN(classnm, typedb, newDSN, newDesc);
            if (OK == true) {
                tabConnect.SelectedIndex = 0; // switch back to connections tab
                pbTest.Enabled = true;
                CatalogUpdated = true;
                // These are set before parsing, so even a partly parsed import counts as a change
                // to save or roll back.
                pbSave.Enabled = true;
                // If item parsing fails, the DataSource row and any items already added remain,
                // and the list selection is not moved.
                bool success = AddItems(newDSN, conn.ConnectionString);
                if (success == true) {
                    int index = lbDSN.FindStringExact(newDSN, -1);
                    lbDSN.SelectedIndex = index;
                }
            }
        }
    }
    }
