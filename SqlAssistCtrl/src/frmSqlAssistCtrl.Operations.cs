/*
 * Builds an SQL query from tree selections and shows the results. Table picks, dropped tables,
 * added functions and host variables go to objlistDSN, and its numbered lists are read back into
 * the tree, list boxes, list views and query text. Many readers call an objlistDSN method with a
 * counter that starts at 1, and they stop at the first nonzero status, so each list is rebuilt
 * from empty after Clear. Shared fields such as QueryType, NumTbls, IsFunction, SQLQuery and
 * skipCheck carry state between these steps, and BuildDsnList resets them when Disconnect runs.
 * InsertCode writes generated text into the active editor document, and registry options read by
 * GetRegistryInfo set the exit prompt and the letter case of the auxiliary statements.
 */
namespace SqlAssistCtrl
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  public partial class frmSqlAssistCtrl : UserControl
  {
    /// <summary>
    /// Returns 0 only when a result grid was filled. It returns 1 in four cases: CheckHostVar
    /// throws, ProcessHV returns 2, RunQuery reports failure, or QueryType is 3, 4 or 5, which skip
    /// the grid. InfoMsg is a value parameter, so the caller's string is never changed.
    /// </summary>
    private int
    ProcessRunQuery(string InfoMsg)
    {
      int IsHostVar = 0;

      try
      {
        // SQLQuery is passed by ref, so the call can replace the shared query text. A positive
        // result sends control to ProcessHV before the run.
        IsHostVar = objlistDSN.CheckHostVar(ref SQLQuery);
      }
      catch (Exception ex)
      {
        DisplayError("Unexpected system error = " + ex.Message);
        return (1);
      }

      if (IsHostVar > 0)
      {
        // ProcessHV returns 2 when a literal dialog is cancelled or when an objlistDSN call inside
        // it returns 2. Any other outcome goes on to run the query.
        if (ProcessHV(InfoMsg) == 2)
        {
          return (1);
        }
      }
      // A positive RunQuery result means failure. Its message comes back in InfoMsg and is shown
      // before the method returns 1.
      if (objlistDSN.RunQuery(ref InfoMsg) > 0)
      {
        DisplayError(InfoMsg);
        return (1);
      }
      else if (QueryType == 3 || QueryType == 4 || QueryType == 5)
      {
        return (1);
      }
      int column_info = 0;
      int top;

      top = 0;

      lvResults.BeginUpdate();
      lvResults.View = System.Windows.Forms.View.Details;
      lvResults.CheckBoxes = false;
      lvResults.GridLines = true;
      lvResults.Columns.Clear();
      lvResults.Items.Clear();

      // g is only used to measure header text in the list view's font. It is disposed right after
      // the header loop.
      System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(lvResults.Handle);

      // Headers are requested one at a time with top counting from 1. A 0 result means InfoMsg
      // holds a header name, and the first nonzero result ends the loop. With three columns, and
      // if DisplayHeaders leaves top unchanged, top ends at 4.
      while (column_info == 0)
      {
        top++;
        column_info = objlistDSN.DisplayHeaders(ref InfoMsg, ref top);
        if (column_info == 0)
        {
          System.Drawing.SizeF str_size = new System.Drawing.SizeF();
          str_size = g.MeasureString(InfoMsg, lvResults.Font);
          // The column width is four times the measured header text width, room for the data.
          lvResults.Columns.Add(InfoMsg, System.Convert.ToInt16(str_size.Width) * 4, System.Windows.Forms.HorizontalAlignment.Left);
        }
      }
      g.Dispose();

      int eol = 0;
      FirstTime = false;
      string ColData = " ";
      int ColRow = 0;
      int Colnum = 0;
      int LastRow = 1;
      // SaveCol holds the column count: top ends at 4 for three headers, so SaveCol is 3. top then
      // restarts at 0 as a running cell index for DisplayData.
      int SaveCol = top - 1;
      top = 0;

      // Cells are read by running index. DisplayData returns the cell text, its row and its column
      // through ref, and a nonzero result ends the loop. top is passed by value to lvAddColItem,
      // so this loop still steps through cells 2 to n of each row itself. Those cells fail the
      // Colnum == 1 test and are skipped. With three columns, cell 1 adds row 1, cells 2 and 3 are
      // skipped, and cell 4 adds row 2.
      while (eol == 0)
      {
        top++;
        Colnum = top;
        eol = objlistDSN.DisplayData(ref ColData, ref ColRow, ref Colnum);
        // LastRow starts at 1 and advances only after a row is added. An item is therefore created
        // only for column 1 of the next expected row, and each row is added once.
        if (ColRow == LastRow && Colnum == 1)
        {
          System.Windows.Forms.ListViewItem lvName = new System.Windows.Forms.ListViewItem();
          lvName.Text = ColData;
          lvAddColItem(lvName, top, ColRow, Colnum, SaveCol, ColData);
          lvResults.Items.Add(lvName);
          LastRow++;
        }
      }

      // Columns and Items were cleared after BeginUpdate above, so every run rebuilds the grid
      // from nothing.
      lvResults.EndUpdate();
      lvResults.Refresh();
      tabControl1.SelectedIndex = 1;
      return (0);
    }
    /// <summary>
    /// Adds columns 2 through SaveCol of one row as subitems. It asks DisplayData for cells
    /// HeaderNum+1, HeaderNum+2 and so on: with HeaderNum 4 and SaveCol 3 it reads cells 5 and 6.
    /// All parameters are copies, so nothing read here moves the caller's counters. When SaveCol is
    /// below 2 the loop does not run, and the row keeps only its first column.
    /// </summary>
    private void lvAddColItem(System.Windows.Forms.ListViewItem lvName, int HeaderNum, int ColRow, int Colnum, int SaveCol, string ColData)
    {
      for (int i = 2; i <= SaveCol; i++)
      {
        HeaderNum++;
        Colnum = HeaderNum;
        objlistDSN.DisplayData(ref ColData, ref ColRow, ref Colnum);
        lvName.SubItems.Add(ColData);
      }
    }
    /// <summary>
    /// Walks host variables by number from 1. Each ReplaceHostVar status of 0 supplies a column
    /// name, type, precision, scale, prefix and suffix for a frmEditLiteral dialog. OK stores the
    /// entered literal through UpdateLiteral, and that call's status decides whether the loop goes
    /// on. Any other dialog result sets status 2. Only 2 or 0 is returned, so every other end
    /// status looks like success to the caller.
    /// </summary>
    private int ProcessHV(string InfoMsg)
    {
      int Status = 0;
      int NHV = 0;
      string ColName = " ";
      string Type = " ";
      string Precision = " ";
      string ScaleSize = " ";
      string PreFix = " ";
      string SuFfix = " ";
      string Literal = " ";

      while (Status == 0)
      {
        NHV++;
        Status = objlistDSN.ReplaceHostVar(ref NHV, ref ColName, ref Type, ref Precision,
                                           ref ScaleSize, ref PreFix, ref SuFfix);
        if (Status == 0)
        {
          frmEditLiteral frmLiteral = new frmEditLiteral();
          frmLiteral.LitPrefix = PreFix;
          frmLiteral.LitSuffix = SuFfix;
          frmLiteral.ColumnName = ColName;
          frmLiteral.ColumnType = Type;
          frmLiteral.Precision = Precision;
          frmLiteral.ScaleSize = ScaleSize;

          if (frmLiteral.ShowDialog() == System.Windows.Forms.DialogResult.OK)
          {
            Literal = frmLiteral.Literal;
            Status = objlistDSN.UpdateLiteral(ref NHV, ref Literal);
          }
          else
          {
            // Status 2 ends the loop, and ProcessRunQuery treats it as a cancel.
            Status = 2;
          }
          // A form shown with ShowDialog is not disposed when it closes, so it is disposed here on
          // every pass.
          frmLiteral.Dispose();
        }
      }
      if (Status == 2)
      {
        return Status;
      }
      return (0);
    }
    /// <summary>
    /// Rebuilds lbCriteria from ListCriteria, numbering from 1 until the first nonzero status, then
    /// resets both condition drop-downs to their first entry.
    /// </summary>
    private void UpdateCriteriaList()
    {
      int ListStatus = 0;
      int Cnt = 0;
      string CritName = " ";

      lbCriteria.BeginUpdate();
      lbCriteria.Items.Clear();
      while (ListStatus == 0)
      {
        Cnt++;
        ListStatus = objlistDSN.ListCriteria(ref Cnt, ref CritName);
        if (ListStatus == 0)
        {
          lbCriteria.Items.Add(CritName);
        }
      }
      lbCriteria.EndUpdate();

      /* Initalize the drop down boxes */
      cbCond.SelectedIndex = 0;
      cbType.SelectedIndex = 0;
    }
    /// <summary>
    /// Rebuilds lbSelect from BuildSortList and lbOrderBy from BuildOrderList with the same counter
    /// scheme, then shows the sort controls.
    /// </summary>
    private void UpdateSortTab()
    {
      int getList = 0;
      int Cnt = 0;
      string ColName = " ";

      lbSelect.BeginUpdate();
      lbSelect.Items.Clear();
      while (getList == 0)
      {
        Cnt++;
        getList = objlistDSN.BuildSortList(ref Cnt, ref ColName);
        if (getList == 0)
        {
          lbSelect.Items.Add(ColName);
        }
      }
      lbSelect.EndUpdate();

      // Without this reset, getList would still hold the first loop's nonzero end status, and
      // lbOrderBy would stay empty.
      Cnt = 0;
      getList = 0;
      lbOrderBy.BeginUpdate();
      lbOrderBy.Items.Clear();
      while (getList == 0)
      {
        Cnt++;
        getList = objlistDSN.BuildOrderList(ref Cnt, ref ColName);
        if (getList == 0)
        {
          lbOrderBy.Items.Add(ColName);
        }
      }
      lbOrderBy.EndUpdate();
      ShowSortTabInfo();
    }
    /// <summary>
    /// DisplayTabInfo and ShowSortTabInfo between them show again every control hidden here.
    /// </summary>
    private void HideTabs()
    {
      tbQuery.Hide();
      lvResults.Hide();
      listView1.Hide();
      groupBox2.Hide();
      cbColumn1.Hide();
      cbCond.Hide();
      cbType.Hide();
      tbTargetValue.Hide();
      lbCriteria.Hide();
      rbAnd.Hide();
      rbOR.Hide();
      pbEdit.Hide();
      pbAdd.Hide();
      pbDrop.Hide();
      label1.Hide();
      label2.Hide();
      label3.Hide();
      label4.Hide();
      lbSelect.Hide();
      lbOrderBy.Hide();
      cbUseInts.Hide();
      rbAsc.Hide();
      rbDesc.Hide();
      pbAddSort.Hide();
      pbDropSort.Hide();
      label5.Hide();
      label6.Hide();
      groupBox3.Hide();
      groupBox1.Hide();
      cbStatements.Hide();
      rbESQL.Hide();
      rbEADO_disc.Hide();
      rbEADO_con.Hide();
      tbAux.Hide();
      tbArraySize.Hide();
      label7.Hide();
    }
    private void ShowSortTabInfo()
    {
      lbSelect.Show();
      lbOrderBy.Show();
      cbUseInts.Show();
      rbAsc.Show();
      rbDesc.Show();
      pbAddSort.Show();
      pbDropSort.Show();
      label5.Show();
      label6.Show();
      groupBox3.Show();
    }
    /// <summary>
    /// QueryType is passed by ref, so adding a table can change the query kind that later code
    /// tests. AddTable's status picks the branch. Any status other than 0 or 1 shows no dialog, and
    /// the method returns 0 in every case.
    /// </summary>
    private int AddTableToQuery(string TblSelected)
    {
      int TblListStatus = 0;
      ErrorMsg objMsg = new ErrorMsg();
      string InfoMsg = " ";

      int TblStatus = objlistDSN.AddTable(ref TblSelected, ref InfoMsg, ref TblListStatus, ref QueryType);

      frmJoinPopUp frmJoin = new frmJoinPopUp();

      switch (TblStatus)
      {
        case 0:           //multiple tables
          frmJoin.DisplayJoinCriteria = true;
          InfoMsg = objMsg.GetMessage("Msg0008");
          frmJoin.JoinMsg = InfoMsg;
          string AddedJoin = " ";
          int JoinCnt = 0;
          int getList = 0;
          // Join descriptions go to the dialog one per assignment to AddJoinInfo, numbered from 1
          // until DisplayJoinInfo returns nonzero.
          while (getList == 0)
          {
            JoinCnt++;
            getList = objlistDSN.DisplayJoinInfo(ref JoinCnt, ref AddedJoin);
            if (getList == 0)
            {
              frmJoin.AddJoinInfo = AddedJoin;
            }
          }
          // Answering No removes the join through DropJoin, but the table stays in the query and
          // NumTbls still rises.
          if (frmJoin.ShowDialog() == System.Windows.Forms.DialogResult.No)
          {
            getList = objlistDSN.DropJoin();
          }

          NumTbls++;
          // With IsFunction false, UpdateTree adds plain column nodes rather than checked function
          // nodes.
          IsFunction = false;
          UpdateCriteriaList();
          UpdateTree();
          frmJoin.Dispose();
          break;
        case 1:           //first one
          frmJoin.DisplayJoinCriteria = false;
          InfoMsg = objMsg.GetMessage("Msg0009");
          frmJoin.JoinMsg = InfoMsg;
          // Any answer other than Yes removes the table again. skipCheck is set just before
          // Checked changes, the same order DropTable and DisconnectLogic use.
          if (frmJoin.ShowDialog() == DialogResult.Yes)
          {
            IsFunction = false;
            UpdateTree();
          }
          else
          {
            TblStatus = objlistDSN.DropTable(ref TblSelected, ref InfoMsg);
            skipCheck = true;
            tv.SelectedNode.Checked = false;
          }
          frmJoin.Dispose();
          break;
      }
      return (0);
    }
    /// <summary>
    /// Adds a child node under the selected node for each column ListCols returns, and records each
    /// column through UpdateColInfo. It then regenerates SQLQuery and shows it. A node must be
    /// selected. Each tag is a three-string array of kind, key letter and type letter; UpdateTags
    /// reads element 1 into RequiredCol and element 2 into NumericCol.
    /// </summary>
    private void UpdateTree()
    {
      int ListColStatus = 0;
      int ColPrecision = 0;
      int Cnt = 0;
      int ColScale = 0;
      string ColHVName = " ";
      string ColIVName = " ";
      string ColType = " ";
      int IsKey = 0;
      string ContextKey = " ";
      string ContextType = " ";
      int TypeClass = 0;

      while (ListColStatus == 0)
      {
        Cnt++;
        string ColName = " ";

        ListColStatus = objlistDSN.ListCols(ref ColName, ref ColType, ref ColPrecision, ref ColScale,
                                            ref ColHVName, ref ColIVName, ref Cnt, ref IsKey, ref TypeClass);
        if (ListColStatus == 0)
        {
          TreeNode NewColNode = new TreeNode(ColName);
          // ContextKey and ContextType are declared outside the loop. An IsKey other than 0 or 1
          // therefore keeps the previous column's letter, or a space for the first column.
          string[] objType = { Lit_Col, " ", " " };
          switch (IsKey)
          {
            case 0:
              ContextKey = "N";
              break;
            case 1:
              ContextKey = "Y";
              break;
          }
          objType[1] = ContextKey;
          // Type classes 1 to 5 map to C, B, N, U and F, and any other value also gives U.
          // UpdateTags shows Sum and Avg only for N, which is class 3.
          switch (TypeClass)
          {
            case 1:
              ContextType = "C";
              break;
            case 2:
              ContextType = "B";
              break;
            case 3:
              ContextType = "N";
              break;
            case 4:
              ContextType = "U";
              break;
            case 5:
              ContextType = "F";
              break;
            default:
              ContextType = "U";
              break;
          }
          objType[2] = ContextType;
          // Function columns are added already checked and tagged with Lit_Func instead of
          // Lit_Col.
          if (IsFunction == true)
          {
            NewColNode.Checked = true;
            objType[0] = Lit_Func;
          }
          NewColNode.Tag = objType;
          tv.SelectedNode.Nodes.Add(NewColNode);
          NewColNode.ImageIndex = 3;
          UpdateColInfo(ColName, ColType, ColPrecision, ColScale, ColHVName, ColIVName, Cnt);
        }
      }
      tv.SelectedNode.Expand();
      // BuildQuery writes the regenerated text into the shared SQLQuery, which ProcessRunQuery
      // later runs.
      objlistDSN.BuildQuery(ref SQLQuery);
      tbQuery.Text = SQLQuery;
    }
    private void DisplayError(string ErrMsg)
    {
      System.Windows.Forms.MessageBox.Show(ErrMsg, this.ToolTitle,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
      return;
    }
    /* Split the connection string that has been composed of tokens */
    public string SplitConnectInfo(string SplitType, string ConnectInfo)
    {
      // Splits on ';', splits each token on '=', and returns the piece after the first piece equal
      // to SplitType, even if that piece is in a later token. For "DSN=db1;UID=u1" and "UID" it
      // returns "u1"; for "UID;PWD=x" it returns "PWD". It returns null when SplitType is absent
      // or nothing follows it. Matching is exact and case-sensitive.
      char[] delimiter = new Char[] { ';' };
      char[] delimiter2 = new Char[] { '=' };
      string[] TokenString;
      string[] NameToken;
      bool FoundName;

      FoundName = false;
      TokenString = ConnectInfo.Split(delimiter);
      foreach (string s in TokenString)
      {
        NameToken = s.Split(delimiter2);
        foreach (string t in NameToken)
        {
          if (t == SplitType)
          {
            FoundName = true;
          }
          else if (FoundName == true)
          {
            return t;
          }
        }
      }
      return null;
    }
    /* format the connection string based upon ODBC driver */
    public string BuildConnect()
    {
      // Builds an EXEC SQL CONNECT block from the DSN, UID and PWD parts of ConnectInfo. DSN db1,
      // UID u1 and PWD p1 give CONNECT TO 'db1' USER 'u1.p1'.
      string ConnectString = "EXEC SQL \r\n    CONNECT TO '";
      string DSNName = SplitConnectInfo("DSN", ConnectInfo);
      string UIDName = SplitConnectInfo("UID", ConnectInfo);
      string PWDName = SplitConnectInfo("PWD", ConnectInfo);

      ConnectString += DSNName;
      ConnectString += "' ";
      // The USER clause is added only when UIDName sorts after a single space. string.Compare
      // ranks null below every string, so a missing UID leaves the clause out.
      int result = string.Compare(UIDName, " ");
      if (result > 0)
      {
        ConnectString += "\r\n    USER '";
        ConnectString += UIDName;
        ConnectString += "." + PWDName + "' ";
      }
      ConnectString += "\r\nEND-EXEC \r\n";

      return ConnectString;
    }
    public void AddFunction(int FuncType, string ColName, string FuncName)
    {
      char[] delimiter = new Char[] { '.' };
      string[] SplitColString;
      string SplitFuncName;
      int TotalItems;
      string Column;
      int i;
      int j;

      // The name checked is FuncName followed by the part after the first dot, so "Sum" and
      // "T.Amt" give "SumAmt". A ColName with no dot makes the index throw
      // IndexOutOfRangeException.
      SplitColString = ColName.Split(delimiter);
      SplitFuncName = FuncName + SplitColString[1];

      TotalItems = listView1.Items.Count;
      Column = " ";
      // An exact match with any item text in listView1 ends the method without adding the function
      // again.
      for (i = 0; i < TotalItems; i++)
      {
        Column = listView1.Items[i].Text;
        j = string.Compare(Column, SplitFuncName);
        if (j == 0)
        {
          return;
        }
      }

      // Only a status of 0 refreshes the tree and the sort lists. IsFunction is set first, so the
      // new nodes come out checked.
      int NativeStatus = objlistDSN.AddFunction(ref FuncType, ref ColName);
      if (NativeStatus == 0)
      {
        IsFunction = true;
        UpdateTree();
        UpdateSortTab();
      }
    }
    public void DropTable(string TblSelected)
    {
      string InfoMsg = " ";
      int LastTable = 0;

      // A positive DetermineType result triggers the Msg0010 Yes/No prompt. Answering No re-checks
      // the node with skipCheck set and leaves the table in the query.
      int CheckErr = objlistDSN.DetermineType(ref TblSelected, ref LastTable);
      if (CheckErr > 0)
      {
        ErrorMsg objMsg = new ErrorMsg();
        InfoMsg = objMsg.GetMessage("Msg0010");
        DialogResult response;
        response = System.Windows.Forms.MessageBox.Show(InfoMsg, this.ToolTitle,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question);

        if (response == DialogResult.No)
        {
          skipCheck = true;
          this.tv.SelectedNode.Checked = true;
          return;
        }
      }

      // A nonzero status shows InfoMsg and stops before any control is rebuilt.
      int DropStatus = objlistDSN.DropTable(ref TblSelected, ref InfoMsg);
      if (DropStatus != 0)
      {
        DisplayError(InfoMsg);
        return;
      }

      TreeNode moveToNode = tv.SelectedNode;
      if (moveToNode != null)
      {
        moveToNode.Nodes.Clear();
      }
      // UpdateTags maps SelectType 2 to cmTable2 with Select All enabled.
      SelectType = 2;
      NumTbls--;
      int IsMoreData = 0;
      int Cnt = 0;
      int ColPrecision = 0;
      int ColScale = 0;
      string ColType = " ";
      string ColHVName = " ";
      string ColIVName = " ";
      int ReqColBit = 0;
      int TypeClass = 0;

      listView1.BeginUpdate();
      cbColumn1.BeginUpdate();
      cbColumn2.BeginUpdate();
      listView1.Items.Clear();
      cbColumn1.Items.Clear();
      cbColumn2.Items.Clear();

      // The column list and both column combo boxes are rebuilt from the columns still in the
      // query.
      while (IsMoreData == 0)
      {
        Cnt++;
        string ColName = " ";

        IsMoreData = objlistDSN.ListCols(ref ColName, ref ColType, ref ColPrecision, ref ColScale,
                                            ref ColHVName, ref ColIVName, ref Cnt, ref ReqColBit,
                                            ref TypeClass);
        if (IsMoreData == 0)
        {
          UpdateColInfo(ColName, ColType, ColPrecision, ColScale, ColHVName, ColIVName, Cnt);
        }
      }
      listView1.EndUpdate();
      cbColumn1.EndUpdate();
      cbColumn2.EndUpdate();
      // The sort lists are refreshed only for QueryType 1 or 6. These are the same kinds for which
      // Disconnect clears them and UpdateTags offers the column menu.
      if (QueryType == 1 || QueryType == 6)
      {
        UpdateSortTab();
      }

      UpdateCriteriaList();
      objlistDSN.BuildQuery(ref SQLQuery);
      tbQuery.Text = SQLQuery;

      // With no tables left, every editing control is hidden and tab 0 is selected. Otherwise
      // cbColumn1 returns to its first entry.
      if (NumTbls == 0)
      {
        HideTabs();
        tabControl1.SelectedIndex = 0;
      }
      else
      {
        cbColumn1.SelectedIndex = 0;
      }
    }
    public bool InsertCode(string text)
    {
      // Returns false after showing Err0008 when no document is active. The method opens an undo
      // context only when none is open, and closes only a context it opened, on both the normal
      // path and the empty-selection return.
      bool fBeganUndoContext = false;
      EnvDTE.TextSelection objSelection;
      EnvDTE.Document objActiveDocument = m_dteObject.ActiveDocument;

      if (objActiveDocument == null)
      {
        DisplayMessage("Err0008");
        return false;
      }

      fBeganUndoContext = m_dteObject.UndoContext.IsOpen;
      if (!fBeganUndoContext)
      {
        m_dteObject.UndoContext.Open("MFSqlAssistant.InsertCode", false);
      }

      //Get a text selection object
      objSelection = (EnvDTE.TextSelection)(objActiveDocument.Selection);

      // An undo context opened above is closed on this early return too.
      if (objSelection == null)
      {
        if (!fBeganUndoContext)
        {
          m_dteObject.UndoContext.Close();
        }
        return false;
      }

      //Update the text, if any text is selected then replace it first.
      EnvDTE.EditPoint objSelectionBegin = objSelection.TopPoint.CreateEditPoint();
      EnvDTE.EditPoint objPoint = objSelectionBegin.CreateEditPoint();

      // Selected text is deleted first, so the new text replaces it at the top of the selection.
      if (!objSelection.IsEmpty)
      {
        EnvDTE.EditPoint objSelectionEnd = objSelection.BottomPoint.CreateEditPoint();
        objPoint.Delete(objSelectionEnd);
      }

      // Each piece gets its "\n" back and is padded to column 8 before insertion. Text ending in a
      // newline therefore yields one more, empty line. "a\r\nb" splits into "a\r" and "b", so the
      // "\r" stays in place.
      char[] delimiter = new Char[] { '\n' };
      string[] TokenString;
      TokenString = text.Split(delimiter);

      foreach (string s in TokenString)
      {
        objPoint.PadToColumn(8);
        string s1 = s + "\n";
        objPoint.Insert(s1);
      }

      if (!fBeganUndoContext)
      {
        m_dteObject.UndoContext.Close();
      }

      return true;
    }
    /// <summary>
    /// Clears the criteria list, and also the sort lists for QueryType 1 or 6. It then disconnects,
    /// and BuildDsnList resets all shared query state and rebuilds the data source nodes. Run and
    /// paste are disabled in both the buttons and the context menu.
    /// </summary>
    public void Disconnect()
    {
      if (QueryType == 1 || QueryType == 6)
      {
        lbSelect.BeginUpdate();
        lbSelect.Items.Clear();
        lbSelect.EndUpdate();
        lbOrderBy.BeginUpdate();
        lbOrderBy.Items.Clear();
        lbOrderBy.EndUpdate();
      }
      lbCriteria.BeginUpdate();
      lbCriteria.Items.Clear();
      lbCriteria.EndUpdate();

      objlistDSN.Disconnect();
      this.BuildDsnList();

      btnRunQuery.Enabled = false;
      btnRunQuery.ImageIndex = 5;
      ctxRun.Enabled = false;
      btnInsert.Enabled = false;
      btnInsert.ImageIndex = 6;
      ctxPaste.Enabled = false;
    }

    public void BuildDsnList()
    {
      // Every field below is reset before the nodes are rebuilt, so no state from the previous
      // connection survives.
      string FetchResults = " ";
      int Direction = 0;
      int QueryStatus = 0;

      /* Initialize all temp storage */
      NumCols = 0;
      NumTbls = 0;
      SelectType = 0;
      IndexSelect = 0;
      QueryType = 0;
      SQLQuery = " ";
      IsConnected = false;
      FirstTime = true;
      IsFunction = false;
      skipCheck = false;

      /*DataSource section now */
      tv.BeginUpdate();
      tv.Nodes.Clear();                         // this is the TreeView

      // Each FetchList status of 0 adds a root node tagged Lit_DB, and root is left on the last
      // one added. Direction is passed by ref and starts at 0.
      while (QueryStatus == 0)
      {
        QueryStatus = objlistDSN.FetchList(ref FetchResults, ref Direction);
        if (QueryStatus == 0)
        {
          root = tv.Nodes.Add(FetchResults);    // add to the TreeView

          string[] objType = { Lit_DB, " ", " " };
          root.Tag = objType;
        }
      }
      tv.EndUpdate();
      HideTabs();
      tabControl1.SelectedIndex = 0;
    }
    public void DisplayTabInfo()
    {
      tbQuery.Show();
      lvResults.Show();
      listView1.Show();
      cbColumn1.Show();
      cbCond.Show();
      cbType.Show();
      tbTargetValue.Show();
      lbCriteria.Show();
      rbAnd.Show();
      rbOR.Show();
      pbEdit.Show();
      pbAdd.Show();
      pbDrop.Show();
      label1.Show();
      label2.Show();
      label3.Show();
      label4.Show();
      groupBox2.Show();
      groupBox1.Show();
      rbESQL.Show();
      rbEADO_disc.Show();
      rbEADO_con.Show();
      // Setting SelectedIndex before the combo box is shown raises
      // cbStatements_SelectedIndexChanged whenever the index changes, which refreshes tbAux.
      this.cbStatements.SelectedIndex = 0;
      cbStatements.Show();
      tbAux.Show();
      tbArraySize.Show();
      label7.Show();
    }
    public void DisplayMessage(string MsgId)
    {
      ErrorMsg objMsg = new ErrorMsg();
      string InfoMsg = objMsg.GetMessage(MsgId);
      System.Windows.Forms.MessageBox.Show(InfoMsg, this.ToolTitle,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
    }
    private void ctxPaste_Click(object sender, System.EventArgs e)
    {
      // Only tab 0, which pastes the query text, and tab 5, which pastes the auxiliary text,
      // insert anything; other tabs do nothing.
      switch (tabControl1.SelectedIndex)
      {
        case 0:
          InsertCode(tbQuery.Text);
          break;
        case 5:
          InsertCode(tbAux.Text);
          break;
      }
    }
    private void ctxRun_Click(object sender, System.EventArgs e)
    {
      string InfoMsg = " ";
      ProcessRunQuery(InfoMsg);
    }
    private void cmEditor_Click(object sender, System.EventArgs e)
    {
      string InfoMsg = " ";
      ProcessEditor(InfoMsg);
    }
    public int ProcessEditor(string InfoMsg)
    {
      // Shows the connections editor modally and always returns 0. InfoMsg is a value parameter,
      // so the caller's string is unchanged.
      frmConnectionsEditor frmEdit = new frmConnectionsEditor();
      if (frmEdit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        InfoMsg = "test okay";
      }
      frmEdit.Dispose();
      return 0;
    }
    public void DisconnectLogic()
    {
      // Options are reread first so PromptExit is current. Any value other than 1 disconnects
      // without asking.
      GetRegistryInfo();

      if (PromptExit == 1)
      {
        ErrorMsg objMsg = new ErrorMsg();
        string InfoMsg = objMsg.GetMessage("Msg0011");
        DialogResult response = System.Windows.Forms.MessageBox.Show(InfoMsg, this.ToolTitle,
                                                                     MessageBoxButtons.YesNo,
                                                                     MessageBoxIcon.Question);
        // Answering No re-checks the selected node with skipCheck set and keeps the connection.
        if (response == DialogResult.No)
        {
          skipCheck = true;
          this.tv.SelectedNode.Checked = true;
          return;                                  // no disconnect, don't remove it
        }
        else
        {
          Disconnect();
        }
      }
      else
      {
        Disconnect();
      }
      return;
    }
    private void cbStatements_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // typeGen, set by the three radio-button handlers, decides which statement list the index
      // refers to. Index 1 runs Aux_SQLCA for the typeGen 0 list and Aux_Generic for the typeGen 1
      // list.
      GetRegistryInfo();

      string aTempStr;

      switch (typeGen)
      {
        case 0:
          switch (cbStatements.SelectedIndex)
          {
            case 0:
              Aux_Connect();
              break;
            case 1:
              Aux_SQLCA();
              break;
            case 2:
              Aux_DCLGEN();
              break;
            case 3:
              Aux_Disconnect();
              break;
            case 4:
              Aux_Commit();
              break;
            case 5:
              Aux_Rollback();
              break;
            case 6:
              Aux_Generic();
              break;
            case 7:
              Aux_InInterface();
              break;
            case 8:
              Aux_OutInterface();
              break;
          }
          break;
        case 1:
          switch (cbStatements.SelectedIndex)
          {
            case 0:
              Aux_DeclareDataTable();
              break;
            case 1:
              Aux_Generic();
              break;
          }
          break;
        case 2:
          switch (cbStatements.SelectedIndex)
          {
            case 0:
              Aux_BindConnection();
              break;
            case 1:
              Aux_DeclareDataTable();
              break;
            case 2:
              Aux_GetConnection();
              break;
            case 3:
              Aux_Generic();
              break;
            case 4:
              Aux_RebindConnection();
              break;
            case 5:
              Aux_UnbindConnection();
              break;
          }
          break;
      }
      // CodeGen 1 upper-cases tbAux, CodeGen 2 lower-cases it, and other values leave it as
      // generated. The fixed en-US culture gives the same result whatever the machine locale is.
      aTempStr = tbAux.Text;
      switch (CodeGen)
      {
        case 1:
          tbAux.Text = aTempStr.ToUpper((new System.Globalization.CultureInfo("en-US", true)));
          break;
        case 2:
          tbAux.Text = aTempStr.ToLower((new System.Globalization.CultureInfo("en-US", true)));
          break;
      }
    }
    private void rbESQL_Click(object sender, System.EventArgs e)
    {
      // The item order must match the case numbers for typeGen 0 in
      // cbStatements_SelectedIndexChanged. Clear resets the index to -1, so setting it to 0
      // afterwards always raises the change event after typeGen is set.
      cbStatements.BeginUpdate();
      cbStatements.Items.Clear();
      this.cbStatements.Items.AddRange(new object[] { Stm_Connect, Stm_SQLCA, Stm_HV,
                                                     Stm_Disconnect, Stm_Commit,
                                                     Stm_Rollback, Stm_Generic,
                                                     Stm_IIL, Stm_OIL });
      cbStatements.EndUpdate();
      typeGen = 0;
      this.cbStatements.SelectedIndex = 0;
    }
    private void rbEADO_disc_Click(object sender, System.EventArgs e)
    {
      // Items here line up with the typeGen 1 cases: 0 declares a data table and 1 is generic.
      cbStatements.BeginUpdate();
      cbStatements.Items.Clear();
      this.cbStatements.Items.AddRange(new object[] { Stm_Declare_DT, Stm_Generic });
      cbStatements.EndUpdate();
      typeGen = 1;
      this.cbStatements.SelectedIndex = 0;
    }
    private void rbEADO_con_Click(object sender, System.EventArgs e)
    {
      // Items here line up with the six typeGen 2 cases in cbStatements_SelectedIndexChanged, in
      // order.
      cbStatements.BeginUpdate();
      cbStatements.Items.Clear();
      this.cbStatements.Items.AddRange(new object[] { Stm_Bind_Con, Stm_Declare_DT,
                                                    Stm_Get_Con, Stm_Generic,
                                                    Stm_Rebind_Con, Stm_Unbind_Con });
      cbStatements.EndUpdate();
      typeGen = 2;
      this.cbStatements.SelectedIndex = 0;
    }
    public string TrimSpaces(string origString)
    {
      char[] delimiter = new Char[] { ' ' };
      string strippedString;

      // Only trailing spaces go; leading spaces and other whitespace such as tabs stay.
      strippedString = origString.TrimEnd(delimiter);
      return strippedString;
    }
    public void GetRegistryInfo()
    {
      Microsoft.Win32.RegistryKey rkey;

      // As in the constructor, a missing key is created, so the reads below fall back to their
      // defaults.
      rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options", false);
      if (rkey == null)
        rkey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options");
      // The casts expect DWORD values; a value stored as another type makes the cast throw
      // InvalidCastException. Prompt on Exit defaults to 1 and the others to 0.
      TypeGen = (int)rkey.GetValue("Type generation", 0);
      PromptExit = (int)rkey.GetValue("Prompt on Exit", 1);
      AutoCatalog = (int)rkey.GetValue("Auto catalog", 0);
      CodeGen = (int)rkey.GetValue("Case", 0);
      rkey.Close();
    }
    public void AutoCatalogInfo(string CatalogInfo)
    {
      string DBMS;
      string DriverName;

      Microsoft.Win32.RegistryKey rkey;
      // Reads the driver name registered for SelectedName under the ODBC data sources key, or a
      // space when there is no such value.
      rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources", false);
      DriverName = (string)rkey.GetValue(SelectedName, " ");
      rkey.Close();

      DBMS = " ";
      string UpperWord = DriverName.ToUpper();
      // A leading space, and padding to 40 characters, put any match at an index above 0. The ">
      // 0" checks therefore still find names that start with the keyword, whatever their length.
      string PaddedWord = (" " + UpperWord).PadLeft(40, ' ');

      // The first keyword found decides, in this order, so a name holding both ORACLE and DB2
      // counts as ORACLE. A name with none returns before the editor is created.
      if (PaddedWord.IndexOf("ORACLE") > 0)
      {
        DBMS = "ORACLE";
      }
      else if (PaddedWord.IndexOf("DB2") > 0)
      {
        DBMS = "DB2";
      }
      else if (PaddedWord.IndexOf("SQL SERVER") > 0)
      {
        DBMS = "MSSQL";
      }
      else if (PaddedWord.IndexOf("ACCESS") > 0)
      {
        DBMS = "ACCESS";
      }
      else if (PaddedWord.IndexOf("XDB") > 0)
      {
        DBMS = "XDB";
      }
      else if (PaddedWord.IndexOf("POSTGRESQL") > 0)
      {
        DBMS = "PGSQL";
      }
      else
      {
        return;
      }

      frmConnectionsEditor frmEdit = new frmConnectionsEditor();
      bool SameInfo = false;
      bool Success;

      // InitDSNs must succeed before anything is added. SaveXML gets false only when both AddDSN
      // and AddItems succeed, and true otherwise.
      Success = frmEdit.InitDSNs(true);
      if (Success == true)
      {
        string ADOTypeStr = "System.Data.Odbc.OdbcConnection";
        string Comment = "Auto cataloged by OpenESQL Assistant";
        char[] delimiter = new Char[] { '\0' };
        // SelectedName is cut at its first null character, so a name carrying a trailing '\0' is
        // stored without it.
        string[] DSNNoBlank = SelectedName.Split(delimiter);
        string DSNString = DSNNoBlank[0];

        Success = frmEdit.AddDSN(ADOTypeStr, DBMS, DSNString, Comment);
        if (Success == true)
        {
          Success = frmEdit.AddItems(DSNString, CatalogInfo);
          if (Success == true)
          {
            frmEdit.SaveXML(SameInfo);
          }
          else
          {
            SameInfo = true;
            frmEdit.SaveXML(SameInfo);
          }
        }
        else
        {
          SameInfo = true;
          frmEdit.SaveXML(SameInfo);
        }
      }
      frmEdit.Dispose();
    }
    public void UpdateTags()
    {
      int TestStrings;

      // Reselecting a node whose text equals the current SelectedName does nothing.
      TestStrings = tv.SelectedNode.Text.CompareTo(SelectedName);
      if (TestStrings == 0)
      {
        return;
      }

      SelectedName = tv.SelectedNode.Text;
      string labelType = " ";
      // When the tag is absent, RequiredCol and NumericCol keep their previous values and
      // labelType stays a space. BuildDsnList and UpdateTree create nodes with three-element
      // string tags.
      string[] ObjTags = tv.SelectedNode.Tag as string[];
      object oTag = tv.SelectedNode.Tag;
      bool objCheck = tv.SelectedNode.Checked;

      if (oTag != null)
      {
        labelType = ObjTags[0];
        RequiredCol = ObjTags[1];
        NumericCol = ObjTags[2];
      }

      // SelectType decides the context menu. Values 1 and 9, 2, 10, 3 and 11, and 4 and 12 are
      // handled, and any other value leaves the menu as it was.
      SelectType = DetermineType(SelectedName, labelType, objCheck);
      tv.SelectedImageIndex = tv.SelectedNode.ImageIndex;

      switch (SelectType)
      {
        case 1:
        case 9:
          tv.SelectedImageIndex = 0;
          tv.ContextMenu = cmConnect;
          break;
        case 2:
          tv.ContextMenu = cmTable2;
          cmSelectAll.Enabled = true;
          break;
        case 10:
          tv.SelectedImageIndex = 1;
          tv.ContextMenu = cmTable2;
          cmSelectAll.Enabled = false;
          break;
        case 3:
        case 11:
          // Column menus apply only for QueryType 1 or 6; otherwise the previous menu stays. Sum
          // and Avg show only for columns whose type letter is N.
          if (QueryType == 1 || QueryType == 6)
          {
            this.tv.ContextMenu = this.cmCols;
            if (NumericCol == "N")
            {
              cmSum.Visible = true;
              cmAvg.Visible = true;
            }
            else
            {
              cmSum.Visible = false;
              cmAvg.Visible = false;
            }
          }
          break;
        case 4:
        case 12:
          tv.ContextMenu = cmTable2;
          break;
      }
    }
  }
}
