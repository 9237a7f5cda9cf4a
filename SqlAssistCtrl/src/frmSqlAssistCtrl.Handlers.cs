/*
 * These are the event handlers of a user control for building a SQL query. The user checks
 * data-source, table and column nodes in a tree, adds criteria and sort entries, and generates
 * embedded-SQL COBOL snippets. Most handlers pass the user's choice by ref to objlistDSN, which is
 * created in Load. They then call objlistDSN.BuildQuery to refresh SQLQuery and tbQuery. A check
 * change in the tree runs through tv_AfterCheck, then DetermineType, then ProcessSelect, which
 * switches on the SelectType field. The handlers share the fields SelectedName, RequiredCol,
 * NumericCol, IsConnected, NumTbls, QueryType and typeGen. When ProcessSelect undoes a check, it
 * sets the one-shot skipCheck flag so that the AfterCheck event its own uncheck raises is ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace SqlAssistCtrl {
    public partial class frmSqlAssistCtrl : System.Windows.Forms.UserControl {

        private void frmSqlAssistCtrl_Load(object sender, EventArgs e)
        {
            // Every other handler calls through objlistDSN, so they all depend on Load having
            // created it first.
            objlistDSN = new cbllistdsn.listdsnClass();
            UpdateColHdrs();
            BuildDsnList();			
        }

        /// <summary>
        /// Setting Checked raises AfterCheck, so a double click takes the same path as clicking the
        /// node's checkbox. With no selected node, tv.SelectedNode is null and the first line
        /// throws.
        /// </summary>
        private void tv_DoubleClick(System.Object sender, EventArgs e)
        {
          bool my_check = tv.SelectedNode.Checked;
          if (my_check == true) {
            tv.SelectedNode.Checked = false;
          }else {
            tv.SelectedNode.Checked = true;
          }
          return ;
        }

        private void tv_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            // A selection change only refreshes tags; connect, add and drop actions happen on
            // check changes, not on selection.
            UpdateTags();
            return ;
        }

        private void tv_AfterCheck(Object sender, TreeViewEventArgs e)
        {
            string OldTagType = " ";
            string nodeName;
            object MyTag;
            bool my_check;
            string[] MyTags;
            // skipCheck is a one-shot flag set by ProcessSelect just before it unchecks a node to
            // undo a failed action. Example: ConnectDB fails, so case 1 sets skipCheck and
            // unchecks the node. AfterCheck fires, clears the flag here and returns. Without it,
            // that uncheck would map to type 9 and run DisconnectLogic.
            if (skipCheck == true) {
                skipCheck = false;
                return ;
            }
            nodeName = e.Node.Text;
            // The node is selected first because ProcessSelect works on tv.SelectedNode, adding
            // tables under it and unchecking it on failure.
            tv.SelectedNode = e.Node;
            SelectedName = nodeName;
            MyTag = e.Node.Tag;
            my_check = e.Node.Checked;
            // Tag is read as a string array of kind, required flag and numeric flag. An untagged
            // node keeps OldTagType as " " and leaves RequiredCol and NumericCol at their previous
            // values. A non-null Tag that is not a string array makes MyTags null, and the next
            // line throws.
            MyTags = e.Node.Tag as string[];
            if (MyTag != null) {
                OldTagType =MyTags[0];
                RequiredCol = MyTags[1];
                NumericCol = MyTags[2];
            }
            // DetermineType yields 1 to 4 for a checked node and 9 to 12 for an unchecked one.
            // ProcessSelect dispatches on that value.
            SelectType = DetermineType(nodeName, OldTagType, my_check);
            ProcessSelect();
            return ;
        }

        private void cbColumn1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For type 0 the target value becomes sub-item 4 of the listView1 row at the same
            // index. UpdateColInfo fills that sub-item with the host variable name. This relies on
            // cbColumn1 items and listView1 rows having been added in the same order.
            if (cbType.SelectedIndex == 0 && this.cbColumn1.SelectedIndex >= 0) {
                this.tbTargetValue.Text = this.listView1.Items[this.cbColumn1.SelectedIndex].SubItems[4].Text;
            }
        }

        private void cbColumn2_SelectedIndexChanged(object sender, EventArgs e)
        {
                 // Type 3 compares against a second column, so the target value is just the column
                 // name picked in cbColumn2.
                 if(cbType.SelectedIndex == 3){
                this.tbTargetValue.Text = this.cbColumn2.Text;
                 }
        }

        /// <summary>
        /// pbEdit is enabled only by cbType case 1. With nothing selected in cbColumn1, indstart is
        /// -1 and the listView1 lookup throws.
        /// </summary>
        private void pbEdit_Click(object sender, EventArgs e)
        {
            frmEditLiteral editDlg = new frmEditLiteral() ;
            int indstart = this.cbColumn1.SelectedIndex;
            int isPrefix;
            string Prefix = " " ;
            string Suffix = " " ;
            // Sub-items 1, 2 and 3 hold type, precision and scale, in the layout built by
            // UpdateColInfo.
            string ColType = listView1.Items[indstart].SubItems[1].Text;
            isPrefix = objlistDSN.FindPrefix(ref ColType, ref Prefix, ref Suffix);
            // A return of 0 from FindPrefix means a prefix and suffix were found for this column
            // type. The dialog and the target box are then preloaded with them. For example,
            // prefix P and suffix S show "PS" until the dialog replaces it. Any other return
            // passes single spaces.
            if (isPrefix == 0) {
                editDlg.LitPrefix = Prefix;
                editDlg.LitSuffix = Suffix;
                this.tbTargetValue.Text = Prefix ;
                tbTargetValue.Text =  tbTargetValue.Text + Suffix;
            }else {
                editDlg.LitPrefix = " ";
                editDlg.LitSuffix = " ";
            }
            editDlg.ColumnName = this.cbColumn1.Text;
            editDlg.ColumnType = listView1.Items[indstart].SubItems[1].Text;
            editDlg.Precision = listView1.Items[indstart].SubItems[2].Text;
            editDlg.ScaleSize = listView1.Items[indstart].SubItems[3].Text;
            // Only OK replaces the target value. Cancel leaves whatever the lines above put there.
            if (editDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                this.tbTargetValue.Text = editDlg.Literal;
            }
            editDlg.Dispose();
        }

        private void pbDrop_Click(object sender, EventArgs e)
        {
          
            int index = 0;
            // Criteria are addressed 1-based in objlistDSN, so list item 0 is dropped as index 1.
            // With no selection, the message Err0001 is shown instead.
            if (this.lbCriteria.SelectedIndex >= 0) {
                index = this.lbCriteria.SelectedIndex + 1;
                objlistDSN.DropCriteria(ref index);
                UpdateCriteriaList();
                // The query is rebuilt after the drop so tbQuery never shows a removed criterion.
                objlistDSN.BuildQuery(ref SQLQuery);
                this.tbQuery.Text = SQLQuery;
            }else {
                DisplayMessage("Err0001");
            }
            return ;
        }

        private void pbAdd_Click(object sender, EventArgs e)
        {
            string colname = this.cbColumn1.Text;
            string condition = cbCond.Text;
            string colType = this.cbType.Text;
            string colvalue = this.tbTargetValue.Text;
            string feedback = " ";
            // boolvalue is 1 when AND is chosen and 0 otherwise, and it is passed to AddCriteria
            // as the connector for this criterion.
            int boolvalue = 0;
            if (rbAnd.Checked) {
                boolvalue = 1;
            }
            objlistDSN.AddCriteria(ref colname, ref condition, ref colType, ref colvalue, ref boolvalue);
            lbCriteria.Items.Add(feedback);
            objlistDSN.BuildQuery(ref SQLQuery);
            this.tbQuery.Text = SQLQuery;
            UpdateCriteriaList();
            // Both connector buttons are enabled here after a criterion has been added.
            rbAnd.Enabled = true;
            rbOR.Enabled = true;
        }

        private void cbType_SelectedIndexChanged(System.Object sender, EventArgs e)
        {
            int indexNum;
            // Each call first resets the edit button and the target box to disabled, read-only and
            // out of the tab order. Each case then turns on only what it needs. An index outside 0
            // to 3 leaves just this reset.
            pbEdit.Enabled = false;
            tbTargetValue.TabStop = false;
            tbTargetValue.ReadOnly = true;
            switch (cbType.SelectedIndex) {
                case 0:
                    // Case 0 copies the selected column's host variable name from sub-item 4, only
                    // when a column is selected.
                    indexNum = this.cbColumn1.SelectedIndex;
                    if (indexNum >= 0) {
                        this.tbTargetValue.Text = listView1.Items[indexNum].SubItems[4].Text;
                    }
                    this.tbTargetValue.Enabled = false;
                    this.tbTargetValue.Visible = true;
                    this.cbColumn2.Enabled = false;
                    this.cbColumn2.Visible = false;
                    cbColumn2.TabStop = false;
                    break;
                case 1:
                    this.pbEdit.Enabled = true;
                    // Case 1 clears the value and enables pbEdit, so a literal can be entered only
                    // through the edit dialog.
                    this.tbTargetValue.Text = " ";
                    this.tbTargetValue.Enabled = false;
                    this.tbTargetValue.Visible = true;
                    this.cbColumn2.Enabled = false;
                    this.cbColumn2.Visible = false;
                    cbColumn2.TabStop = false;
                    break;
                case 2:
                    // Case 2 is the only case that makes the target box editable and tabbable for
                    // free typing.
                    this.tbTargetValue.Enabled = true;
                    this.tbTargetValue.TabStop = true;
                    this.tbTargetValue.Visible = true;
                    this.tbTargetValue.ReadOnly = false;
                    this.cbColumn2.Enabled = false;
                    this.cbColumn2.Visible = false;
                    cbColumn2.TabStop = false;
                    break;
                case 3:
                    // Case 3 hides the text box and shows cbColumn2, whose handler then supplies
                    // the target value.
                    this.tbTargetValue.Enabled = false;
                    this.tbTargetValue.Visible = false;
                    this.cbColumn2.Enabled = true;
                    this.cbColumn2.Visible = true;
                    cbColumn2.TabStop = true;
                    break;
            }
        }

        private void pbDropSort_Click(object sender, EventArgs e)
        {
            string ColName = " ";
            // Unlike pbDrop_Click, the sort entry is dropped by the selected item's text rather
            // than by its index. With no selection, Err0002 is shown.
            if (this.lbOrderBy.SelectedIndex >= 0) {
                ColName = this.lbOrderBy.SelectedItem.ToString();
                objlistDSN.DropSort(ref ColName);
                UpdateSortTab();
                objlistDSN.BuildQuery(ref SQLQuery);
                this.tbQuery.Text = SQLQuery;
            }else {
                DisplayMessage("Err0002");
            }
            return ;
        }

        private void pbAddSort_Click(object sender, EventArgs e)
        {
            int SortOrder = 0;
            int UseColNumbers = 0;
            string ColumnSelected = " ";
            // SortOrder is 0 when rbAsc is checked and 1 otherwise. UseColNumbers is 1 only when
            // cbUseInts is checked.
            if (rbAsc.Checked) {
                SortOrder = 0;
            }else {
                SortOrder = 1;
            }
            if (cbUseInts.Checked) {
                UseColNumbers = 1;
            }
            // Sort columns are taken from the lbSelect list. With no selection, Err0003 is shown
            // and nothing changes.
            if (this.lbSelect.SelectedIndex >= 0) {
                ColumnSelected = this.lbSelect.SelectedItem.ToString();
                objlistDSN.AddSort(ref ColumnSelected, ref SortOrder, ref UseColNumbers);
                UpdateSortTab();
                objlistDSN.BuildQuery(ref SQLQuery);
                this.tbQuery.Text = SQLQuery;
            }else {
                DisplayMessage("Err0003");
            }
            return ;
        }

        private void Aux_Connect()
        {
            // Each Aux_ method replaces tbAux with its snippet instead of appending to it.
            this.tbAux.Text = BuildConnect();
            return ;
        }

        private void Aux_SQLCA()
        {
            this.tbAux.Text = "EXEC SQL INCLUDE SQLCA END-EXEC" + CRLF;
            return ;
        }

        private void Aux_DCLGEN()
        {
            int errflag = 0;
            int indstart = 0;
            int TableIsSelected = 0;
            // tbAux is cleared first so it collects only the INCLUDE lines produced by this run.
            this.tbAux.Text = null;
            // Tables are asked for 1-based, and the loop ends at the first nonzero return from
            // ListSelectedTables. Each returned table gets its own save dialog, which defaults to
            // the table name with a .cpy extension.
            while (errflag == 0) {
                indstart = indstart + 1;
                errflag = objlistDSN.ListSelectedTables(ref indstart, ref TableIsSelected, ref TableSelected);
                if (errflag == 0) {
                    System.Windows.Forms.SaveFileDialog saveDlg = new System.Windows.Forms.SaveFileDialog();
                    saveDlg.Title = "Generate Host Variable Declarations";
                    saveDlg.FileName = TableSelected;
                    saveDlg.DefaultExt = "cpy";
                    saveDlg.Filter = "Copybook files(*.cpy)|*.cpy|All files|*.*";
                    saveDlg.CheckFileExists = false;
                    if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                          string CopybookPath = saveDlg.FileName ;
                          int ArraySize = 1 ;
                          try {
                            // Non-numeric or out-of-range text in tbArraySize throws here. The
                            // error is shown, and the break leaves the whole loop, so the
                            // remaining tables are skipped. The INCLUDE lines already written stay
                            // in tbAux.
                            ArraySize = Convert.ToInt32(this.tbArraySize.Text) ;
                          }catch (Exception ex) {
                              DisplayError(ex.Message);
                              // The dialog is disposed before break because the break skips the
                              // Dispose call after the if block.
                              saveDlg.Dispose();
                              break;
                          }
                          // The chosen file path is passed in through CopybookPath. An INCLUDE line is
                          // added only when DoDCLGEN returns 0.
                          int NextCase = objlistDSN.DoDCLGEN(ref indstart, ref CopybookPath, ref ArraySize) ;
                          if (NextCase == 0) {
                              this.tbAux.Text = this.tbAux.Text + "EXEC SQL INCLUDE ";
                              this.tbAux.Text =  this.tbAux.Text + TableSelected;
                              this.tbAux.Text = this.tbAux.Text + " END-EXEC" + CRLF ;
                          }
                    }
                    // A cancelled dialog skips only that table; the loop continues with the next
                    // index.
                    saveDlg.Dispose();
                }
            }
            return ;
        }

        private void Aux_Disconnect()
        {
           // The disconnect statement is built as three lines, each ending in CRLF.
           this.tbAux.Text = "EXEC SQL" +  this.CRLF ;
           this.tbAux.Text = this.tbAux.Text +"     DISCONNECT CURRENT "  +  this.CRLF ;
           this.tbAux.Text = this.tbAux.Text + "END-EXEC" +  this.CRLF ;
           return ;
        }

        private void Aux_Commit()
        {
            this.tbAux.Text = "EXEC SQL COMMIT END-EXEC" + this.CRLF ;
            return ;
        }

        private void Aux_Rollback()
        {
            this.tbAux.Text = "EXEC SQL ROLLBACK END-EXEC" + this.CRLF ;
            return ;
        }

        private void Aux_DeclareDataTable()
        {
            int errflag = 0;
            int indstart = 0;
            int TableIsSelected = 0;
            // Like Aux_DCLGEN, this loops 1-based until ListSelectedTables returns nonzero, but it
            // writes no files.
            this.tbAux.Text = null;
            while (errflag == 0) {
                indstart = indstart + 1;
                errflag = objlistDSN.ListSelectedTables(ref indstart, ref TableIsSelected, ref TableSelected);
                if (errflag == 0) {
                    // DeclareTable is reset before each call so one table's text is not carried
                    // into the next. Each accepted block is appended, followed by CRLF and a
                    // space.
                    DeclareTable = " ";
                    int NextCase = objlistDSN.DoDATATABLE(ref indstart, ref DeclareTable);
                    if (NextCase == 0) {
                              this.tbAux.Text = this.tbAux.Text + DeclareTable;
                              this.tbAux.Text = this.tbAux.Text + "\r\n ";
                    }
                }
            }
            return ;
        }

        private void Aux_BindConnection()
        {
            string sql_stmt = "EXEC ADO \r\n    BIND CONNECTION '" ;
            // The DSN value is pulled from ConnectInfo, which ProcessSelect case 1 filled through
            // ConnectDB, and is placed inside single quotes.
            string DSN = SplitConnectInfo("DSN",ConnectInfo);
            sql_stmt = sql_stmt + DSN + "'";
            // The host variable names match the object reference items that Aux_Generic declares
            // when typeGen is 2.
            sql_stmt = sql_stmt + " TO :ado-connection-obj \r\n " ;
            sql_stmt = sql_stmt + " WITH TRANSACTION :ado-transaction-obj \r\n" ;
            sql_stmt = sql_stmt + "END-EXEC  \r\n" ;
            this.tbAux.Text = sql_stmt ;
            return ;
        }

        private void Aux_GetConnection()
        {
            string sql_stmt = "EXEC ADO \r\n " ;
            // Builds a fixed statement that retrieves the connection and transaction into the same
            // two host variables used by Aux_BindConnection.
            sql_stmt = sql_stmt + " GET CONNECTION INTO :ado-connection-obj \r\n " ;
            sql_stmt = sql_stmt + "    TRANSACTION INTO :ado-transaction-obj \r\n" ;
            sql_stmt = sql_stmt + "END-EXEC  \r\n" ;
            this.tbAux.Text = sql_stmt ;
            return ;
        }

        private void Aux_RebindConnection()
        {
            string sql_stmt = "EXEC ADO \r\n " ;;
            // Rebinds the previously retrieved connection object with its transaction; no data
            // from the control goes into this text.
            sql_stmt =sql_stmt + " REBIND CONNECTION :ado-connection-obj \r\n " ;;
            sql_stmt =sql_stmt + "     WITH TRAN     :ado-transaction-obj \r\n" ;
            sql_stmt =sql_stmt + "END-EXEC  \r\n" ;
            this.tbAux.Text = sql_stmt ;
            return ;
        }

        private void Aux_UnbindConnection()
        {
            string sql_stmt = "EXEC ADO \r\n " ;;
            // Only the connection host variable appears here; the transaction variable is not
            // named.
            sql_stmt = sql_stmt + " UNBIND CONNECTION :ado-connection-obj \r\n " ;;
            sql_stmt = sql_stmt + "END-EXEC  \r\n" ;
            this.tbAux.Text = sql_stmt ;
            return ;
        }

        private void Aux_Generic()
        {
            string sql_stmt;
            // With DoSub at 0, the skeleton follows the main-program branches: a plain PROCEDURE
            // DIVISION, EXIT PROGRAM and STOP RUN, and an error section that displays the error.
            int DoSub = 0;
            if (DoSub == 1) {
                sql_stmt = "$SET SQL(DBMAN=ODBC) reentrant intlevel(4) " + CRLF ;
            }else {
                // typeGen 0 writes the ODBC directive, and any other value writes the ADO
                // directive. For example, typeGen 1 and 2 both get DBMAN=ADO.
                if (this.typeGen == 0) {
                    sql_stmt = "$SET SQL(DBMAN=ODBC) sourceformat(variable) " + CRLF ;
                }else {
                    sql_stmt = "$SET SQL(DBMAN=ADO)  sourceformat(variable) " + CRLF ;
                }
            }
            // Only typeGen 2 adds the REPOSITORY class entries and, further down, the two object
            // reference items used by the EXEC ADO snippets.
            if (typeGen == 2) {
                sql_stmt = sql_stmt + " REPOSITORY. " + CRLF ;
                sql_stmt = sql_stmt + "    CLASS Connection  AS \"System.Data.IDbConnection\"  " + CRLF ;
                sql_stmt = sql_stmt + "    CLASS Transaction AS \"System.Data.IDbTransaction\" " + CRLF ;
                sql_stmt = sql_stmt + "     .  " + CRLF ;
            }
            sql_stmt = sql_stmt + " WORKING-STORAGE SECTION. " + CRLF + CRLF ;
            sql_stmt = sql_stmt + " EXEC SQL INCLUDE SQLCA  END-EXEC " + CRLF + CRLF ;
            sql_stmt = sql_stmt + " *> after an sql error this has the full message text" + CRLF ;
            sql_stmt = sql_stmt + " 01 MFSQLMESSAGETEXT  PIC X(250). " + CRLF ;
            sql_stmt = sql_stmt + " 01 IDX               PIC X(04)  COMP-5. " + CRLF + CRLF ;
            if (typeGen == 2) {
                sql_stmt = sql_stmt + " 01 ado-connection-obj          object reference.  " + CRLF ;
                sql_stmt = sql_stmt + " 01 ado-transaction-obj         object reference.  " + CRLF ;
            }
            sql_stmt = sql_stmt + " EXEC SQL BEGIN DECLARE SECTION  END-EXEC " + CRLF ;
            sql_stmt = sql_stmt + " *> Put your host variables here if you need to port " + CRLF ;
            sql_stmt = sql_stmt + " *> to other COBOL compilers " + CRLF + CRLF ;
            sql_stmt = sql_stmt + " EXEC SQL END DECLARE SECTION END-EXEC " + CRLF + CRLF ;
            if (DoSub == 1) {
                sql_stmt = sql_stmt + " LINKAGE SECTION." + CRLF ;
                sql_stmt = sql_stmt + " 01 LNK-INPUT." + CRLF ;
                sql_stmt = sql_stmt + " *> Put your interface Input variables here " + CRLF + CRLF ;
                sql_stmt = sql_stmt + " 01 LNK-OUTPUT." + CRLF ;
                sql_stmt = sql_stmt + " *> Put your interface Output variables here " + CRLF + CRLF ;
                sql_stmt = sql_stmt + "    03 LNK-SQLSTATUS  PIC X(05)." + CRLF + CRLF ;
            }
            if (DoSub == 1) {
                sql_stmt = sql_stmt + " PROCEDURE DIVISION USING LNK-INPUT " + CRLF ;
                sql_stmt = sql_stmt + "                          LNK-OUTPUT." + CRLF + CRLF ;
                sql_stmt = sql_stmt + " INITIALIZE LNK-OUTPUT " + CRLF + CRLF ;
            }else {
                sql_stmt = sql_stmt + " PROCEDURE DIVISION." + CRLF + CRLF ;
            }
            sql_stmt = sql_stmt + " EXEC SQL " + CRLF + "  ";
            sql_stmt = sql_stmt + "   WHENEVER SQLERROR perform OpenESQL-Error "+ CRLF + " ";
            sql_stmt = sql_stmt + "END-EXEC" + CRLF + CRLF ;
            // Connect and disconnect text is added for typeGen 0 and 2 but not for 1. The connect
            // text comes from BuildConnect, as in Aux_Connect.
            if (typeGen == 0 || typeGen == 2) {
                sql_stmt = sql_stmt + this.BuildConnect();
            }
            sql_stmt = sql_stmt + " *> Put your program logic/SQL statements here " + CRLF + CRLF ;
            if (typeGen == 0 || typeGen == 2) {
                sql_stmt = sql_stmt + " EXEC SQL DISCONNECT CURRENT END-EXEC " + CRLF ;
            }
            if (DoSub == 0) {
                sql_stmt = sql_stmt + " EXIT PROGRAM. " + CRLF ;
                sql_stmt = sql_stmt + " STOP RUN. " + CRLF ;
            }else {
                sql_stmt = sql_stmt + " GOBACK. " + CRLF ;
            }
            sql_stmt = sql_stmt + " *> Default sql error routine / modify to stop program if needed " + CRLF ;
            // This section name matches the WHENEVER SQLERROR perform target written above, so the
            // generated error handler and its trigger stay paired.
            sql_stmt = sql_stmt + " OpenESQL-Error Section.\r\n\r\n";
            if (DoSub == 0) {
                sql_stmt =sql_stmt + "     display \"SQL Error = \" sqlstate \" \" sqlcode " + CRLF ;
                sql_stmt =sql_stmt + "     display MFSQLMESSAGETEXT " + CRLF ;
                sql_stmt =sql_stmt + " *> stop run " + CRLF ;
                sql_stmt =sql_stmt + "     exit. " + CRLF + CRLF + "\0";
            }else {
                sql_stmt =sql_stmt + "     MOVE SQLSTATE  TO LNK-SQLSTATUS " + CRLF ;
                sql_stmt =sql_stmt + "     GOBACK " + CRLF ;
                sql_stmt =sql_stmt + "     exit. " + CRLF + CRLF + "\0";
            }
            this.tbAux.Text = sql_stmt ;
            return ;
        }

        private void Aux_InInterface()
        {
            // The input variant passes 1 to BuildInterfaceVars, where Aux_OutInterface passes 2.
            int InIndVal = 1 ;
            int PerfRowCount = 1 ;
            // The array size is parsed before anything is built. On a parse failure the error is
            // shown and tbAux is left unchanged.
            try {
                PerfRowCount = System.Convert.ToInt32(this.tbArraySize.Text) ;
            }catch (Exception ex) {
                DisplayError(ex.Message);
                return ;
            }
            string InterfaceVars = " " ;
            // InterfaceVars goes in as a one-space buffer, and the method's return value is what
            // is shown.
            InterfaceVars = objlistDSN.BuildInterfaceVars(ref InIndVal,ref PerfRowCount,ref InterfaceVars);
            this.tbAux.Text = InterfaceVars ;
            return ;
        }

        private void Aux_OutInterface()
        {
            int OutIndVal = 2 ;
            string InterfaceVars ;
            int PerfRowCount = 1 ;
            // The array size is validated before the save dialog opens, so bad input shows an
            // error without prompting for a file.
            try {
                PerfRowCount = System.Convert.ToInt32(this.tbArraySize.Text) ;
            }catch (Exception ex) {
                DisplayError(ex.Message);
                return ;
            }
            System.Windows.Forms.SaveFileDialog saveDlg = new System.Windows.Forms.SaveFileDialog();
            saveDlg.Title = "Generate Output Interface Variables";
            saveDlg.FileName = "OutputInterfaceVariables";
            saveDlg.DefaultExt = "cpy";
            saveDlg.Filter = "Copybook files(*.cpy)|*.cpy|All files|*.*";
            saveDlg.CheckFileExists = false;
            // Cancelling the dialog leaves tbAux as it was.
            if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                string CopybookPath = saveDlg.FileName ;
                // The save path goes in through the CopybookPath argument, where the input variant
                // passes an empty buffer instead.
                InterfaceVars = objlistDSN.BuildInterfaceVars(ref OutIndVal,ref PerfRowCount,ref CopybookPath);
                this.tbAux.Text = InterfaceVars ;
            }
            return ;
        }

        /// <summary>
        /// DetermineType maps the node kind to 1 database, 2 table, 3 column or 4 function, then
        /// adds 8 when the node is unchecked. For example, an unchecked column gives 3 + 8 = 11 and
        /// an unchecked table gives 10. It writes the SelectType field as well as returning it. If
        /// Tagtype matches no kind, such as " " from an untagged node, the field's previous value
        /// is kept and still gets 8 added when unchecked.
        /// </summary>
        private int DetermineType(string SelectName, string Tagtype, bool myCheck)
        {
            switch (Tagtype) {
                case Lit_DB:
                    SelectType = 1;
                    break;
                case Lit_Table:
                    SelectType = 2;
                    break;
                case Lit_Col:
                    SelectType = 3;
                    break;
                case Lit_Func:
                    SelectType = 4;
                    break;
            }
            if (myCheck == false) {
                SelectType =SelectType + 8;
            }
            return SelectType;
        }

        private void ctxConnect_Click(object sender, EventArgs e)
        {
            // The context-menu version of the double-click toggle; flipping Checked makes
            // AfterCheck connect or disconnect.
            bool my_Value = tv.SelectedNode.Checked;
            if (my_Value == true) {
                tv.SelectedNode.Checked = false;
            }else {
                tv.SelectedNode.Checked = true;
            }
            return ;
        }

        private void ctxNewQuery_Click(object sender, EventArgs e)
        {
            return ;
        }

        private void ctxProp_Click(object sender, EventArgs e)
        {
            int errflag = 0;
            int indvalue = 0;
            int indvalue2 = 0;
            frmDSNProp OpenForm = new frmDSNProp();
            string DescriptionMsg = " ";
            string ValueMsg = " ";
            // Properties are asked for 1-based until DisplayProperties returns nonzero. Each
            // returned pair is handed to the form's setters in order, and the dialog is shown once
            // after the loop ends.
            while (errflag == 0) {
                indvalue = indvalue + 1;
                errflag = objlistDSN.DisplayProperties(ref DescriptionMsg, ref ValueMsg, ref indvalue, ref indvalue2);
                if (errflag == 0) {
                    OpenForm.DsnDescription = DescriptionMsg;
                    OpenForm.DsnValue = ValueMsg;
                }
            }
            OpenForm.ShowDialog();
            OpenForm.Dispose();
            return ;
        }

        private void cmSelectAll_Click(object sender, EventArgs e)
        {
            // With no selected node, nothing happens.
            System.Windows.Forms.TreeNode myNode = tv.SelectedNode;
            if (myNode == null) {
                return ;
            }
            // Only direct children are visited. Each child checked here raises AfterCheck and goes
            // through ProcessSelect on its own, and children already checked are skipped.
            foreach (System.Windows.Forms.TreeNode chldnode in myNode.Nodes) {
                if ( !chldnode.Checked) {
                     chldnode.Checked = true;
                }
            }
            return ;
        }

        private void cmSelectReq_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.TreeNode myNode = tv.SelectedNode;
            if (myNode == null) {
                return ;
            }
            // For each child, the same tag parsing as tv_AfterCheck recomputes SelectType, and
            // RequiredCol and NumericCol are updated as a side effect.
            foreach (System.Windows.Forms.TreeNode chldnode in myNode.Nodes) {
                string nodeName;
                string OldTagType = " ";
                object MyTag;
                bool my_check;
                string[] MyTags;
                nodeName = chldnode.Text;
                OldTagType = " ";
                MyTag = chldnode.Tag;
                my_check = chldnode.Checked;
                MyTags = chldnode.Tag as string[];
                if (MyTag != null) {
                    OldTagType = MyTags[0];
                    RequiredCol = MyTags[1];
                    NumericCol = MyTags[2];
                }
                SelectType = DetermineType(nodeName, OldTagType, my_check);
                // 11 is an unchecked column, so only unchecked columns whose required flag is "Y"
                // get checked. Each one then runs through AfterCheck as if clicked. This menu item
                // is shown only when QueryType is 4.
                if (SelectType == 11) {
                    if (RequiredCol == "Y") {
                        if ( !chldnode.Checked) {
                            chldnode.Checked = true;
                        }
                    }
                }
            }
            return ;
        }

        /// <summary>
        /// The aggregate handlers differ only in funcType, 1 to 5, and the name prefix. The
        /// argument is SelectedName, which is the node most recently handled by tv_AfterCheck, not
        /// necessarily the current selection.
        /// </summary>
        private void cmSum_Click(object sender, EventArgs e)
        {
            int funcType = 1;
            string funcArg = SelectedName;
            string funcPrefix = "SUM_";
            AddFunction(funcType, funcArg, funcPrefix);
            return ;
        }

        private void cmAvg_Click(object sender, EventArgs e)
        {
            int funcType = 2;
            string funcArg = SelectedName;
            string funcPrefix = "AVG_";
            AddFunction(funcType, funcArg, funcPrefix);
            return ;
        }

        private void cmMax_Click(object sender, EventArgs e)
        {
            int funcType = 3;
            string funcArg = SelectedName;
            string funcPrefix = "MAX_";
            AddFunction(funcType, funcArg, funcPrefix);
            return ;
        }

        private void cmMin_Click(object sender, EventArgs e)
        {
            int funcType = 4;
            string funcArg = SelectedName;
            string funcPrefix = "MIN_";
            AddFunction(funcType, funcArg, funcPrefix);
            return ;
        }

        private void cmCount_Click(object sender, EventArgs e)
        {
            // COUNT is funcType 5, the last of the codes passed to AddFunction by these handlers.
            int funcType = 5;
            string funcArg = SelectedName;
            string funcPrefix = "COUNT_";
            AddFunction(funcType, funcArg, funcPrefix);
            return ;
        }

        private void toolBar1_ButtonClick(System.Object sender, ToolBarButtonClickEventArgs e)
        {
            string dummy;
            // Each button branch returns as soon as it has run, so at most one action happens per
            // click.
            if ((e.Button == this.btnRunQuery)) {
                dummy = " ";
                ProcessRunQuery(dummy);
                return;
            }
            if ((e.Button == this.btnInsert)) {
                // Tab 5 inserts the generated auxiliary text, and every other tab inserts the
                // query text.
                switch (this.tabControl1.SelectedIndex) {
                    case 0:
                        InsertCode(this.tbQuery.Text);
                        break;
                    case 5:
                        InsertCode(this.tbAux.Text);
                        break;
                    default:
                        InsertCode(this.tbQuery.Text);
                        break;
                }
                return;
            }
            if (e.Button == this.btnNewQuery) {
                // A new query needs an active connection and a remembered connection node.
                // Otherwise the click does nothing.
                if (IsConnected == false) {
                    return;
                }
                if ((this.ConnectNode != null)) {
                    tv.SelectedNode = this.ConnectNode;
                    // The node is reselected and then unchecked without setting skipCheck.
                    // AfterCheck therefore sees type 9 and runs DisconnectLogic, which makes New
                    // Query a disconnect.
                    this.ConnectNode = null;
                    tv.SelectedNode.Checked = false;
                    return ;
                }
                return ;
            }
            if ((e.Button == this.btnDSN)) {
                string dummy2 = " ";
                ProcessEditor(dummy2);
                return;
            }
            return ;
        }

        private int CreateNewQuery(string NameSelected, string ErrMsg, int NumCols, int TypeQuery)
        {
            // A positive return from NewQuery is an error code passed straight back. ProcessSelect
            // shows Err0006 for 1, Err0007 for 2, and the message buffer otherwise.
            int NextCase = objlistDSN.NewQuery(ref NameSelected, ref ErrMsg, ref NumCols, ref TypeQuery);
            if (NextCase > 0) {
                return NextCase;
            }
            int step1 = 0;
            if (step1 == 0) {
                this.listView1.View = System.Windows.Forms.View.Details;
                this.listView1.CheckBoxes = true;
                this.listView1.GridLines = true;
                // The list view and both column combos are emptied before UpdateTree so that the
                // new query's columns replace the old ones.
                this.listView1.Items.Clear();
                this.cbColumn1.Items.Clear();
                this.cbColumn2.Items.Clear();
            }
            IsFunction = false;
            UpdateTree();
            this.btnRunQuery.Enabled = true;
            this.btnRunQuery.ImageIndex = 7;
            ctxRun.Enabled = true;
            // Setting cbType to 0 before cbColumn1 means cbColumn1's change handler sees type 0
            // and copies the first column's host variable name into the target box. These
            // SelectedIndex = 0 assignments need at least one item in each combo.
            cbCond.SelectedIndex = 0;
            cbType.SelectedIndex = 0;
            rbAnd.Checked = true;
            cbColumn1.SelectedIndex = 0;
            cbColumn2.SelectedIndex = 0;
            cbStatements.SelectedIndex = 0;
            // A new query returns the snippet generator to type 0 with rbESQL checked.
            typeGen = 0;
            rbESQL.Checked = true;
            return NextCase;
        }

        private void UpdateColInfo(string ColName, string ColType, int ColPrecision, int ColScale, string ColHVNm, string ColIVNm, int ColSelect)
        {
            // The sub-item layout is 0 name, 1 type, 2 precision, 3 scale, 4 host variable name
            // and 5 indicator variable name. pbEdit_Click and the cbColumn1 handler read this
            // layout by index.
            System.Windows.Forms.ListViewItem  lvitem = new System.Windows.Forms.ListViewItem(ColName);
            lvitem.SubItems.Add(ColType);
            lvitem.SubItems.Add(ColPrecision.ToString());
            lvitem.SubItems.Add(ColScale.ToString());
            lvitem.SubItems.Add(ColHVNm);
            lvitem.SubItems.Add(ColIVNm);
            // Rows added while IsFunction is set start checked and are kept out of both column
            // combos, so they cannot be used in criteria.
            if (IsFunction) {
                 lvitem.Checked = true;
            }
            this.listView1.Items.Add(lvitem);
            if (IsFunction == false) {
                this.cbColumn1.Items.Add(ColName);
                this.cbColumn2.Items.Add(ColName);
            }

        }

        private void ProcessSelect()
        {
            string MsgBuf = " ";
            string DescrpBuf = " ";
            string NameBuf = " ";
            int NextCase = 0;
            int indvalue = 0;
            int MyIndex;
            int DefType;
            frmSelectType OpenType;
            int TypeOfOperation;
            string OldCursorName ;
            string OldSPName ;
            int CheckValue;
            switch (SelectType) {
                case 1:
                    // Only one connection is allowed. A second database check shows Err0004, and
                    // the check is undone with skipCheck set.
                    if (IsConnected == false) {
                        ConnectInfo = " ";
                        NextCase = objlistDSN.ConnectDB(ref SelectedName, ref MsgBuf, ref NameBuf, ref ConnectInfo);
                        if (NextCase != 0) {
                            DisplayError(MsgBuf);
                            // skipCheck is set before unchecking so that the resulting AfterCheck
                            // event returns early instead of treating the uncheck as a disconnect.
                            skipCheck = true;
                            tv.SelectedNode.Checked = false;
                        }else {
                            GetRegistryInfo();
                            if (AutoCatalog == 1) {
                                AutoCatalogInfo(ConnectInfo);
                            }
                            // The connected node is remembered so that the New Query button can
                            // uncheck it later to disconnect.
                            this.ConnectNode = tv.SelectedNode;
                            // NextCase is 0 on entry after a successful ConnectDB. Tables are then
                            // fetched 1-based until ListTables returns nonzero, and each becomes a
                            // child node tagged with Lit_Table and blank flags.
                            while (NextCase == 0) {
                                indvalue =indvalue + 1;
                                NextCase =objlistDSN.ListTables(ref indvalue, ref NameBuf, ref DescrpBuf);
                                if (NextCase == 0) {
                                    System.Windows.Forms.TreeNode chldNode = new System.Windows.Forms.TreeNode(NameBuf);
                                    string[] MyTagBox = {Lit_Table, " ", " "};
                                    chldNode.Tag = MyTagBox;
                                    tv.SelectedNode.Nodes.Add(chldNode);
                                    chldNode.ImageIndex = 1;
                                }
                            }
                            tv.SelectedNode.Expand();
                            this.ctxProp.Enabled = true;
                            this.ctxNewQuery.Enabled = true;
                            IsConnected = true;
                        }
                    }else {
                        DisplayMessage("Err0004");
                        skipCheck = true;
                        tv.SelectedNode.Checked = false;
                    }
                    break;
                case 2:
                    // The first table starts a query. ReturnCurName is called with operation 1 to
                    // read the current cursor and SP names into the dialog, and with operation 2
                    // to store the user's choices.
                    if (NumTbls == 0) {
                        OpenType = new frmSelectType() ;
                        TypeOfOperation = 1;
                        OldCursorName = " ";
                        OldSPName = " ";
                        objlistDSN.ReturnCurName(ref OldCursorName, ref OldSPName, ref SPFlag, ref TypeOfOperation);
                        OpenType.CursorName = OldCursorName;
                        OpenType.SPName = OldSPName;
                        GetRegistryInfo();
                        OpenType.SetTypeGen = TypeGen;
                        // The stored procedure option is offered only when SPFlag is nonzero and
                        // TypeGen is 0. The dialog's final setting is then stored back as SPFlag 1
                        // or 0.
                        if (SPFlag == 0) {
                            OpenType.GenSPAllowed = false;
                        }else {
                            if (TypeGen == 0) {
                                OpenType.GenSPAllowed = true;
                            }else {
                                OpenType.GenSPAllowed = false;
                            }
                        }
                        if (OpenType.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                            QueryType = OpenType.GetQueryType;
                            OldCursorName = OpenType.CursorName;
                            OldSPName = OpenType.SPName;
                            bool GenSP = OpenType.GenSPAllowed;
                            if (GenSP == true) {
                                SPFlag = 1;
                            }else {
                                SPFlag = 0;
                            }
                            TypeOfOperation = 2;
                            objlistDSN.ReturnCurName(ref OldCursorName, ref OldSPName, ref SPFlag, ref TypeOfOperation);
                            NextCase =CreateNewQuery(SelectedName, MsgBuf, NumCols, QueryType);
                            if (NextCase > 0) {
                                switch (NextCase) {
                                    case 1:
                                        DisplayMessage("Err0006");
                                        break;
                                    case 2:
                                        DisplayMessage("Err0007");
                                        break;
                                    default:
                                        DisplayError(MsgBuf);
                                        break;
                                }
                                // Any failure from CreateNewQuery, or a cancelled dialog, undoes
                                // the table check with skipCheck set. NumTbls is then still 0, so
                                // the next table check starts over.
                                skipCheck = true;
                                tv.SelectedNode.Checked = false;
                            }else {
                                TableSelected = SelectedName;
                                objlistDSN.BuildQuery(ref SQLQuery);
                                this.tbQuery.Text = SQLQuery;
                                this.tbQuery.Enabled = true;
                                DisplayTabInfo();
                                // After the first table succeeds, NumTbls becomes nonzero, so
                                // later table checks take the AddTableToQuery branch below.
                                NumTbls++;
                                tv.ContextMenu = cmTable2;
                                this.cmSelectAll.Enabled = true;
                                this.btnInsert.Enabled = true;
                                this.btnInsert.ImageIndex = 8;
                                this.ctxPaste.Enabled = true;
                                if (QueryType == 4) {
                                    this.cmSelectReq.Visible = true;
                                    this.cmSelectReq.Enabled = true;
                                }else {
                                    this.cmSelectReq.Enabled = false;
                                    this.cmSelectReq.Visible = false;
                                }
                            }
                        }else {
                            skipCheck = true;
                            tv.SelectedNode.Checked = false;
                        }
                        OpenType.Dispose();
                    }else {
                        // Extra tables are refused with Err0005 when QueryType is 3, 4 or 5 or
                        // TypeGen is above 0. Other query types add the table through
                        // AddTableToQuery.
                        if (QueryType == 3 || QueryType == 4 || QueryType == 5 || TypeGen > 0) {
                            DisplayMessage("Err0005");
                            skipCheck = true;
                            tv.SelectedNode.Checked = false;
                        }else {
                            AddTableToQuery(SelectedName);
                        }
                    }
                    break;
                case 3:
                case 4:
                case 11:
                case 12:
                    MyIndex =IndexSelect ;
                    // ProcessColumn returns the resulting type and sets MyIndex to a 1-based row,
                    // so row MyIndex - 1 of listView1 is updated. A returned 11 checks that row,
                    // and any other value unchecks it.
                    DefType =objlistDSN.ProcessColumn(ref SelectedName, ref SelectType, ref MyIndex);
                    CheckValue =MyIndex - 1 ;
                    if (DefType ==11) {
                        this.listView1.Items[CheckValue].Checked = true;
                    }else {
                        this.listView1.Items[CheckValue].Checked = false;
                    }
                    // SelectType is overwritten with ProcessColumn's result, so later code reading
                    // the field sees that value rather than the one from DetermineType.
                    SelectType = DefType;
                    // The sort tab is refreshed only for QueryType 1 or 6; the query text is
                    // rebuilt for every column change.
                    if (QueryType == 1 || QueryType == 6) {
                        UpdateSortTab();
                    }
                    objlistDSN.BuildQuery(ref SQLQuery);
                    this.tbQuery.Text = SQLQuery;
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    // Types 5 to 8 take no action.
                    break;
                case 9:
                    // 9 is an unchecked database node, which disconnects; 10 is an unchecked
                    // table, which is dropped from the query.
                    DisconnectLogic();
                    break;
                case 10:
                    DropTable(SelectedName);
                    break;
            }
        }

    }
}
