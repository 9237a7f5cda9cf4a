/*
 * Implements a tabbed options page for the host's options dialog. OnAfterCreated loads each
 * setting from a key under HKEY_LOCAL_MACHINE, using a per-setting default when a value is
 * missing, and copies it into the int and string fields and then into the controls. OnOK reads the
 * controls back into the same fields and writes them to that key and to a per-user key. The fields
 * are the state shared by these two calls, so OnOK relies on OnAfterCreated having run first,
 * notably for MaxRows when the rows text does not parse. Check boxes map to 1 or 0, combo boxes to
 * their selected index, and the structure name to one of two fixed patterns or free text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using EnvDTE;
using cbllistdsn;

namespace OpenESQLAssistant
{
	/// <summary>
	/// The ProgId and Guid identify this class to COM under fixed values.
	/// </summary>
	[System.Runtime.InteropServices.ProgId("OpenESQLAssistant.SqlOptions")]
	[System.Runtime.InteropServices.GuidAttribute("69E83171-A1AF-4f7b-AAB2-8B906459ADCA")]
	public class SqlOptions : System.Windows.Forms.UserControl, EnvDTE.IDTToolsOptionsPage
	{
		private System.Windows.Forms.TabControl tcOptions;
		private System.Windows.Forms.TabPage Query;
		private System.Windows.Forms.TabPage Dclgen;
		private System.Windows.Forms.TabPage Logon;
		private System.Windows.Forms.TabPage Restrict;
		private System.Windows.Forms.CheckBox cbQualifyTbls;
		private System.Windows.Forms.CheckBox cbQuoteTbls;
		private System.Windows.Forms.CheckBox cbUseSqlstate;
		private System.Windows.Forms.CheckBox cbGenInterface;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbMaxRows;
		private System.Windows.Forms.CheckBox cbUse49;
		private System.Windows.Forms.CheckBox cbUseSqlType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbHVName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbIndVars;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox tbUserName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbTblName;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox tbOwner;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox tbQualifier;
		private System.Windows.Forms.Label label6;

		// Registry Entries
		private int HvIX;
		private int IvIX;
		private int MaxRows;
		private int QualifyTbls;
		private int EncloseNames;
		private int GenInterface;
		private int UseSqlstate;
		private int UseSqltype;
		private int Use49;
		private int StartDocked;
		private int PromptExit;
		private int TypeGen;
		private int AutoCatalog;
		private int tempIx;			// Locates "group name" from the drop down list
		private int GenCase;
		private int ListTblSeq;
		/// <summary>
		/// Holds the structure name pattern, either one of the two fixed patterns matched to
		/// cbStructName items 0 and 1, or text the user typed.
		/// </summary>
		private string GroupName;

		private System.Windows.Forms.CheckBox cbPrompt;
		private System.Windows.Forms.RadioButton rbEXECSQL;
		private System.Windows.Forms.RadioButton rbEXECADO;
		private System.Windows.Forms.CheckBox cbAutoCatalog;
		private System.Windows.Forms.TabPage General;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cbStructName;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cbGenCode;
		private System.Windows.Forms.CheckBox cbListTbl;
		private System.Windows.Forms.CheckBox cbStartDocked;

		/// <summary>
		/// GWL_EXSTYLE selects the extended style for GetWindowLong and SetWindowLong, and
		/// WS_EX_CONTROLPARENT is the flag OnAfterCreated clears.
		/// </summary>
		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_CONTROLPARENT = 0x10000;

		/// <summary>
		/// OptionsKeyPath is read and written under HKEY_LOCAL_MACHINE, while AssistantKeyPath is
		/// only written, under HKEY_CURRENT_USER.
		/// </summary>
		private const string OptionsKeyPath = "Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options";
		private const string AssistantKeyPath = "Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant";

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SetWindowLong(IntPtr window, int index, int value) ;

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int GetWindowLong(IntPtr window, int index) ;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SqlOptions()
		{
			// Required for Windows Form Designer support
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

		#region Component Designer generated code
		/// <summary>
		/// Layout, texts and the combo item lists all come from the resource file, so cbGenCode,
		/// cbHVName and cbIndVars each get three items and cbStructName gets two.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SqlOptions));
			this.tcOptions = new System.Windows.Forms.TabControl();
			this.General = new System.Windows.Forms.TabPage();
			this.cbGenCode = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cbStartDocked = new System.Windows.Forms.CheckBox();
			this.cbPrompt = new System.Windows.Forms.CheckBox();
			this.cbAutoCatalog = new System.Windows.Forms.CheckBox();
			this.Query = new System.Windows.Forms.TabPage();
			this.rbEXECADO = new System.Windows.Forms.RadioButton();
			this.rbEXECSQL = new System.Windows.Forms.RadioButton();
			this.tbMaxRows = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbGenInterface = new System.Windows.Forms.CheckBox();
			this.cbUseSqlstate = new System.Windows.Forms.CheckBox();
			this.cbQuoteTbls = new System.Windows.Forms.CheckBox();
			this.cbQualifyTbls = new System.Windows.Forms.CheckBox();
			this.Dclgen = new System.Windows.Forms.TabPage();
			this.cbStructName = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbIndVars = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbHVName = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbUseSqlType = new System.Windows.Forms.CheckBox();
			this.cbUse49 = new System.Windows.Forms.CheckBox();
			this.Restrict = new System.Windows.Forms.TabPage();
			this.tbTblName = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tbOwner = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tbQualifier = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.Logon = new System.Windows.Forms.TabPage();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbUserName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cbListTbl = new System.Windows.Forms.CheckBox();
			this.tcOptions.SuspendLayout();
			this.General.SuspendLayout();
			this.Query.SuspendLayout();
			this.Dclgen.SuspendLayout();
			this.Restrict.SuspendLayout();
			this.Logon.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcOptions
			// 
			this.tcOptions.AccessibleDescription = resources.GetString("tcOptions.AccessibleDescription");
			this.tcOptions.AccessibleName = resources.GetString("tcOptions.AccessibleName");
			this.tcOptions.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tcOptions.Alignment")));
			this.tcOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tcOptions.Anchor")));
			this.tcOptions.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tcOptions.Appearance")));
			this.tcOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tcOptions.BackgroundImage")));
			this.tcOptions.Controls.Add(this.General);
			this.tcOptions.Controls.Add(this.Query);
			this.tcOptions.Controls.Add(this.Dclgen);
			this.tcOptions.Controls.Add(this.Restrict);
			this.tcOptions.Controls.Add(this.Logon);
			this.tcOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tcOptions.Dock")));
			this.tcOptions.Enabled = ((bool)(resources.GetObject("tcOptions.Enabled")));
			this.tcOptions.Font = ((System.Drawing.Font)(resources.GetObject("tcOptions.Font")));
			this.tcOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tcOptions.ImeMode")));
			this.tcOptions.ItemSize = ((System.Drawing.Size)(resources.GetObject("tcOptions.ItemSize")));
			this.tcOptions.Location = ((System.Drawing.Point)(resources.GetObject("tcOptions.Location")));
			this.tcOptions.Name = "tcOptions";
			this.tcOptions.Padding = ((System.Drawing.Point)(resources.GetObject("tcOptions.Padding")));
			this.tcOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tcOptions.RightToLeft")));
			this.tcOptions.SelectedIndex = 0;
			this.tcOptions.ShowToolTips = ((bool)(resources.GetObject("tcOptions.ShowToolTips")));
			this.tcOptions.Size = ((System.Drawing.Size)(resources.GetObject("tcOptions.Size")));
			this.tcOptions.TabIndex = ((int)(resources.GetObject("tcOptions.TabIndex")));
			this.tcOptions.Text = resources.GetString("tcOptions.Text");
			this.tcOptions.Visible = ((bool)(resources.GetObject("tcOptions.Visible")));
			// 
			// General
			// 
			this.General.AccessibleDescription = resources.GetString("General.AccessibleDescription");
			this.General.AccessibleName = resources.GetString("General.AccessibleName");
			this.General.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("General.Anchor")));
			this.General.AutoScroll = ((bool)(resources.GetObject("General.AutoScroll")));
			this.General.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("General.AutoScrollMargin")));
			this.General.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("General.AutoScrollMinSize")));
			this.General.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("General.BackgroundImage")));
			this.General.Controls.Add(this.cbListTbl);
			this.General.Controls.Add(this.cbGenCode);
			this.General.Controls.Add(this.label10);
			this.General.Controls.Add(this.cbStartDocked);
			this.General.Controls.Add(this.cbPrompt);
			this.General.Controls.Add(this.cbAutoCatalog);
			this.General.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("General.Dock")));
			this.General.Enabled = ((bool)(resources.GetObject("General.Enabled")));
			this.General.Font = ((System.Drawing.Font)(resources.GetObject("General.Font")));
			this.General.ImageIndex = ((int)(resources.GetObject("General.ImageIndex")));
			this.General.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("General.ImeMode")));
			this.General.Location = ((System.Drawing.Point)(resources.GetObject("General.Location")));
			this.General.Name = "General";
			this.General.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("General.RightToLeft")));
			this.General.Size = ((System.Drawing.Size)(resources.GetObject("General.Size")));
			this.General.TabIndex = ((int)(resources.GetObject("General.TabIndex")));
			this.General.Text = resources.GetString("General.Text");
			this.General.ToolTipText = resources.GetString("General.ToolTipText");
			this.General.Visible = ((bool)(resources.GetObject("General.Visible")));
			// 
			// cbGenCode
			// 
			this.cbGenCode.AccessibleDescription = resources.GetString("cbGenCode.AccessibleDescription");
			this.cbGenCode.AccessibleName = resources.GetString("cbGenCode.AccessibleName");
			this.cbGenCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbGenCode.Anchor")));
			this.cbGenCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbGenCode.BackgroundImage")));
			this.cbGenCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbGenCode.Dock")));
			this.cbGenCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGenCode.Enabled = ((bool)(resources.GetObject("cbGenCode.Enabled")));
			this.cbGenCode.Font = ((System.Drawing.Font)(resources.GetObject("cbGenCode.Font")));
			this.cbGenCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbGenCode.ImeMode")));
			this.cbGenCode.IntegralHeight = ((bool)(resources.GetObject("cbGenCode.IntegralHeight")));
			this.cbGenCode.ItemHeight = ((int)(resources.GetObject("cbGenCode.ItemHeight")));
			this.cbGenCode.Items.AddRange(new object[] {
															resources.GetString("cbGenCode.Items"),
															resources.GetString("cbGenCode.Items1"),
															resources.GetString("cbGenCode.Items2")});
			this.cbGenCode.Location = ((System.Drawing.Point)(resources.GetObject("cbGenCode.Location")));
			this.cbGenCode.MaxDropDownItems = ((int)(resources.GetObject("cbGenCode.MaxDropDownItems")));
			this.cbGenCode.MaxLength = ((int)(resources.GetObject("cbGenCode.MaxLength")));
			this.cbGenCode.Name = "cbGenCode";
			this.cbGenCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbGenCode.RightToLeft")));
			this.cbGenCode.Size = ((System.Drawing.Size)(resources.GetObject("cbGenCode.Size")));
			this.cbGenCode.TabIndex = ((int)(resources.GetObject("cbGenCode.TabIndex")));
			this.cbGenCode.Text = resources.GetString("cbGenCode.Text");
			this.cbGenCode.Visible = ((bool)(resources.GetObject("cbGenCode.Visible")));
			// 
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
			this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
			this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
			this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
			this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
			this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
			this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
			this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
			this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
			this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
			this.label10.Name = "label10";
			this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
			this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
			this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
			this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
			// 
			// cbStartDocked
			// 
			this.cbStartDocked.AccessibleDescription = resources.GetString("cbStartDocked.AccessibleDescription");
			this.cbStartDocked.AccessibleName = resources.GetString("cbStartDocked.AccessibleName");
			this.cbStartDocked.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbStartDocked.Anchor")));
			this.cbStartDocked.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbStartDocked.Appearance")));
			this.cbStartDocked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbStartDocked.BackgroundImage")));
			this.cbStartDocked.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbStartDocked.CheckAlign")));
			this.cbStartDocked.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbStartDocked.Dock")));
			this.cbStartDocked.Enabled = ((bool)(resources.GetObject("cbStartDocked.Enabled")));
			this.cbStartDocked.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbStartDocked.FlatStyle")));
			this.cbStartDocked.Font = ((System.Drawing.Font)(resources.GetObject("cbStartDocked.Font")));
			this.cbStartDocked.Image = ((System.Drawing.Image)(resources.GetObject("cbStartDocked.Image")));
			this.cbStartDocked.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbStartDocked.ImageAlign")));
			this.cbStartDocked.ImageIndex = ((int)(resources.GetObject("cbStartDocked.ImageIndex")));
			this.cbStartDocked.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbStartDocked.ImeMode")));
			this.cbStartDocked.Location = ((System.Drawing.Point)(resources.GetObject("cbStartDocked.Location")));
			this.cbStartDocked.Name = "cbStartDocked";
			this.cbStartDocked.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbStartDocked.RightToLeft")));
			this.cbStartDocked.Size = ((System.Drawing.Size)(resources.GetObject("cbStartDocked.Size")));
			this.cbStartDocked.TabIndex = ((int)(resources.GetObject("cbStartDocked.TabIndex")));
			this.cbStartDocked.Text = resources.GetString("cbStartDocked.Text");
			this.cbStartDocked.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbStartDocked.TextAlign")));
			this.cbStartDocked.Visible = ((bool)(resources.GetObject("cbStartDocked.Visible")));
			// 
			// cbPrompt
			// 
			this.cbPrompt.AccessibleDescription = resources.GetString("cbPrompt.AccessibleDescription");
			this.cbPrompt.AccessibleName = resources.GetString("cbPrompt.AccessibleName");
			this.cbPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbPrompt.Anchor")));
			this.cbPrompt.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbPrompt.Appearance")));
			this.cbPrompt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbPrompt.BackgroundImage")));
			this.cbPrompt.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbPrompt.CheckAlign")));
			this.cbPrompt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbPrompt.Dock")));
			this.cbPrompt.Enabled = ((bool)(resources.GetObject("cbPrompt.Enabled")));
			this.cbPrompt.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbPrompt.FlatStyle")));
			this.cbPrompt.Font = ((System.Drawing.Font)(resources.GetObject("cbPrompt.Font")));
			this.cbPrompt.Image = ((System.Drawing.Image)(resources.GetObject("cbPrompt.Image")));
			this.cbPrompt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbPrompt.ImageAlign")));
			this.cbPrompt.ImageIndex = ((int)(resources.GetObject("cbPrompt.ImageIndex")));
			this.cbPrompt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbPrompt.ImeMode")));
			this.cbPrompt.Location = ((System.Drawing.Point)(resources.GetObject("cbPrompt.Location")));
			this.cbPrompt.Name = "cbPrompt";
			this.cbPrompt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbPrompt.RightToLeft")));
			this.cbPrompt.Size = ((System.Drawing.Size)(resources.GetObject("cbPrompt.Size")));
			this.cbPrompt.TabIndex = ((int)(resources.GetObject("cbPrompt.TabIndex")));
			this.cbPrompt.Text = resources.GetString("cbPrompt.Text");
			this.cbPrompt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbPrompt.TextAlign")));
			this.cbPrompt.Visible = ((bool)(resources.GetObject("cbPrompt.Visible")));
			// 
			// cbAutoCatalog
			// 
			this.cbAutoCatalog.AccessibleDescription = resources.GetString("cbAutoCatalog.AccessibleDescription");
			this.cbAutoCatalog.AccessibleName = resources.GetString("cbAutoCatalog.AccessibleName");
			this.cbAutoCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbAutoCatalog.Anchor")));
			this.cbAutoCatalog.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbAutoCatalog.Appearance")));
			this.cbAutoCatalog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbAutoCatalog.BackgroundImage")));
			this.cbAutoCatalog.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAutoCatalog.CheckAlign")));
			this.cbAutoCatalog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbAutoCatalog.Dock")));
			this.cbAutoCatalog.Enabled = ((bool)(resources.GetObject("cbAutoCatalog.Enabled")));
			this.cbAutoCatalog.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbAutoCatalog.FlatStyle")));
			this.cbAutoCatalog.Font = ((System.Drawing.Font)(resources.GetObject("cbAutoCatalog.Font")));
			this.cbAutoCatalog.Image = ((System.Drawing.Image)(resources.GetObject("cbAutoCatalog.Image")));
			this.cbAutoCatalog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAutoCatalog.ImageAlign")));
			this.cbAutoCatalog.ImageIndex = ((int)(resources.GetObject("cbAutoCatalog.ImageIndex")));
			this.cbAutoCatalog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbAutoCatalog.ImeMode")));
			this.cbAutoCatalog.Location = ((System.Drawing.Point)(resources.GetObject("cbAutoCatalog.Location")));
			this.cbAutoCatalog.Name = "cbAutoCatalog";
			this.cbAutoCatalog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbAutoCatalog.RightToLeft")));
			this.cbAutoCatalog.Size = ((System.Drawing.Size)(resources.GetObject("cbAutoCatalog.Size")));
			this.cbAutoCatalog.TabIndex = ((int)(resources.GetObject("cbAutoCatalog.TabIndex")));
			this.cbAutoCatalog.Text = resources.GetString("cbAutoCatalog.Text");
			this.cbAutoCatalog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAutoCatalog.TextAlign")));
			this.cbAutoCatalog.Visible = ((bool)(resources.GetObject("cbAutoCatalog.Visible")));
			// 
			// Query
			// 
			this.Query.AccessibleDescription = resources.GetString("Query.AccessibleDescription");
			this.Query.AccessibleName = resources.GetString("Query.AccessibleName");
			this.Query.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Query.Anchor")));
			this.Query.AutoScroll = ((bool)(resources.GetObject("Query.AutoScroll")));
			this.Query.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Query.AutoScrollMargin")));
			this.Query.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Query.AutoScrollMinSize")));
			this.Query.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Query.BackgroundImage")));
			this.Query.Controls.Add(this.rbEXECADO);
			this.Query.Controls.Add(this.rbEXECSQL);
			this.Query.Controls.Add(this.tbMaxRows);
			this.Query.Controls.Add(this.label1);
			this.Query.Controls.Add(this.cbGenInterface);
			this.Query.Controls.Add(this.cbUseSqlstate);
			this.Query.Controls.Add(this.cbQuoteTbls);
			this.Query.Controls.Add(this.cbQualifyTbls);
			this.Query.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Query.Dock")));
			this.Query.Enabled = ((bool)(resources.GetObject("Query.Enabled")));
			this.Query.Font = ((System.Drawing.Font)(resources.GetObject("Query.Font")));
			this.Query.ImageIndex = ((int)(resources.GetObject("Query.ImageIndex")));
			this.Query.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Query.ImeMode")));
			this.Query.Location = ((System.Drawing.Point)(resources.GetObject("Query.Location")));
			this.Query.Name = "Query";
			this.Query.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Query.RightToLeft")));
			this.Query.Size = ((System.Drawing.Size)(resources.GetObject("Query.Size")));
			this.Query.TabIndex = ((int)(resources.GetObject("Query.TabIndex")));
			this.Query.Text = resources.GetString("Query.Text");
			this.Query.ToolTipText = resources.GetString("Query.ToolTipText");
			this.Query.Visible = ((bool)(resources.GetObject("Query.Visible")));
			// 
			// rbEXECADO
			// 
			this.rbEXECADO.AccessibleDescription = resources.GetString("rbEXECADO.AccessibleDescription");
			this.rbEXECADO.AccessibleName = resources.GetString("rbEXECADO.AccessibleName");
			this.rbEXECADO.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbEXECADO.Anchor")));
			this.rbEXECADO.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbEXECADO.Appearance")));
			this.rbEXECADO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbEXECADO.BackgroundImage")));
			this.rbEXECADO.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECADO.CheckAlign")));
			this.rbEXECADO.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbEXECADO.Dock")));
			this.rbEXECADO.Enabled = ((bool)(resources.GetObject("rbEXECADO.Enabled")));
			this.rbEXECADO.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbEXECADO.FlatStyle")));
			this.rbEXECADO.Font = ((System.Drawing.Font)(resources.GetObject("rbEXECADO.Font")));
			this.rbEXECADO.Image = ((System.Drawing.Image)(resources.GetObject("rbEXECADO.Image")));
			this.rbEXECADO.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECADO.ImageAlign")));
			this.rbEXECADO.ImageIndex = ((int)(resources.GetObject("rbEXECADO.ImageIndex")));
			this.rbEXECADO.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbEXECADO.ImeMode")));
			this.rbEXECADO.Location = ((System.Drawing.Point)(resources.GetObject("rbEXECADO.Location")));
			this.rbEXECADO.Name = "rbEXECADO";
			this.rbEXECADO.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbEXECADO.RightToLeft")));
			this.rbEXECADO.Size = ((System.Drawing.Size)(resources.GetObject("rbEXECADO.Size")));
			this.rbEXECADO.TabIndex = ((int)(resources.GetObject("rbEXECADO.TabIndex")));
			this.rbEXECADO.Text = resources.GetString("rbEXECADO.Text");
			this.rbEXECADO.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECADO.TextAlign")));
			this.rbEXECADO.Visible = ((bool)(resources.GetObject("rbEXECADO.Visible")));
			// 
			// rbEXECSQL
			// 
			this.rbEXECSQL.AccessibleDescription = resources.GetString("rbEXECSQL.AccessibleDescription");
			this.rbEXECSQL.AccessibleName = resources.GetString("rbEXECSQL.AccessibleName");
			this.rbEXECSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbEXECSQL.Anchor")));
			this.rbEXECSQL.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbEXECSQL.Appearance")));
			this.rbEXECSQL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbEXECSQL.BackgroundImage")));
			this.rbEXECSQL.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECSQL.CheckAlign")));
			this.rbEXECSQL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbEXECSQL.Dock")));
			this.rbEXECSQL.Enabled = ((bool)(resources.GetObject("rbEXECSQL.Enabled")));
			this.rbEXECSQL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbEXECSQL.FlatStyle")));
			this.rbEXECSQL.Font = ((System.Drawing.Font)(resources.GetObject("rbEXECSQL.Font")));
			this.rbEXECSQL.Image = ((System.Drawing.Image)(resources.GetObject("rbEXECSQL.Image")));
			this.rbEXECSQL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECSQL.ImageAlign")));
			this.rbEXECSQL.ImageIndex = ((int)(resources.GetObject("rbEXECSQL.ImageIndex")));
			this.rbEXECSQL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbEXECSQL.ImeMode")));
			this.rbEXECSQL.Location = ((System.Drawing.Point)(resources.GetObject("rbEXECSQL.Location")));
			this.rbEXECSQL.Name = "rbEXECSQL";
			this.rbEXECSQL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbEXECSQL.RightToLeft")));
			this.rbEXECSQL.Size = ((System.Drawing.Size)(resources.GetObject("rbEXECSQL.Size")));
			this.rbEXECSQL.TabIndex = ((int)(resources.GetObject("rbEXECSQL.TabIndex")));
			this.rbEXECSQL.Text = resources.GetString("rbEXECSQL.Text");
			this.rbEXECSQL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbEXECSQL.TextAlign")));
			this.rbEXECSQL.Visible = ((bool)(resources.GetObject("rbEXECSQL.Visible")));
			// 
			// tbMaxRows
			// 
			this.tbMaxRows.AccessibleDescription = resources.GetString("tbMaxRows.AccessibleDescription");
			this.tbMaxRows.AccessibleName = resources.GetString("tbMaxRows.AccessibleName");
			this.tbMaxRows.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbMaxRows.Anchor")));
			this.tbMaxRows.AutoSize = ((bool)(resources.GetObject("tbMaxRows.AutoSize")));
			this.tbMaxRows.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbMaxRows.BackgroundImage")));
			this.tbMaxRows.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbMaxRows.Dock")));
			this.tbMaxRows.Enabled = ((bool)(resources.GetObject("tbMaxRows.Enabled")));
			this.tbMaxRows.Font = ((System.Drawing.Font)(resources.GetObject("tbMaxRows.Font")));
			this.tbMaxRows.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbMaxRows.ImeMode")));
			this.tbMaxRows.Location = ((System.Drawing.Point)(resources.GetObject("tbMaxRows.Location")));
			this.tbMaxRows.MaxLength = ((int)(resources.GetObject("tbMaxRows.MaxLength")));
			this.tbMaxRows.Multiline = ((bool)(resources.GetObject("tbMaxRows.Multiline")));
			this.tbMaxRows.Name = "tbMaxRows";
			this.tbMaxRows.PasswordChar = ((char)(resources.GetObject("tbMaxRows.PasswordChar")));
			this.tbMaxRows.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbMaxRows.RightToLeft")));
			this.tbMaxRows.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbMaxRows.ScrollBars")));
			this.tbMaxRows.Size = ((System.Drawing.Size)(resources.GetObject("tbMaxRows.Size")));
			this.tbMaxRows.TabIndex = ((int)(resources.GetObject("tbMaxRows.TabIndex")));
			this.tbMaxRows.Text = resources.GetString("tbMaxRows.Text");
			this.tbMaxRows.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbMaxRows.TextAlign")));
			this.tbMaxRows.Visible = ((bool)(resources.GetObject("tbMaxRows.Visible")));
			this.tbMaxRows.WordWrap = ((bool)(resources.GetObject("tbMaxRows.WordWrap")));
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
			// cbGenInterface
			// 
			this.cbGenInterface.AccessibleDescription = resources.GetString("cbGenInterface.AccessibleDescription");
			this.cbGenInterface.AccessibleName = resources.GetString("cbGenInterface.AccessibleName");
			this.cbGenInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbGenInterface.Anchor")));
			this.cbGenInterface.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbGenInterface.Appearance")));
			this.cbGenInterface.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbGenInterface.BackgroundImage")));
			this.cbGenInterface.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbGenInterface.CheckAlign")));
			this.cbGenInterface.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbGenInterface.Dock")));
			this.cbGenInterface.Enabled = ((bool)(resources.GetObject("cbGenInterface.Enabled")));
			this.cbGenInterface.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbGenInterface.FlatStyle")));
			this.cbGenInterface.Font = ((System.Drawing.Font)(resources.GetObject("cbGenInterface.Font")));
			this.cbGenInterface.Image = ((System.Drawing.Image)(resources.GetObject("cbGenInterface.Image")));
			this.cbGenInterface.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbGenInterface.ImageAlign")));
			this.cbGenInterface.ImageIndex = ((int)(resources.GetObject("cbGenInterface.ImageIndex")));
			this.cbGenInterface.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbGenInterface.ImeMode")));
			this.cbGenInterface.Location = ((System.Drawing.Point)(resources.GetObject("cbGenInterface.Location")));
			this.cbGenInterface.Name = "cbGenInterface";
			this.cbGenInterface.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbGenInterface.RightToLeft")));
			this.cbGenInterface.Size = ((System.Drawing.Size)(resources.GetObject("cbGenInterface.Size")));
			this.cbGenInterface.TabIndex = ((int)(resources.GetObject("cbGenInterface.TabIndex")));
			this.cbGenInterface.Text = resources.GetString("cbGenInterface.Text");
			this.cbGenInterface.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbGenInterface.TextAlign")));
			this.cbGenInterface.Visible = ((bool)(resources.GetObject("cbGenInterface.Visible")));
			// 
			// cbUseSqlstate
			// 
			this.cbUseSqlstate.AccessibleDescription = resources.GetString("cbUseSqlstate.AccessibleDescription");
			this.cbUseSqlstate.AccessibleName = resources.GetString("cbUseSqlstate.AccessibleName");
			this.cbUseSqlstate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUseSqlstate.Anchor")));
			this.cbUseSqlstate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbUseSqlstate.Appearance")));
			this.cbUseSqlstate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUseSqlstate.BackgroundImage")));
			this.cbUseSqlstate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlstate.CheckAlign")));
			this.cbUseSqlstate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUseSqlstate.Dock")));
			this.cbUseSqlstate.Enabled = ((bool)(resources.GetObject("cbUseSqlstate.Enabled")));
			this.cbUseSqlstate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbUseSqlstate.FlatStyle")));
			this.cbUseSqlstate.Font = ((System.Drawing.Font)(resources.GetObject("cbUseSqlstate.Font")));
			this.cbUseSqlstate.Image = ((System.Drawing.Image)(resources.GetObject("cbUseSqlstate.Image")));
			this.cbUseSqlstate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlstate.ImageAlign")));
			this.cbUseSqlstate.ImageIndex = ((int)(resources.GetObject("cbUseSqlstate.ImageIndex")));
			this.cbUseSqlstate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUseSqlstate.ImeMode")));
			this.cbUseSqlstate.Location = ((System.Drawing.Point)(resources.GetObject("cbUseSqlstate.Location")));
			this.cbUseSqlstate.Name = "cbUseSqlstate";
			this.cbUseSqlstate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUseSqlstate.RightToLeft")));
			this.cbUseSqlstate.Size = ((System.Drawing.Size)(resources.GetObject("cbUseSqlstate.Size")));
			this.cbUseSqlstate.TabIndex = ((int)(resources.GetObject("cbUseSqlstate.TabIndex")));
			this.cbUseSqlstate.Text = resources.GetString("cbUseSqlstate.Text");
			this.cbUseSqlstate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlstate.TextAlign")));
			this.cbUseSqlstate.Visible = ((bool)(resources.GetObject("cbUseSqlstate.Visible")));
			// 
			// cbQuoteTbls
			// 
			this.cbQuoteTbls.AccessibleDescription = resources.GetString("cbQuoteTbls.AccessibleDescription");
			this.cbQuoteTbls.AccessibleName = resources.GetString("cbQuoteTbls.AccessibleName");
			this.cbQuoteTbls.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbQuoteTbls.Anchor")));
			this.cbQuoteTbls.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbQuoteTbls.Appearance")));
			this.cbQuoteTbls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbQuoteTbls.BackgroundImage")));
			this.cbQuoteTbls.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQuoteTbls.CheckAlign")));
			this.cbQuoteTbls.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbQuoteTbls.Dock")));
			this.cbQuoteTbls.Enabled = ((bool)(resources.GetObject("cbQuoteTbls.Enabled")));
			this.cbQuoteTbls.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbQuoteTbls.FlatStyle")));
			this.cbQuoteTbls.Font = ((System.Drawing.Font)(resources.GetObject("cbQuoteTbls.Font")));
			this.cbQuoteTbls.Image = ((System.Drawing.Image)(resources.GetObject("cbQuoteTbls.Image")));
			this.cbQuoteTbls.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQuoteTbls.ImageAlign")));
			this.cbQuoteTbls.ImageIndex = ((int)(resources.GetObject("cbQuoteTbls.ImageIndex")));
			this.cbQuoteTbls.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbQuoteTbls.ImeMode")));
			this.cbQuoteTbls.Location = ((System.Drawing.Point)(resources.GetObject("cbQuoteTbls.Location")));
			this.cbQuoteTbls.Name = "cbQuoteTbls";
			this.cbQuoteTbls.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbQuoteTbls.RightToLeft")));
			this.cbQuoteTbls.Size = ((System.Drawing.Size)(resources.GetObject("cbQuoteTbls.Size")));
			this.cbQuoteTbls.TabIndex = ((int)(resources.GetObject("cbQuoteTbls.TabIndex")));
			this.cbQuoteTbls.Text = resources.GetString("cbQuoteTbls.Text");
			this.cbQuoteTbls.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQuoteTbls.TextAlign")));
			this.cbQuoteTbls.Visible = ((bool)(resources.GetObject("cbQuoteTbls.Visible")));
			// 
			// cbQualifyTbls
			// 
			this.cbQualifyTbls.AccessibleDescription = resources.GetString("cbQualifyTbls.AccessibleDescription");
			this.cbQualifyTbls.AccessibleName = resources.GetString("cbQualifyTbls.AccessibleName");
			this.cbQualifyTbls.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbQualifyTbls.Anchor")));
			this.cbQualifyTbls.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbQualifyTbls.Appearance")));
			this.cbQualifyTbls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbQualifyTbls.BackgroundImage")));
			this.cbQualifyTbls.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQualifyTbls.CheckAlign")));
			this.cbQualifyTbls.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbQualifyTbls.Dock")));
			this.cbQualifyTbls.Enabled = ((bool)(resources.GetObject("cbQualifyTbls.Enabled")));
			this.cbQualifyTbls.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbQualifyTbls.FlatStyle")));
			this.cbQualifyTbls.Font = ((System.Drawing.Font)(resources.GetObject("cbQualifyTbls.Font")));
			this.cbQualifyTbls.Image = ((System.Drawing.Image)(resources.GetObject("cbQualifyTbls.Image")));
			this.cbQualifyTbls.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQualifyTbls.ImageAlign")));
			this.cbQualifyTbls.ImageIndex = ((int)(resources.GetObject("cbQualifyTbls.ImageIndex")));
			this.cbQualifyTbls.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbQualifyTbls.ImeMode")));
			this.cbQualifyTbls.Location = ((System.Drawing.Point)(resources.GetObject("cbQualifyTbls.Location")));
			this.cbQualifyTbls.Name = "cbQualifyTbls";
			this.cbQualifyTbls.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbQualifyTbls.RightToLeft")));
			this.cbQualifyTbls.Size = ((System.Drawing.Size)(resources.GetObject("cbQualifyTbls.Size")));
			this.cbQualifyTbls.TabIndex = ((int)(resources.GetObject("cbQualifyTbls.TabIndex")));
			this.cbQualifyTbls.Text = resources.GetString("cbQualifyTbls.Text");
			this.cbQualifyTbls.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbQualifyTbls.TextAlign")));
			this.cbQualifyTbls.Visible = ((bool)(resources.GetObject("cbQualifyTbls.Visible")));
			// 
			// Dclgen
			// 
			this.Dclgen.AccessibleDescription = resources.GetString("Dclgen.AccessibleDescription");
			this.Dclgen.AccessibleName = resources.GetString("Dclgen.AccessibleName");
			this.Dclgen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Dclgen.Anchor")));
			this.Dclgen.AutoScroll = ((bool)(resources.GetObject("Dclgen.AutoScroll")));
			this.Dclgen.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Dclgen.AutoScrollMargin")));
			this.Dclgen.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Dclgen.AutoScrollMinSize")));
			this.Dclgen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Dclgen.BackgroundImage")));
			this.Dclgen.Controls.Add(this.cbStructName);
			this.Dclgen.Controls.Add(this.label9);
			this.Dclgen.Controls.Add(this.cbIndVars);
			this.Dclgen.Controls.Add(this.label3);
			this.Dclgen.Controls.Add(this.cbHVName);
			this.Dclgen.Controls.Add(this.label2);
			this.Dclgen.Controls.Add(this.cbUseSqlType);
			this.Dclgen.Controls.Add(this.cbUse49);
			this.Dclgen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Dclgen.Dock")));
			this.Dclgen.Enabled = ((bool)(resources.GetObject("Dclgen.Enabled")));
			this.Dclgen.Font = ((System.Drawing.Font)(resources.GetObject("Dclgen.Font")));
			this.Dclgen.ImageIndex = ((int)(resources.GetObject("Dclgen.ImageIndex")));
			this.Dclgen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Dclgen.ImeMode")));
			this.Dclgen.Location = ((System.Drawing.Point)(resources.GetObject("Dclgen.Location")));
			this.Dclgen.Name = "Dclgen";
			this.Dclgen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Dclgen.RightToLeft")));
			this.Dclgen.Size = ((System.Drawing.Size)(resources.GetObject("Dclgen.Size")));
			this.Dclgen.TabIndex = ((int)(resources.GetObject("Dclgen.TabIndex")));
			this.Dclgen.Text = resources.GetString("Dclgen.Text");
			this.Dclgen.ToolTipText = resources.GetString("Dclgen.ToolTipText");
			this.Dclgen.Visible = ((bool)(resources.GetObject("Dclgen.Visible")));
			// 
			// cbStructName
			// 
			this.cbStructName.AccessibleDescription = resources.GetString("cbStructName.AccessibleDescription");
			this.cbStructName.AccessibleName = resources.GetString("cbStructName.AccessibleName");
			this.cbStructName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbStructName.Anchor")));
			this.cbStructName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbStructName.BackgroundImage")));
			this.cbStructName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbStructName.Dock")));
			this.cbStructName.Enabled = ((bool)(resources.GetObject("cbStructName.Enabled")));
			this.cbStructName.Font = ((System.Drawing.Font)(resources.GetObject("cbStructName.Font")));
			this.cbStructName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbStructName.ImeMode")));
			this.cbStructName.IntegralHeight = ((bool)(resources.GetObject("cbStructName.IntegralHeight")));
			this.cbStructName.ItemHeight = ((int)(resources.GetObject("cbStructName.ItemHeight")));
			this.cbStructName.Items.AddRange(new object[] {
															  resources.GetString("cbStructName.Items"),
															  resources.GetString("cbStructName.Items1")});
			this.cbStructName.Location = ((System.Drawing.Point)(resources.GetObject("cbStructName.Location")));
			this.cbStructName.MaxDropDownItems = ((int)(resources.GetObject("cbStructName.MaxDropDownItems")));
			this.cbStructName.MaxLength = ((int)(resources.GetObject("cbStructName.MaxLength")));
			this.cbStructName.Name = "cbStructName";
			this.cbStructName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbStructName.RightToLeft")));
			this.cbStructName.Size = ((System.Drawing.Size)(resources.GetObject("cbStructName.Size")));
			this.cbStructName.TabIndex = ((int)(resources.GetObject("cbStructName.TabIndex")));
			this.cbStructName.Text = resources.GetString("cbStructName.Text");
			this.cbStructName.Visible = ((bool)(resources.GetObject("cbStructName.Visible")));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			// 
			// cbIndVars
			// 
			this.cbIndVars.AccessibleDescription = resources.GetString("cbIndVars.AccessibleDescription");
			this.cbIndVars.AccessibleName = resources.GetString("cbIndVars.AccessibleName");
			this.cbIndVars.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbIndVars.Anchor")));
			this.cbIndVars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbIndVars.BackgroundImage")));
			this.cbIndVars.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbIndVars.Dock")));
			this.cbIndVars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbIndVars.Enabled = ((bool)(resources.GetObject("cbIndVars.Enabled")));
			this.cbIndVars.Font = ((System.Drawing.Font)(resources.GetObject("cbIndVars.Font")));
			this.cbIndVars.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbIndVars.ImeMode")));
			this.cbIndVars.IntegralHeight = ((bool)(resources.GetObject("cbIndVars.IntegralHeight")));
			this.cbIndVars.ItemHeight = ((int)(resources.GetObject("cbIndVars.ItemHeight")));
			this.cbIndVars.Items.AddRange(new object[] {
														   resources.GetString("cbIndVars.Items"),
														   resources.GetString("cbIndVars.Items1"),
														   resources.GetString("cbIndVars.Items2")});
			this.cbIndVars.Location = ((System.Drawing.Point)(resources.GetObject("cbIndVars.Location")));
			this.cbIndVars.MaxDropDownItems = ((int)(resources.GetObject("cbIndVars.MaxDropDownItems")));
			this.cbIndVars.MaxLength = ((int)(resources.GetObject("cbIndVars.MaxLength")));
			this.cbIndVars.Name = "cbIndVars";
			this.cbIndVars.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbIndVars.RightToLeft")));
			this.cbIndVars.Size = ((System.Drawing.Size)(resources.GetObject("cbIndVars.Size")));
			this.cbIndVars.TabIndex = ((int)(resources.GetObject("cbIndVars.TabIndex")));
			this.cbIndVars.Text = resources.GetString("cbIndVars.Text");
			this.cbIndVars.Visible = ((bool)(resources.GetObject("cbIndVars.Visible")));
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
			// cbHVName
			// 
			this.cbHVName.AccessibleDescription = resources.GetString("cbHVName.AccessibleDescription");
			this.cbHVName.AccessibleName = resources.GetString("cbHVName.AccessibleName");
			this.cbHVName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbHVName.Anchor")));
			this.cbHVName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbHVName.BackgroundImage")));
			this.cbHVName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbHVName.Dock")));
			this.cbHVName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbHVName.Enabled = ((bool)(resources.GetObject("cbHVName.Enabled")));
			this.cbHVName.Font = ((System.Drawing.Font)(resources.GetObject("cbHVName.Font")));
			this.cbHVName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbHVName.ImeMode")));
			this.cbHVName.IntegralHeight = ((bool)(resources.GetObject("cbHVName.IntegralHeight")));
			this.cbHVName.ItemHeight = ((int)(resources.GetObject("cbHVName.ItemHeight")));
			this.cbHVName.Items.AddRange(new object[] {
														  resources.GetString("cbHVName.Items"),
														  resources.GetString("cbHVName.Items1"),
														  resources.GetString("cbHVName.Items2")});
			this.cbHVName.Location = ((System.Drawing.Point)(resources.GetObject("cbHVName.Location")));
			this.cbHVName.MaxDropDownItems = ((int)(resources.GetObject("cbHVName.MaxDropDownItems")));
			this.cbHVName.MaxLength = ((int)(resources.GetObject("cbHVName.MaxLength")));
			this.cbHVName.Name = "cbHVName";
			this.cbHVName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbHVName.RightToLeft")));
			this.cbHVName.Size = ((System.Drawing.Size)(resources.GetObject("cbHVName.Size")));
			this.cbHVName.TabIndex = ((int)(resources.GetObject("cbHVName.TabIndex")));
			this.cbHVName.Text = resources.GetString("cbHVName.Text");
			this.cbHVName.Visible = ((bool)(resources.GetObject("cbHVName.Visible")));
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
			// cbUseSqlType
			// 
			this.cbUseSqlType.AccessibleDescription = resources.GetString("cbUseSqlType.AccessibleDescription");
			this.cbUseSqlType.AccessibleName = resources.GetString("cbUseSqlType.AccessibleName");
			this.cbUseSqlType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUseSqlType.Anchor")));
			this.cbUseSqlType.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbUseSqlType.Appearance")));
			this.cbUseSqlType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUseSqlType.BackgroundImage")));
			this.cbUseSqlType.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlType.CheckAlign")));
			this.cbUseSqlType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUseSqlType.Dock")));
			this.cbUseSqlType.Enabled = ((bool)(resources.GetObject("cbUseSqlType.Enabled")));
			this.cbUseSqlType.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbUseSqlType.FlatStyle")));
			this.cbUseSqlType.Font = ((System.Drawing.Font)(resources.GetObject("cbUseSqlType.Font")));
			this.cbUseSqlType.Image = ((System.Drawing.Image)(resources.GetObject("cbUseSqlType.Image")));
			this.cbUseSqlType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlType.ImageAlign")));
			this.cbUseSqlType.ImageIndex = ((int)(resources.GetObject("cbUseSqlType.ImageIndex")));
			this.cbUseSqlType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUseSqlType.ImeMode")));
			this.cbUseSqlType.Location = ((System.Drawing.Point)(resources.GetObject("cbUseSqlType.Location")));
			this.cbUseSqlType.Name = "cbUseSqlType";
			this.cbUseSqlType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUseSqlType.RightToLeft")));
			this.cbUseSqlType.Size = ((System.Drawing.Size)(resources.GetObject("cbUseSqlType.Size")));
			this.cbUseSqlType.TabIndex = ((int)(resources.GetObject("cbUseSqlType.TabIndex")));
			this.cbUseSqlType.Text = resources.GetString("cbUseSqlType.Text");
			this.cbUseSqlType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUseSqlType.TextAlign")));
			this.cbUseSqlType.Visible = ((bool)(resources.GetObject("cbUseSqlType.Visible")));
			// 
			// cbUse49
			// 
			this.cbUse49.AccessibleDescription = resources.GetString("cbUse49.AccessibleDescription");
			this.cbUse49.AccessibleName = resources.GetString("cbUse49.AccessibleName");
			this.cbUse49.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUse49.Anchor")));
			this.cbUse49.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbUse49.Appearance")));
			this.cbUse49.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUse49.BackgroundImage")));
			this.cbUse49.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUse49.CheckAlign")));
			this.cbUse49.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUse49.Dock")));
			this.cbUse49.Enabled = ((bool)(resources.GetObject("cbUse49.Enabled")));
			this.cbUse49.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbUse49.FlatStyle")));
			this.cbUse49.Font = ((System.Drawing.Font)(resources.GetObject("cbUse49.Font")));
			this.cbUse49.Image = ((System.Drawing.Image)(resources.GetObject("cbUse49.Image")));
			this.cbUse49.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUse49.ImageAlign")));
			this.cbUse49.ImageIndex = ((int)(resources.GetObject("cbUse49.ImageIndex")));
			this.cbUse49.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUse49.ImeMode")));
			this.cbUse49.Location = ((System.Drawing.Point)(resources.GetObject("cbUse49.Location")));
			this.cbUse49.Name = "cbUse49";
			this.cbUse49.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUse49.RightToLeft")));
			this.cbUse49.Size = ((System.Drawing.Size)(resources.GetObject("cbUse49.Size")));
			this.cbUse49.TabIndex = ((int)(resources.GetObject("cbUse49.TabIndex")));
			this.cbUse49.Text = resources.GetString("cbUse49.Text");
			this.cbUse49.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUse49.TextAlign")));
			this.cbUse49.Visible = ((bool)(resources.GetObject("cbUse49.Visible")));
			// 
			// Restrict
			// 
			this.Restrict.AccessibleDescription = resources.GetString("Restrict.AccessibleDescription");
			this.Restrict.AccessibleName = resources.GetString("Restrict.AccessibleName");
			this.Restrict.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Restrict.Anchor")));
			this.Restrict.AutoScroll = ((bool)(resources.GetObject("Restrict.AutoScroll")));
			this.Restrict.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Restrict.AutoScrollMargin")));
			this.Restrict.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Restrict.AutoScrollMinSize")));
			this.Restrict.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Restrict.BackgroundImage")));
			this.Restrict.Controls.Add(this.tbTblName);
			this.Restrict.Controls.Add(this.label8);
			this.Restrict.Controls.Add(this.tbOwner);
			this.Restrict.Controls.Add(this.label7);
			this.Restrict.Controls.Add(this.tbQualifier);
			this.Restrict.Controls.Add(this.label6);
			this.Restrict.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Restrict.Dock")));
			this.Restrict.Enabled = ((bool)(resources.GetObject("Restrict.Enabled")));
			this.Restrict.Font = ((System.Drawing.Font)(resources.GetObject("Restrict.Font")));
			this.Restrict.ImageIndex = ((int)(resources.GetObject("Restrict.ImageIndex")));
			this.Restrict.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Restrict.ImeMode")));
			this.Restrict.Location = ((System.Drawing.Point)(resources.GetObject("Restrict.Location")));
			this.Restrict.Name = "Restrict";
			this.Restrict.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Restrict.RightToLeft")));
			this.Restrict.Size = ((System.Drawing.Size)(resources.GetObject("Restrict.Size")));
			this.Restrict.TabIndex = ((int)(resources.GetObject("Restrict.TabIndex")));
			this.Restrict.Text = resources.GetString("Restrict.Text");
			this.Restrict.ToolTipText = resources.GetString("Restrict.ToolTipText");
			this.Restrict.Visible = ((bool)(resources.GetObject("Restrict.Visible")));
			// 
			// tbTblName
			// 
			this.tbTblName.AccessibleDescription = resources.GetString("tbTblName.AccessibleDescription");
			this.tbTblName.AccessibleName = resources.GetString("tbTblName.AccessibleName");
			this.tbTblName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbTblName.Anchor")));
			this.tbTblName.AutoSize = ((bool)(resources.GetObject("tbTblName.AutoSize")));
			this.tbTblName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbTblName.BackgroundImage")));
			this.tbTblName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbTblName.Dock")));
			this.tbTblName.Enabled = ((bool)(resources.GetObject("tbTblName.Enabled")));
			this.tbTblName.Font = ((System.Drawing.Font)(resources.GetObject("tbTblName.Font")));
			this.tbTblName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbTblName.ImeMode")));
			this.tbTblName.Location = ((System.Drawing.Point)(resources.GetObject("tbTblName.Location")));
			this.tbTblName.MaxLength = ((int)(resources.GetObject("tbTblName.MaxLength")));
			this.tbTblName.Multiline = ((bool)(resources.GetObject("tbTblName.Multiline")));
			this.tbTblName.Name = "tbTblName";
			this.tbTblName.PasswordChar = ((char)(resources.GetObject("tbTblName.PasswordChar")));
			this.tbTblName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbTblName.RightToLeft")));
			this.tbTblName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbTblName.ScrollBars")));
			this.tbTblName.Size = ((System.Drawing.Size)(resources.GetObject("tbTblName.Size")));
			this.tbTblName.TabIndex = ((int)(resources.GetObject("tbTblName.TabIndex")));
			this.tbTblName.Text = resources.GetString("tbTblName.Text");
			this.tbTblName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbTblName.TextAlign")));
			this.tbTblName.Visible = ((bool)(resources.GetObject("tbTblName.Visible")));
			this.tbTblName.WordWrap = ((bool)(resources.GetObject("tbTblName.WordWrap")));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// tbOwner
			// 
			this.tbOwner.AccessibleDescription = resources.GetString("tbOwner.AccessibleDescription");
			this.tbOwner.AccessibleName = resources.GetString("tbOwner.AccessibleName");
			this.tbOwner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbOwner.Anchor")));
			this.tbOwner.AutoSize = ((bool)(resources.GetObject("tbOwner.AutoSize")));
			this.tbOwner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbOwner.BackgroundImage")));
			this.tbOwner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbOwner.Dock")));
			this.tbOwner.Enabled = ((bool)(resources.GetObject("tbOwner.Enabled")));
			this.tbOwner.Font = ((System.Drawing.Font)(resources.GetObject("tbOwner.Font")));
			this.tbOwner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbOwner.ImeMode")));
			this.tbOwner.Location = ((System.Drawing.Point)(resources.GetObject("tbOwner.Location")));
			this.tbOwner.MaxLength = ((int)(resources.GetObject("tbOwner.MaxLength")));
			this.tbOwner.Multiline = ((bool)(resources.GetObject("tbOwner.Multiline")));
			this.tbOwner.Name = "tbOwner";
			this.tbOwner.PasswordChar = ((char)(resources.GetObject("tbOwner.PasswordChar")));
			this.tbOwner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbOwner.RightToLeft")));
			this.tbOwner.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbOwner.ScrollBars")));
			this.tbOwner.Size = ((System.Drawing.Size)(resources.GetObject("tbOwner.Size")));
			this.tbOwner.TabIndex = ((int)(resources.GetObject("tbOwner.TabIndex")));
			this.tbOwner.Text = resources.GetString("tbOwner.Text");
			this.tbOwner.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbOwner.TextAlign")));
			this.tbOwner.Visible = ((bool)(resources.GetObject("tbOwner.Visible")));
			this.tbOwner.WordWrap = ((bool)(resources.GetObject("tbOwner.WordWrap")));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// tbQualifier
			// 
			this.tbQualifier.AccessibleDescription = resources.GetString("tbQualifier.AccessibleDescription");
			this.tbQualifier.AccessibleName = resources.GetString("tbQualifier.AccessibleName");
			this.tbQualifier.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbQualifier.Anchor")));
			this.tbQualifier.AutoSize = ((bool)(resources.GetObject("tbQualifier.AutoSize")));
			this.tbQualifier.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbQualifier.BackgroundImage")));
			this.tbQualifier.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbQualifier.Dock")));
			this.tbQualifier.Enabled = ((bool)(resources.GetObject("tbQualifier.Enabled")));
			this.tbQualifier.Font = ((System.Drawing.Font)(resources.GetObject("tbQualifier.Font")));
			this.tbQualifier.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbQualifier.ImeMode")));
			this.tbQualifier.Location = ((System.Drawing.Point)(resources.GetObject("tbQualifier.Location")));
			this.tbQualifier.MaxLength = ((int)(resources.GetObject("tbQualifier.MaxLength")));
			this.tbQualifier.Multiline = ((bool)(resources.GetObject("tbQualifier.Multiline")));
			this.tbQualifier.Name = "tbQualifier";
			this.tbQualifier.PasswordChar = ((char)(resources.GetObject("tbQualifier.PasswordChar")));
			this.tbQualifier.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbQualifier.RightToLeft")));
			this.tbQualifier.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbQualifier.ScrollBars")));
			this.tbQualifier.Size = ((System.Drawing.Size)(resources.GetObject("tbQualifier.Size")));
			this.tbQualifier.TabIndex = ((int)(resources.GetObject("tbQualifier.TabIndex")));
			this.tbQualifier.Text = resources.GetString("tbQualifier.Text");
			this.tbQualifier.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbQualifier.TextAlign")));
			this.tbQualifier.Visible = ((bool)(resources.GetObject("tbQualifier.Visible")));
			this.tbQualifier.WordWrap = ((bool)(resources.GetObject("tbQualifier.WordWrap")));
			this.tbQualifier.TextChanged += new System.EventHandler(this.tbQualifier_TextChanged);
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
			// Logon
			// 
			this.Logon.AccessibleDescription = resources.GetString("Logon.AccessibleDescription");
			this.Logon.AccessibleName = resources.GetString("Logon.AccessibleName");
			this.Logon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Logon.Anchor")));
			this.Logon.AutoScroll = ((bool)(resources.GetObject("Logon.AutoScroll")));
			this.Logon.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Logon.AutoScrollMargin")));
			this.Logon.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Logon.AutoScrollMinSize")));
			this.Logon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Logon.BackgroundImage")));
			this.Logon.Controls.Add(this.tbPassword);
			this.Logon.Controls.Add(this.label5);
			this.Logon.Controls.Add(this.tbUserName);
			this.Logon.Controls.Add(this.label4);
			this.Logon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Logon.Dock")));
			this.Logon.Enabled = ((bool)(resources.GetObject("Logon.Enabled")));
			this.Logon.Font = ((System.Drawing.Font)(resources.GetObject("Logon.Font")));
			this.Logon.ImageIndex = ((int)(resources.GetObject("Logon.ImageIndex")));
			this.Logon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Logon.ImeMode")));
			this.Logon.Location = ((System.Drawing.Point)(resources.GetObject("Logon.Location")));
			this.Logon.Name = "Logon";
			this.Logon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Logon.RightToLeft")));
			this.Logon.Size = ((System.Drawing.Size)(resources.GetObject("Logon.Size")));
			this.Logon.TabIndex = ((int)(resources.GetObject("Logon.TabIndex")));
			this.Logon.Text = resources.GetString("Logon.Text");
			this.Logon.ToolTipText = resources.GetString("Logon.ToolTipText");
			this.Logon.Visible = ((bool)(resources.GetObject("Logon.Visible")));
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
			// tbUserName
			// 
			this.tbUserName.AccessibleDescription = resources.GetString("tbUserName.AccessibleDescription");
			this.tbUserName.AccessibleName = resources.GetString("tbUserName.AccessibleName");
			this.tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbUserName.Anchor")));
			this.tbUserName.AutoSize = ((bool)(resources.GetObject("tbUserName.AutoSize")));
			this.tbUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbUserName.BackgroundImage")));
			this.tbUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbUserName.Dock")));
			this.tbUserName.Enabled = ((bool)(resources.GetObject("tbUserName.Enabled")));
			this.tbUserName.Font = ((System.Drawing.Font)(resources.GetObject("tbUserName.Font")));
			this.tbUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbUserName.ImeMode")));
			this.tbUserName.Location = ((System.Drawing.Point)(resources.GetObject("tbUserName.Location")));
			this.tbUserName.MaxLength = ((int)(resources.GetObject("tbUserName.MaxLength")));
			this.tbUserName.Multiline = ((bool)(resources.GetObject("tbUserName.Multiline")));
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.PasswordChar = ((char)(resources.GetObject("tbUserName.PasswordChar")));
			this.tbUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbUserName.RightToLeft")));
			this.tbUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbUserName.ScrollBars")));
			this.tbUserName.Size = ((System.Drawing.Size)(resources.GetObject("tbUserName.Size")));
			this.tbUserName.TabIndex = ((int)(resources.GetObject("tbUserName.TabIndex")));
			this.tbUserName.Text = resources.GetString("tbUserName.Text");
			this.tbUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbUserName.TextAlign")));
			this.tbUserName.Visible = ((bool)(resources.GetObject("tbUserName.Visible")));
			this.tbUserName.WordWrap = ((bool)(resources.GetObject("tbUserName.WordWrap")));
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
			// cbListTbl
			// 
			this.cbListTbl.AccessibleDescription = resources.GetString("cbListTbl.AccessibleDescription");
			this.cbListTbl.AccessibleName = resources.GetString("cbListTbl.AccessibleName");
			this.cbListTbl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbListTbl.Anchor")));
			this.cbListTbl.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbListTbl.Appearance")));
			this.cbListTbl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbListTbl.BackgroundImage")));
			this.cbListTbl.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbListTbl.CheckAlign")));
			this.cbListTbl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbListTbl.Dock")));
			this.cbListTbl.Enabled = ((bool)(resources.GetObject("cbListTbl.Enabled")));
			this.cbListTbl.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbListTbl.FlatStyle")));
			this.cbListTbl.Font = ((System.Drawing.Font)(resources.GetObject("cbListTbl.Font")));
			this.cbListTbl.Image = ((System.Drawing.Image)(resources.GetObject("cbListTbl.Image")));
			this.cbListTbl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbListTbl.ImageAlign")));
			this.cbListTbl.ImageIndex = ((int)(resources.GetObject("cbListTbl.ImageIndex")));
			this.cbListTbl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbListTbl.ImeMode")));
			this.cbListTbl.Location = ((System.Drawing.Point)(resources.GetObject("cbListTbl.Location")));
			this.cbListTbl.Name = "cbListTbl";
			this.cbListTbl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbListTbl.RightToLeft")));
			this.cbListTbl.Size = ((System.Drawing.Size)(resources.GetObject("cbListTbl.Size")));
			this.cbListTbl.TabIndex = ((int)(resources.GetObject("cbListTbl.TabIndex")));
			this.cbListTbl.Text = resources.GetString("cbListTbl.Text");
			this.cbListTbl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbListTbl.TextAlign")));
			this.cbListTbl.Visible = ((bool)(resources.GetObject("cbListTbl.Visible")));
			// 
			// SqlOptions
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tcOptions);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SqlOptions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.tcOptions.ResumeLayout(false);
			this.General.ResumeLayout(false);
			this.Query.ResumeLayout(false);
			this.Dclgen.ResumeLayout(false);
			this.Restrict.ResumeLayout(false);
			this.Logon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hands back no properties object, so the page exposes none of its settings through the
		/// host.
		/// </summary>
		public void GetProperties(ref object PropertiesObject)
		{
			PropertiesObject = null;
		}

		public void OnAfterCreated(DTE DTEObject)
		{
			// Stop the tab control and its pages acting as control parents so that keyboard
			// navigation inside the options dialog does not loop.
			SetWindowLong(tcOptions.Handle, GWL_EXSTYLE, GetWindowLong(tcOptions.Handle, GWL_EXSTYLE) & ~WS_EX_CONTROLPARENT);
			foreach (TabPage page in tcOptions.TabPages)
			{
				SetWindowLong(page.Handle, GWL_EXSTYLE, GetWindowLong(page.Handle, GWL_EXSTYLE) & ~WS_EX_CONTROLPARENT);
			}

			// Creating the key when it is absent means the GetValue calls below return their
			// defaults instead of running on a null key.
			RegistryKey optionsKey = Registry.LocalMachine.OpenSubKey(OptionsKeyPath);
			if (optionsKey == null)
			{
				optionsKey = Registry.LocalMachine.CreateSubKey(OptionsKeyPath);
			}

			// GetValue returns the second argument when the name is absent, so a fresh key yields
			// MaxRows 50, HvIX 1, UseSqlstate 1, StartDocked 1, PromptExit 1 and AutoCatalog 1,
			// with everything else 0; the int cast expects a DWORD value.
			MaxRows = (int)optionsKey.GetValue("Maximum Rows per Request", 50);
			HvIX = (int)optionsKey.GetValue("Type Host Variable Prefix", 1);
			IvIX = (int)optionsKey.GetValue("Generate Indicator Vars", 0);
			QualifyTbls = (int)optionsKey.GetValue("Qualify Tables", 0);
			EncloseNames = (int)optionsKey.GetValue("Enclose Names", 0);
			UseSqlstate = (int)optionsKey.GetValue("Use SQLSTATE", 1);
			GenInterface = (int)optionsKey.GetValue("Gen Interface Code", 0);
			UseSqltype = (int)optionsKey.GetValue("Use SQLTYPE", 0);
			Use49 = (int)optionsKey.GetValue("Use 49", 0);
			StartDocked = (int)optionsKey.GetValue("Start Docked", 1);
			PromptExit = (int)optionsKey.GetValue("Prompt on Exit", 1);
			TypeGen = (int)optionsKey.GetValue("Type generation", 0);
			AutoCatalog = (int)optionsKey.GetValue("Auto catalog", 1);
			GenCase = (int)optionsKey.GetValue("Case", 0);
			ListTblSeq = (int)optionsKey.GetValue("List Table Name sequence", 0);

			cbQualifyTbls.Checked = QualifyTbls != 0;
			cbQuoteTbls.Checked = EncloseNames != 0;
			cbUseSqlstate.Checked = UseSqlstate != 0;
			cbGenInterface.Checked = GenInterface != 0;
			cbUse49.Checked = Use49 != 0;
			cbUseSqlType.Checked = UseSqltype != 0;
			cbStartDocked.Checked = StartDocked != 0;
			cbPrompt.Checked = PromptExit != 0;
			// A TypeGen of 0 selects the EXEC SQL radio button, and any other value selects the
			// ADO one.
			if (TypeGen == 0)
			{
				rbEXECSQL.Checked = true;
			}
			else
			{
				rbEXECADO.Checked = true;
			}
			// Unlike the other flags, which test for non-zero, this one tests for exactly 1, so a
			// stored 2 shows unchecked.
			cbAutoCatalog.Checked = AutoCatalog == 1;
			cbListTbl.Checked = ListTblSeq != 0;

			tbMaxRows.Text = MaxRows.ToString();
			tbUserName.Text = (string)optionsKey.GetValue("Userid", "% ");
			// The stored Use value goes through listdsnClass.Unprotect with the same default text
			// as its second argument, and OnOK writes it back through Protect.
			tbPassword.Text = listdsnClass.Unprotect((string)optionsKey.GetValue("Use", "% "), "% ");
			tbQualifier.Text = (string)optionsKey.GetValue("Qualifier", "% ");
			tbOwner.Text = (string)optionsKey.GetValue("Schema Name", "% ");
			tbTblName.Text = (string)optionsKey.GetValue("Table Name", "% ");
			GroupName = (string)optionsKey.GetValue("Group Name", "DCL-&TBL");
			optionsKey.Close();

			// The two fixed patterns select items 0 and 1, and anything else is placed in the
			// editable text, which OnOK reads back through its default branch.
			switch (GroupName)
			{
				case "DCL-&TBL":
					cbStructName.SelectedIndex = 0;
					break;
				case "&TBL":
					cbStructName.SelectedIndex = 1;
					break;
				default:
					cbStructName.Text = GroupName;
					break;
			}

			// Each stored index must lie within its combo's three items; an out-of-range value
			// makes the SelectedIndex assignment throw.
			cbHVName.SelectedIndex = HvIX;
			cbIndVars.SelectedIndex = IvIX;
			cbGenCode.SelectedIndex = GenCase;
		}

		public void OnOK()
		{
			// The key is opened writable; OnAfterCreated has already created it if it was missing.
			RegistryKey optionsKey = Registry.LocalMachine.OpenSubKey(OptionsKeyPath, true);

			QualifyTbls = cbQualifyTbls.Checked ? 1 : 0;
			EncloseNames = cbQuoteTbls.Checked ? 1 : 0;
			UseSqlstate = cbUseSqlstate.Checked ? 1 : 0;
			GenInterface = cbGenInterface.Checked ? 1 : 0;
			UseSqltype = cbUseSqlType.Checked ? 1 : 0;
			Use49 = cbUse49.Checked ? 1 : 0;
			StartDocked = cbStartDocked.Checked ? 1 : 0;
			PromptExit = cbPrompt.Checked ? 1 : 0;
			// This is the reverse of the load mapping: 0 for the EXEC SQL radio button and 1
			// otherwise.
			TypeGen = rbEXECSQL.Checked ? 0 : 1;
			AutoCatalog = cbAutoCatalog.Checked ? 1 : 0;
			ListTblSeq = cbListTbl.Checked ? 1 : 0;
			// A maximum rows text that is not a number keeps the value the page loaded.
			int rows;
			if (int.TryParse(tbMaxRows.Text, out rows))
			{
				MaxRows = rows;
			}

			HvIX = cbHVName.SelectedIndex;
			IvIX = cbIndVars.SelectedIndex;
			GenCase = cbGenCode.SelectedIndex;
			tempIx = cbStructName.SelectedIndex;
			// Indexes 0 and 1 are written as the same fixed patterns the load switch recognises;
			// -1 for typed text, or any other index, stores the combo text as it stands.
			switch (tempIx)
			{
				case 0:
					GroupName = "DCL-&TBL";
					break;
				case 1:
					GroupName = "&TBL";
					break;
				default:
					GroupName = cbStructName.Text;
					break;
			}

			// The text fields go to the options key untrimmed, whereas the assistant key below
			// receives them with trailing spaces removed.
			optionsKey.SetValue("Userid", tbUserName.Text);
			optionsKey.SetValue("Use", listdsnClass.Protect(tbPassword.Text));
			optionsKey.SetValue("Qualifier", tbQualifier.Text);
			optionsKey.SetValue("Schema Name", tbOwner.Text);
			optionsKey.SetValue("Table Name", tbTblName.Text);
			optionsKey.SetValue("Maximum Rows per Request", MaxRows);
			optionsKey.SetValue("Qualify Tables", QualifyTbls);
			optionsKey.SetValue("Enclose Names", EncloseNames);
			optionsKey.SetValue("Use SQLSTATE", UseSqlstate);
			optionsKey.SetValue("Gen Interface Code", GenInterface);
			optionsKey.SetValue("Use SQLTYPE", UseSqltype);
			optionsKey.SetValue("Use 49", Use49);
			optionsKey.SetValue("Type Host Variable Prefix", HvIX);
			optionsKey.SetValue("Generate Indicator Vars", IvIX);
			optionsKey.SetValue("Start Docked", StartDocked);
			optionsKey.SetValue("Prompt on Exit", PromptExit);
			optionsKey.SetValue("Type generation", TypeGen);
			optionsKey.SetValue("Auto catalog", AutoCatalog);
			optionsKey.SetValue("Case", GenCase);
			optionsKey.SetValue("List Table Name sequence", ListTblSeq);

			// Only the group name is trimmed before it reaches both keys.
			string value = TrimSpaces(GroupName);
			optionsKey.SetValue("Group Name", value);

			// Mirror the settings into the IDE's SQL assistant key
			RegistryKey assistantKey = Registry.CurrentUser.OpenSubKey(AssistantKeyPath, true);
			if (assistantKey == null)
			{
				assistantKey = Registry.CurrentUser.CreateSubKey(AssistantKeyPath);
			}
			assistantKey.SetValue("Group Name", value);
			value = TrimSpaces(tbUserName.Text);
			assistantKey.SetValue("Userid", value);
			value = TrimSpaces(tbPassword.Text);
			assistantKey.SetValue("Use", listdsnClass.Protect(value));
			value = TrimSpaces(tbQualifier.Text);
			assistantKey.SetValue("Qualifier", value);
			value = TrimSpaces(tbOwner.Text);
			assistantKey.SetValue("Schema Name", value);
			value = TrimSpaces(tbTblName.Text);
			assistantKey.SetValue("Table Name", value);
			// The assistant key gets no Start Docked, Prompt on Exit or Auto catalog values; those
			// three stay in the options key only.
			assistantKey.SetValue("Maximum Rows per Request", MaxRows);
			assistantKey.SetValue("Qualify Tables", QualifyTbls);
			assistantKey.SetValue("Enclose Names", EncloseNames);
			assistantKey.SetValue("Use SQLSTATE", UseSqlstate);
			assistantKey.SetValue("Gen Interface Code", GenInterface);
			assistantKey.SetValue("Use SQLTYPE", UseSqltype);
			assistantKey.SetValue("Use 49", Use49);
			assistantKey.SetValue("Type Host Variable Prefix", HvIX);
			assistantKey.SetValue("Generate Indicator Vars", IvIX);
			assistantKey.SetValue("Type generation", TypeGen);
			assistantKey.SetValue("Case", GenCase);
			assistantKey.SetValue("List Table Name sequence", ListTblSeq);
			// Set to 1 on every OK; nothing in this class ever resets it.
			assistantKey.SetValue("Reload config", 1);

			optionsKey.Close();
			assistantKey.Close();
		}

		/// <summary>
		/// Nothing needs undoing, because the registry is written only in OnOK and the edited
		/// control values are simply dropped.
		/// </summary>
		public void OnCancel()
		{
		}

		public void OnHelp()
		{
		}

		/// <summary>
		/// Removes only trailing space characters, so "DCL-&amp;TBL  " becomes "DCL-&amp;TBL" while
		/// leading spaces and tabs stay; origString must not be null.
		/// </summary>
		public string TrimSpaces(string origString)
		{
			return origString.TrimEnd(new char[] { ' ' });
		}

		/// <summary>
		/// Wired to tbQualifier's TextChanged in InitializeComponent but takes no action; the
		/// qualifier is read only in OnOK.
		/// </summary>
		private void tbQualifier_TextChanged(object sender, System.EventArgs e)
		{
		}
	}
}
