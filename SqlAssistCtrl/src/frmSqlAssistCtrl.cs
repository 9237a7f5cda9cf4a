/*
 * Builds a user control that browses data sources, tables and columns and assembles SQL queries
 * across several tabs, with context menus for column aggregates and code insertion. The
 * constructor loads display text through ErrorMsg by key. It reads option values from a
 * machine-wide add-in Options key and mirrors them, along with connection text fields, into a
 * per-user SQLAssistant key. If the per-user key is missing, the constructor creates it and seeds
 * it with default names and numbers first. SetDTEObject stores the development-environment
 * automation object for the control to use afterwards.
 */
namespace SqlAssistCtrl
{
	using System;
	using System.Drawing;
    using System.Windows.Forms;
	using System.ComponentModel;
    using CblConnect;
    using cbllistdsn;
    using EnvDTE;
    using Microsoft.Win32;

	public partial class frmSqlAssistCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Query-builder state; the text fields start as a single space, not empty, until they are
		/// assigned.
		/// </summary>
		private string SelectedName = " ";
		private string TableSelected = " ";
		private string ConnectInfo = " ";
        private string ToolTitle = " ";
		/// <summary>
		/// Fixed tags for the four kinds of item the control deals with: data source, table, column
		/// and function.
		/// </summary>
		private const string	Lit_DB = "DB";
		private const string	Lit_Table = "Table";
		private const string	Lit_Col = "Column";
		private const string	Lit_Func = "Function";
		/// <summary>
		/// Six detail headings; the constructor replaces them with text looked up by key.
		/// </summary>
		private string			Detail_col1 = " ";
		private string			Detail_col2 = " ";
		private string			Detail_col3 = " ";
		private string			Detail_col4	= " ";
		private string			Detail_col5	= " ";
		private string			Detail_col6	= " ";
		private int				NumCols = 0;
		private int				NumTbls = 0;
		private int				SelectType = 0;
		private int				IndexSelect = 0;
		private string			RequiredCol = " ";
		private	string			NumericCol = " ";
		private	int				QueryType = 0;
		private	string			SQLQuery = " ";
		private bool			IsConnected = false;
		private bool			FirstTime = true;
		private bool			IsFunction = false;
		private bool			skipCheck = false;
		private int				SPFlag = 0;
        private	int				typeGen = 0;
		private string			DeclareTable = " ";
		/// <summary>
		/// Designer-managed controls, tab pages and menus below are created and wired by
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TreeView tv;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage Query;
		private System.Windows.Forms.TabPage Results;
        private System.Windows.Forms.TabPage Details;
        private System.Windows.Forms.TabPage Criteria;
        private System.Windows.Forms.TabPage Sort;
        private System.Windows.Forms.TabPage Aux;
        private System.Windows.Forms.TextBox tbQuery;
        private System.Windows.Forms.ListView lvResults;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbColumn1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ComboBox cbCond;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbTargetValue;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.RadioButton rbOR;
        private System.Windows.Forms.Button pbEdit;
        private System.Windows.Forms.ComboBox cbColumn2;
        private System.Windows.Forms.Button pbDrop;
        private System.Windows.Forms.Button pbAdd;
        private System.Windows.Forms.ListBox lbCriteria;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lbSelect;
        private System.Windows.Forms.RadioButton rbDesc;
        private System.Windows.Forms.Button pbDropSort;
        private System.Windows.Forms.Button pbAddSort;
        private System.Windows.Forms.ListBox lbOrderBy;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbUseInts;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbAux;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbArraySize;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton btnNewQuery;
        private System.Windows.Forms.ToolBarButton btnRunQuery;
        private System.Windows.Forms.ToolBarButton btnInsert;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeNode	root;
		private IlistDSN objlistDSN;
		private System.Windows.Forms.TreeNode ConnectNode;
        private RadioButton rbAsc;
        private ContextMenu cmConnect;
        private MenuItem ctxProp;
        private ContextMenu cmTable2;
        private MenuItem cmSelectAll;
        private MenuItem cmSelectReq;
        private ContextMenu cmCols;
        private MenuItem cmSum;
        private MenuItem cmAvg;
        private MenuItem cmMax;
        private MenuItem cmMin;
        private MenuItem cmCount;
        private ContextMenu cmQuery;
        private MenuItem ctxNewQuery;
        private MenuItem ctxRun;
        private MenuItem ctxPaste;
        private MenuItem menuItem1;
		private System.Windows.Forms.MenuItem cmEditor;
        private System.Windows.Forms.ToolBarButton btnsep;
        private System.Windows.Forms.ToolBarButton btnDSN;
        private ComboBox cbStatements;
        /// <summary>
        /// Numeric options filled from the machine-wide registry key in the constructor; most are
        /// then copied to the per-user key.
        /// </summary>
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
        private int CodeGen;
		/// <summary>
		/// Statement labels; the constructor replaces all fourteen with text looked up by key.
		/// </summary>
		private string	Stm_Connect = " ";
        private string Stm_SQLCA = " ";
        private string Stm_HV = " ";
        private string Stm_Disconnect = " ";
        private string Stm_Commit = " ";
        private string Stm_Rollback = " ";
        private string Stm_Generic = " ";
        private string Stm_IIL = " ";
        private string Stm_OIL = " ";
        private string Stm_Declare_DT = " ";
        private string Stm_Bind_Con = " ";
        private string Stm_Get_Con = " ";
        private string Stm_Rebind_Con = " ";
        private string Stm_Unbind_Con = " ";

        private RadioButton rbESQL;
        private RadioButton rbEADO_disc;
        private RadioButton rbEADO_con;
        /// <summary>
        /// Environment automation object; it is set only through SetDTEObject, not by the
        /// constructor.
        /// </summary>
        private  EnvDTE._DTE        m_dteObject;


        public frmSqlAssistCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // One ErrorMsg instance serves every lookup: key Lit0003 gives the title, Lit0004 to
            // Lit0009 the six detail headings and Lit0010 to Lit0023 the fourteen statement
            // labels, in field order.
            ErrorMsg e = new ErrorMsg();
            ToolTitle = e.GetMessage("Lit0003");
            Detail_col1  = e.GetMessage("Lit0004");
            Detail_col2  = e.GetMessage("Lit0005");
            Detail_col3  = e.GetMessage("Lit0006");
            Detail_col4	= e.GetMessage("Lit0007");
            Detail_col5	= e.GetMessage("Lit0008");
            Detail_col6	= e.GetMessage("Lit0009");
            Stm_Connect	= e.GetMessage("Lit0010");
            Stm_SQLCA = e.GetMessage("Lit0011");
            Stm_HV = e.GetMessage("Lit0012");
            Stm_Disconnect = e.GetMessage("Lit0013");
            Stm_Commit = e.GetMessage("Lit0014");
            Stm_Rollback = e.GetMessage("Lit0015");
            Stm_Generic = e.GetMessage("Lit0016");
            Stm_IIL = e.GetMessage("Lit0017");
            Stm_OIL = e.GetMessage("Lit0018");
            Stm_Declare_DT = e.GetMessage("Lit0019");
            Stm_Bind_Con = e.GetMessage("Lit0020");
            Stm_Get_Con = e.GetMessage("Lit0021");
            Stm_Rebind_Con = e.GetMessage("Lit0022");
            Stm_Unbind_Con = e.GetMessage("Lit0023");
			// The key is opened read-only; when it does not exist it is created, so every GetValue
			// below falls back to its default.
			RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options");
			if (rk == null)
				rk = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options");
			// Each value must be stored as a DWORD, since the object returned is cast to int. For
			// example, a missing "Maximum Rows per Request" gives 50, which is then written to the
			// per-user key.
			this.MaxRows = (int)rk.GetValue("Maximum Rows per Request", 50);
			this.HvIX = (int)rk.GetValue("Type Host Variable Prefix", 1);
            this.IvIX = (int)rk.GetValue("Generate Indicator Vars", 0);
            this.QualifyTbls = (int)rk.GetValue("Qualify Tables", 0);
            this.EncloseNames = (int)rk.GetValue("Enclose Names", 0);
            this.UseSqlstate = (int)rk.GetValue("Use SQLSTATE", 1);
            this.GenInterface = (int)rk.GetValue("Gen Interface Code", 0);
            this.UseSqltype = (int)rk.GetValue("Use SQLTYPE", 0);
            this.Use49 = (int)rk.GetValue("Use 49", 0);
            this.StartDocked = (int)rk.GetValue("Start Docked", 1);
            this.PromptExit = (int)rk.GetValue("Prompt on Exit", 1);
            this.TypeGen = (int)rk.GetValue("Type generation", 0);
            this.CodeGen = (int)rk.GetValue("Case", 0);
			// These five text options default to "% " when absent; they are trimmed before being
			// copied to the per-user key. The password ("Use") is kept protected in both keys.
			string UserID = (string)rk.GetValue("Userid", "% ");
            // The stored text is passed through Unprotect with "% " as its fallback before
            // trimming.
            string Password = listdsnClass.Unprotect((string)rk.GetValue("Use", "% "), "% ");
            string Qualifier = (string)rk.GetValue("Qualifier", "% ");
            string SchemaName = (string)rk.GetValue("Schema Name", "% ");
            string TableName = (string)rk.GetValue("Table Name", "% ");
			// Opened writable because values are written back to it unconditionally below.
			RegistryKey rk2 = Registry.CurrentUser.OpenSubKey("Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant", true);
            if (rk2 == null)
            {
                // Seeding happens only when the key is newly created; an existing key missing some
                // of these names is left without them.
                rk2 = Registry.CurrentUser.CreateSubKey("Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant");
                // Names pair with hkcuvalue by index, 23 entries each; the loop is bounded by
                // hkcu.Length, so the value array must be at least as long. Correlation names 01
                // to 16 default to A through P.
                string[] hkcu ={ "Correlation Name 01", "Correlation Name 02", "Correlation Name 03",
							     "Correlation Name 04", "Correlation Name 05", "Correlation Name 06",
							     "Correlation Name 07", "Correlation Name 08", "Correlation Name 09",
							     "Correlation Name 10", "Correlation Name 11", "Correlation Name 12",
							     "Correlation Name 13", "Correlation Name 14", "Correlation Name 15",
							     "Correlation Name 16",
							     "Copybook Extension", "Cursor Name", "Data Source",
							     "Host Variable Prefix", "Group Name", "Indicator Var Suffix",
							     "SP Name"};
                string[] hkcuvalue ={ "A", "B", "C",
							      "D", "E", "F",
							      "G", "H", "I",
							      "J", "K", "L",
							      "M", "N", "O",
							      "P",
							      "CPY", "CSR1", "%",
							      "&TBL", "DCL-&TBL", "NULL",
							      "SP_CSR1"};
                string ret = " ";
                for (int i = 0; i < hkcu.Length; ++i)
                {
                    // On the fresh key GetValue always returns the default, so this writes each
                    // default as a string value.
                    ret = (string)rk2.GetValue(hkcu[i], hkcuvalue[i]);
                    rk2.SetValue(hkcu[i], ret);
                }
                // Paired by index with hkcu2val, 14 entries each. For example, "Maximum host var
                // length" is seeded with 30 and "Level Increment" with 2.
                string[] hkcu2 ={ "Automatically Connect", "Gen Interface Code", "Gen Lth Field for Varchar",
							      "Gen SP", "Generate Declare Section", "Generate Group Name",
							      "Generate Table Section", "Generate Value Clause", "Group Level",
							      "Level Increment", "List Table Name sequence", "Long Varchar Size",
							      "Maximum host var length", "Use SQLTYPE"};
                int[] hkcu2val ={ 0, 0, 0,
							      0, 0, 1,
							      1, 0, 1,
							      2, 1, 1,
							      30, 0};
                int ret2 = 0;
                for (int jj = 0; jj < hkcu2.Length; jj++)
                {
                    // The read value is cast to int, so these defaults are stored as DWORD values.
                    ret2 = (int)rk2.GetValue(hkcu2[jj], hkcu2val[jj]);
                    rk2.SetValue(hkcu2[jj], ret2);
                }
            }
            // Whether or not the key already existed, the text fields are copied from the machine
            // key after TrimSpaces, replacing any earlier per-user values.
            string TrimmedValue = TrimSpaces(UserID);
            rk2.SetValue("Userid", TrimmedValue);
            TrimmedValue = TrimSpaces(Password);
            rk2.SetValue("Use", listdsnClass.Protect(TrimmedValue));
            TrimmedValue = TrimSpaces(Qualifier);
            rk2.SetValue("Qualifier", TrimmedValue);
            TrimmedValue = TrimSpaces(SchemaName);
            rk2.SetValue("Schema Name", TrimmedValue);
            TrimmedValue = TrimSpaces(TableName);
            rk2.SetValue("Table Name", TrimmedValue);
            // Machine-key option values overwrite the per-user ones on every construction; "Gen
            // Interface Code" and "Use SQLTYPE", seeded as 0 above, take the machine values here.
            rk2.SetValue("Maximum Rows per Request", this.MaxRows);
            rk2.SetValue("Qualify Tables", this.QualifyTbls);
            rk2.SetValue("Enclose Names", this.EncloseNames);
            rk2.SetValue("Use SQLSTATE", this.UseSqlstate);
            rk2.SetValue("Gen Interface Code", this.GenInterface);
            rk2.SetValue("Use SQLTYPE", this.UseSqltype);
            rk2.SetValue("Use 49", this.Use49);
            rk2.SetValue("Type Host Variable Prefix", this.HvIX);
            rk2.SetValue("Generate Indicator Vars", this.IvIX);
            rk2.SetValue("Type generation", this.TypeGen);
            rk2.SetValue("Case", this.CodeGen);
            // Written as 1 each time the control is constructed.
            rk2.SetValue("Reload config", 1);
            // Both keys are closed only after all writes have completed.
            rk.Close();
            rk2.Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The base call always runs, so the control's own handle and children are released
			// whether or not components existed.
			base.Dispose( disposing );
		}
        /// <summary>
        /// Stores the reference as given; calling it again replaces the previous object.
        /// </summary>
        public void SetDTEObject(EnvDTE._DTE dteObject)
        {
            m_dteObject = dteObject;
        }
    }
}
