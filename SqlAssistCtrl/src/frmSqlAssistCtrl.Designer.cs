namespace SqlAssistCtrl
{
    partial class frmSqlAssistCtrl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSqlAssistCtrl));
            this.tv = new System.Windows.Forms.TreeView();
            this.cmConnect = new System.Windows.Forms.ContextMenu();
            this.ctxProp = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Query = new System.Windows.Forms.TabPage();
            this.cmQuery = new System.Windows.Forms.ContextMenu();
            this.ctxNewQuery = new System.Windows.Forms.MenuItem();
            this.ctxRun = new System.Windows.Forms.MenuItem();
            this.ctxPaste = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.cmEditor = new System.Windows.Forms.MenuItem();
            this.tbQuery = new System.Windows.Forms.TextBox();
            this.Results = new System.Windows.Forms.TabPage();
            this.lvResults = new System.Windows.Forms.ListView();
            this.Sort = new System.Windows.Forms.TabPage();
            this.cbUseInts = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbOrderBy = new System.Windows.Forms.ListBox();
            this.pbAddSort = new System.Windows.Forms.Button();
            this.pbDropSort = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbDesc = new System.Windows.Forms.RadioButton();
            this.rbAsc = new System.Windows.Forms.RadioButton();
            this.lbSelect = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Criteria = new System.Windows.Forms.TabPage();
            this.lbCriteria = new System.Windows.Forms.ListBox();
            this.pbAdd = new System.Windows.Forms.Button();
            this.pbDrop = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbColumn2 = new System.Windows.Forms.ComboBox();
            this.pbEdit = new System.Windows.Forms.Button();
            this.rbOR = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.tbTargetValue = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbCond = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbColumn1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Details = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Aux = new System.Windows.Forms.TabPage();
            this.tbArraySize = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbAux = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbEADO_con = new System.Windows.Forms.RadioButton();
            this.rbEADO_disc = new System.Windows.Forms.RadioButton();
            this.rbESQL = new System.Windows.Forms.RadioButton();
            this.cbStatements = new System.Windows.Forms.ComboBox();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnNewQuery = new System.Windows.Forms.ToolBarButton();
            this.btnRunQuery = new System.Windows.Forms.ToolBarButton();
            this.btnInsert = new System.Windows.Forms.ToolBarButton();
            this.btnsep = new System.Windows.Forms.ToolBarButton();
            this.btnDSN = new System.Windows.Forms.ToolBarButton();
            this.cmTable2 = new System.Windows.Forms.ContextMenu();
            this.cmSelectAll = new System.Windows.Forms.MenuItem();
            this.cmSelectReq = new System.Windows.Forms.MenuItem();
            this.cmCols = new System.Windows.Forms.ContextMenu();
            this.cmSum = new System.Windows.Forms.MenuItem();
            this.cmAvg = new System.Windows.Forms.MenuItem();
            this.cmMax = new System.Windows.Forms.MenuItem();
            this.cmMin = new System.Windows.Forms.MenuItem();
            this.cmCount = new System.Windows.Forms.MenuItem();
            this.tabControl1.SuspendLayout();
            this.Query.SuspendLayout();
            this.Results.SuspendLayout();
            this.Sort.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.Criteria.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Details.SuspendLayout();
            this.Aux.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tv
            // 
            resources.ApplyResources(this.tv, "tv");
            this.tv.CheckBoxes = true;
            this.tv.ContextMenu = this.cmConnect;
            this.tv.HotTracking = true;
            this.tv.ImageList = this.imageList1;
            this.tv.Name = "tv";
            this.tv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterCheck);
            this.tv.DoubleClick += new System.EventHandler(this.tv_DoubleClick);
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
            // 
            // cmConnect
            // 
            this.cmConnect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxProp});
            resources.ApplyResources(this.cmConnect, "cmConnect");
            // 
            // ctxProp
            // 
            this.ctxProp.Index = 0;
            resources.ApplyResources(this.ctxProp, "ctxProp");
            this.ctxProp.Click += new System.EventHandler(this.ctxProp_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl1.Alignment")));
            this.tabControl1.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl1.Appearance")));
            this.tabControl1.Controls.Add(this.Query);
            this.tabControl1.Controls.Add(this.Results);
            this.tabControl1.Controls.Add(this.Details);
            this.tabControl1.Controls.Add(this.Criteria);
            this.tabControl1.Controls.Add(this.Sort);
            this.tabControl1.Controls.Add(this.Aux);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl1.Padding")));
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = ((bool)(resources.GetObject("tabControl1.ShowToolTips")));
            // 
            // Query
            // 
            resources.ApplyResources(this.Query, "Query");
            this.Query.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Query.ContextMenu = this.cmQuery;
            this.Query.Controls.Add(this.tbQuery);
            this.Query.Name = "Query";
            // 
            // cmQuery
            // 
            this.cmQuery.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxNewQuery,
            this.ctxRun,
            this.ctxPaste,
            this.menuItem1,
            this.cmEditor});
            resources.ApplyResources(this.cmQuery, "cmQuery");
            // 
            // ctxNewQuery
            // 
            this.ctxNewQuery.Index = 0;
            resources.ApplyResources(this.ctxNewQuery, "ctxNewQuery");
            this.ctxNewQuery.Click += new System.EventHandler(this.ctxNewQuery_Click);
            // 
            // ctxRun
            // 
            this.ctxRun.Index = 1;
            resources.ApplyResources(this.ctxRun, "ctxRun");
            this.ctxRun.Click += new System.EventHandler(this.ctxRun_Click);
            // 
            // ctxPaste
            // 
            this.ctxPaste.Index = 2;
            resources.ApplyResources(this.ctxPaste, "ctxPaste");
            this.ctxPaste.Click += new System.EventHandler(this.ctxPaste_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // cmEditor
            // 
            this.cmEditor.Index = 4;
            resources.ApplyResources(this.cmEditor, "cmEditor");
            this.cmEditor.Click += new System.EventHandler(this.cmEditor_Click);
            // 
            // tbQuery
            // 
            resources.ApplyResources(this.tbQuery, "tbQuery");
            this.tbQuery.Name = "tbQuery";
            this.tbQuery.TabStop = false;
            // 
            // Results
            // 
            resources.ApplyResources(this.Results, "Results");
            this.Results.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Results.Controls.Add(this.lvResults);
            this.Results.Name = "Results";
            // 
            // lvResults
            // 
            resources.ApplyResources(this.lvResults, "lvResults");
            this.lvResults.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvResults.Alignment")));
            this.lvResults.GridLines = true;
            this.lvResults.LabelWrap = ((bool)(resources.GetObject("lvResults.LabelWrap")));
            this.lvResults.MultiSelect = false;
            this.lvResults.Name = "lvResults";
            this.lvResults.TabStop = false;
            // 
            // Sort
            // 
            resources.ApplyResources(this.Sort, "Sort");
            this.Sort.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Sort.Controls.Add(this.cbUseInts);
            this.Sort.Controls.Add(this.label6);
            this.Sort.Controls.Add(this.lbOrderBy);
            this.Sort.Controls.Add(this.pbAddSort);
            this.Sort.Controls.Add(this.pbDropSort);
            this.Sort.Controls.Add(this.groupBox3);
            this.Sort.Name = "Sort";
            // 
            // cbUseInts
            // 
            resources.ApplyResources(this.cbUseInts, "cbUseInts");
            this.cbUseInts.Name = "cbUseInts";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lbOrderBy
            // 
            resources.ApplyResources(this.lbOrderBy, "lbOrderBy");
            this.lbOrderBy.Name = "lbOrderBy";
            // 
            // pbAddSort
            // 
            resources.ApplyResources(this.pbAddSort, "pbAddSort");
            this.pbAddSort.Name = "pbAddSort";
            this.pbAddSort.Click += new System.EventHandler(this.pbAddSort_Click);
            // 
            // pbDropSort
            // 
            resources.ApplyResources(this.pbDropSort, "pbDropSort");
            this.pbDropSort.Name = "pbDropSort";
            this.pbDropSort.Click += new System.EventHandler(this.pbDropSort_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbDesc);
            this.groupBox3.Controls.Add(this.rbAsc);
            this.groupBox3.Controls.Add(this.lbSelect);
            this.groupBox3.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbDesc
            // 
            resources.ApplyResources(this.rbDesc, "rbDesc");
            this.rbDesc.Name = "rbDesc";
            // 
            // rbAsc
            // 
            resources.ApplyResources(this.rbAsc, "rbAsc");
            this.rbAsc.Checked = true;
            this.rbAsc.Name = "rbAsc";
            this.rbAsc.TabStop = true;
            // 
            // lbSelect
            // 
            resources.ApplyResources(this.lbSelect, "lbSelect");
            this.lbSelect.Name = "lbSelect";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Criteria
            // 
            resources.ApplyResources(this.Criteria, "Criteria");
            this.Criteria.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Criteria.Controls.Add(this.lbCriteria);
            this.Criteria.Controls.Add(this.pbAdd);
            this.Criteria.Controls.Add(this.pbDrop);
            this.Criteria.Controls.Add(this.groupBox2);
            this.Criteria.Name = "Criteria";
            // 
            // lbCriteria
            // 
            resources.ApplyResources(this.lbCriteria, "lbCriteria");
            this.lbCriteria.Name = "lbCriteria";
            // 
            // pbAdd
            // 
            resources.ApplyResources(this.pbAdd, "pbAdd");
            this.pbAdd.Name = "pbAdd";
            this.pbAdd.Click += new System.EventHandler(this.pbAdd_Click);
            // 
            // pbDrop
            // 
            resources.ApplyResources(this.pbDrop, "pbDrop");
            this.pbDrop.Name = "pbDrop";
            this.pbDrop.Click += new System.EventHandler(this.pbDrop_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbColumn2);
            this.groupBox2.Controls.Add(this.pbEdit);
            this.groupBox2.Controls.Add(this.rbOR);
            this.groupBox2.Controls.Add(this.rbAnd);
            this.groupBox2.Controls.Add(this.tbTargetValue);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cbType);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cbCond);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cbColumn1);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cbColumn2
            // 
            resources.ApplyResources(this.cbColumn2, "cbColumn2");
            this.cbColumn2.AllowDrop = true;
            this.cbColumn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumn2.Name = "cbColumn2";
            this.cbColumn2.TabStop = false;
            this.cbColumn2.SelectedIndexChanged += new System.EventHandler(this.cbColumn2_SelectedIndexChanged);
            // 
            // pbEdit
            // 
            resources.ApplyResources(this.pbEdit, "pbEdit");
            this.pbEdit.Name = "pbEdit";
            this.pbEdit.Click += new System.EventHandler(this.pbEdit_Click);
            // 
            // rbOR
            // 
            resources.ApplyResources(this.rbOR, "rbOR");
            this.rbOR.Name = "rbOR";
            this.rbOR.TabStop = true;
            // 
            // rbAnd
            // 
            resources.ApplyResources(this.rbAnd, "rbAnd");
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.TabStop = true;
            // 
            // tbTargetValue
            // 
            resources.ApplyResources(this.tbTargetValue, "tbTargetValue");
            this.tbTargetValue.Name = "tbTargetValue";
            this.tbTargetValue.ReadOnly = true;
            this.tbTargetValue.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbType
            // 
            resources.ApplyResources(this.cbType, "cbType");
            this.cbType.AllowDrop = true;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Items.AddRange(new object[] {
            resources.GetString("cbType.Items"),
            resources.GetString("cbType.Items1"),
            resources.GetString("cbType.Items2"),
            resources.GetString("cbType.Items3")});
            this.cbType.Name = "cbType";
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbCond
            // 
            resources.ApplyResources(this.cbCond, "cbCond");
            this.cbCond.AllowDrop = true;
            this.cbCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCond.Items.AddRange(new object[] {
            resources.GetString("cbCond.Items"),
            resources.GetString("cbCond.Items1"),
            resources.GetString("cbCond.Items2"),
            resources.GetString("cbCond.Items3"),
            resources.GetString("cbCond.Items4"),
            resources.GetString("cbCond.Items5"),
            resources.GetString("cbCond.Items6"),
            resources.GetString("cbCond.Items7"),
            resources.GetString("cbCond.Items8"),
            resources.GetString("cbCond.Items9")});
            this.cbCond.Name = "cbCond";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbColumn1
            // 
            resources.ApplyResources(this.cbColumn1, "cbColumn1");
            this.cbColumn1.AllowDrop = true;
            this.cbColumn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColumn1.Name = "cbColumn1";
            this.cbColumn1.SelectedIndexChanged += new System.EventHandler(this.cbColumn1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Details
            // 
            resources.ApplyResources(this.Details, "Details");
            this.Details.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Details.Controls.Add(this.listView1);
            this.Details.Name = "Details";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listView1.Alignment")));
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.LabelEdit = true;
            this.listView1.LabelWrap = ((bool)(resources.GetObject("listView1.LabelWrap")));
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            // 
            // Aux
            // 
            resources.ApplyResources(this.Aux, "Aux");
            this.Aux.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Aux.ContextMenu = this.cmQuery;
            this.Aux.Controls.Add(this.tbArraySize);
            this.Aux.Controls.Add(this.label7);
            this.Aux.Controls.Add(this.tbAux);
            this.Aux.Controls.Add(this.groupBox1);
            this.Aux.Name = "Aux";
            // 
            // tbArraySize
            // 
            resources.ApplyResources(this.tbArraySize, "tbArraySize");
            this.tbArraySize.Name = "tbArraySize";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbAux
            // 
            resources.ApplyResources(this.tbAux, "tbAux");
            this.tbAux.Name = "tbAux";
            this.tbAux.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbEADO_con);
            this.groupBox1.Controls.Add(this.rbEADO_disc);
            this.groupBox1.Controls.Add(this.rbESQL);
            this.groupBox1.Controls.Add(this.cbStatements);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbEADO_con
            // 
            resources.ApplyResources(this.rbEADO_con, "rbEADO_con");
            this.rbEADO_con.Name = "rbEADO_con";
            this.rbEADO_con.Click += new System.EventHandler(this.rbEADO_con_Click);
            // 
            // rbEADO_disc
            // 
            resources.ApplyResources(this.rbEADO_disc, "rbEADO_disc");
            this.rbEADO_disc.Name = "rbEADO_disc";
            this.rbEADO_disc.Click += new System.EventHandler(this.rbEADO_disc_Click);
            // 
            // rbESQL
            // 
            resources.ApplyResources(this.rbESQL, "rbESQL");
            this.rbESQL.Name = "rbESQL";
            this.rbESQL.TabStop = true;
            this.rbESQL.Click += new System.EventHandler(this.rbESQL_Click);
            // 
            // cbStatements
            // 
            resources.ApplyResources(this.cbStatements, "cbStatements");
            this.cbStatements.AllowDrop = true;
            this.cbStatements.Items.AddRange(new object[] {
            resources.GetString("cbStatements.Items"),
            resources.GetString("cbStatements.Items1"),
            resources.GetString("cbStatements.Items2"),
            resources.GetString("cbStatements.Items3"),
            resources.GetString("cbStatements.Items4"),
            resources.GetString("cbStatements.Items5"),
            resources.GetString("cbStatements.Items6"),
            resources.GetString("cbStatements.Items7"),
            resources.GetString("cbStatements.Items8")});
            this.cbStatements.Name = "cbStatements";
            this.cbStatements.SelectedIndexChanged += new System.EventHandler(this.cbStatements_SelectedIndexChanged);
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar1.Appearance")));
            this.toolBar1.AutoSize = ((bool)(resources.GetObject("toolBar1.AutoSize")));
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnNewQuery,
            this.btnRunQuery,
            this.btnInsert,
            this.btnsep,
            this.btnDSN});
            this.toolBar1.DropDownArrows = ((bool)(resources.GetObject("toolBar1.DropDownArrows")));
            this.toolBar1.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar1.ButtonSize")));
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = ((bool)(resources.GetObject("toolBar1.ShowToolTips")));
            this.toolBar1.TabStop = true;
            this.toolBar1.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar1.TextAlign")));
            this.toolBar1.Wrappable = ((bool)(resources.GetObject("toolBar1.Wrappable")));
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // btnNewQuery
            // 
            resources.ApplyResources(this.btnNewQuery, "btnNewQuery");
            // 
            // btnRunQuery
            // 
            resources.ApplyResources(this.btnRunQuery, "btnRunQuery");
            // 
            // btnInsert
            // 
            resources.ApplyResources(this.btnInsert, "btnInsert");
            // 
            // btnsep
            // 
            resources.ApplyResources(this.btnsep, "btnsep");
            this.btnsep.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnDSN
            // 
            resources.ApplyResources(this.btnDSN, "btnDSN");
            // 
            // cmTable2
            // 
            this.cmTable2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmSelectAll,
            this.cmSelectReq});
            resources.ApplyResources(this.cmTable2, "cmTable2");
            // 
            // cmSelectAll
            // 
            this.cmSelectAll.Index = 0;
            resources.ApplyResources(this.cmSelectAll, "cmSelectAll");
            this.cmSelectAll.Click += new System.EventHandler(this.cmSelectAll_Click);
            // 
            // cmSelectReq
            // 
            this.cmSelectReq.Index = 1;
            resources.ApplyResources(this.cmSelectReq, "cmSelectReq");
            this.cmSelectReq.Click += new System.EventHandler(this.cmSelectReq_Click);
            // 
            // cmCols
            // 
            this.cmCols.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmSum,
            this.cmAvg,
            this.cmMax,
            this.cmMin,
            this.cmCount});
            resources.ApplyResources(this.cmCols, "cmCols");
            // 
            // cmSum
            // 
            this.cmSum.Index = 0;
            resources.ApplyResources(this.cmSum, "cmSum");
            this.cmSum.Click += new System.EventHandler(this.cmSum_Click);
            // 
            // cmAvg
            // 
            this.cmAvg.Index = 1;
            resources.ApplyResources(this.cmAvg, "cmAvg");
            this.cmAvg.Click += new System.EventHandler(this.cmAvg_Click);
            // 
            // cmMax
            // 
            this.cmMax.Index = 2;
            resources.ApplyResources(this.cmMax, "cmMax");
            this.cmMax.Click += new System.EventHandler(this.cmMax_Click);
            // 
            // cmMin
            // 
            this.cmMin.Index = 3;
            resources.ApplyResources(this.cmMin, "cmMin");
            this.cmMin.Click += new System.EventHandler(this.cmMin_Click);
            // 
            // cmCount
            // 
            this.cmCount.Index = 4;
            resources.ApplyResources(this.cmCount, "cmCount");
            this.cmCount.Click += new System.EventHandler(this.cmCount_Click);
            // 
            // frmSqlAssistCtrl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ContextMenu = this.cmQuery;
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tv);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "frmSqlAssistCtrl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.frmSqlAssistCtrl_Load);
            this.tabControl1.ResumeLayout(false);
            this.Query.ResumeLayout(false);
            this.Results.ResumeLayout(false);
            this.Sort.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.Criteria.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.Details.ResumeLayout(false);
            this.Aux.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
