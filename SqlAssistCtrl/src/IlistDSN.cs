/*
 * Declares the calls the SQL assistant control makes on its engine, from choosing a data source
 * and connecting, through tables, joins, columns, criteria and sort order, to building and running
 * the query and reading its results. Almost every parameter is passed by ref, so the same argument
 * carries input in and results out; most calls return an int status.
 */
namespace cbllistdsn
{
	/// <summary>
	/// The SQL assistant's engine as the control calls it. Lists are walked with 1-based indexes;
	/// a list call returns 0 while its item exists and nonzero past the end.
	/// </summary>
	public interface IlistDSN
	{
		int FetchList(ref string name, ref int direction);
		int ConnectDB(ref string dsn, ref string msg, ref string name, ref string connectInfo);
		void Disconnect();
		/// <summary>
		/// As a list call this is walked by passing index 1, 2, 3 and so on: with two tables, the
		/// calls with 1 and 2 return 0 and the call with 3 returns nonzero.
		/// </summary>
		int ListTables(ref int index, ref string name, ref string descr);
		int DisplayProperties(ref string descr, ref string value, ref int index, ref int index2);
		int ReturnCurName(ref string cursorName, ref string spName, ref int spFlag, ref int operation);
		int NewQuery(ref string table, ref string errMsg, ref int numCols, ref int queryType);
		int AddTable(ref string table, ref string info, ref int listStatus, ref int queryType);
		int DisplayJoinInfo(ref int index, ref string joinText);
		int DropJoin();
		int DetermineType(ref string table, ref int lastTable);
		int DropTable(ref string table, ref string info);
		int ListCols(ref string colName, ref string sqlType, ref int precision, ref int scale, ref string hostVar, ref string indVar, ref int index, ref int required, ref int typeClass);
		int ProcessColumn(ref string colName, ref int selectType, ref int index);
		int AddFunction(ref int funcType, ref string colName);
		/// <summary>
		/// Void calls such as this report no status; any result comes back through the ref
		/// argument.
		/// </summary>
		void BuildQuery(ref string sql);
		void AddCriteria(ref string colName, ref string condition, ref string targetType, ref string value, ref int andFlag);
		void DropCriteria(ref int index);
		int ListCriteria(ref int index, ref string text);
		int BuildSortList(ref int index, ref string colName);
		int BuildOrderList(ref int index, ref string entry);
		void AddSort(ref string colName, ref int descending, ref int useColNumbers);
		void DropSort(ref string entry);
		int FindPrefix(ref string sqlType, ref string prefix, ref string suffix);
		int CheckHostVar(ref string sql);
		int ReplaceHostVar(ref int index, ref string colName, ref string sqlType, ref string precision, ref string scale, ref string prefix, ref string suffix);
		int UpdateLiteral(ref int index, ref string literal);
		int RunQuery(ref string msg);
		int DisplayHeaders(ref string header, ref int col);
		int DisplayData(ref string data, ref int row, ref int col);
		int ListSelectedTables(ref int index, ref int isSelected, ref string table);
		int DoDCLGEN(ref int index, ref string path, ref int arraySize);
		int DoDATATABLE(ref int index, ref string text);
		/// <summary>
		/// Unlike the other calls its result is a string rather than a status.
		/// </summary>
		string BuildInterfaceVars(ref int inOut, ref int rows, ref string buf);
	}
}
