/*
 * Holds one ODBC connection with its catalog, plus an in-memory query model of tables, columns,
 * joins, criteria and sorts. The control edits that model through many small ref-parameter calls
 * that return status codes, usually 0 for success. BuildQuery writes the model as embedded-SQL
 * COBOL text, and BuildRun writes it as a parameterized statement that RunQuery executes. RunQuery
 * buffers up to maxRows rows, and DisplayHeaders and DisplayData page through them by 1-based
 * index. Settings come from a per-user registry key, read once and again only when its "Reload
 * config" value is 1. ConnectDB must succeed before NewQuery starts a query that later calls
 * extend.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using cblListDsn;

namespace cbllistdsn
{
	/// <summary>
	/// The SQL assistant's engine: the ODBC data sources, the connection, the tables and columns
	/// of the data source, and the query the user builds in the control, as embedded-SQL COBOL
	/// text and as a statement it runs. Settings come from the assistant's per-user key.
	/// </summary>
	public class listdsnClass : IlistDSN
	{
		/// <summary>
		/// Per-user registry key for every setting LoadSettings reads; ReturnCurName writes the
		/// cursor and procedure names back to it, and DoDCLGEN reads its copybook options from it
		/// on each call.
		/// </summary>
		private const string SettingsKey = "Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant";
		/// <summary>
		/// Indexed by QCol.Func - 1, so Func 1 is SUM and 5 is COUNT; AddFunction and Ref both
		/// depend on this order.
		/// </summary>
		private static readonly string[] FuncNames = { "SUM", "AVG", "MAX", "MIN", "COUNT" };

		/// <summary>
		/// Snapshot of the data sources taken on the first FetchList call; dsnPos is the next entry
		/// to hand out.
		/// </summary>
		private ArrayList dsnList = null;
		private int dsnPos = 0;
		private OdbcConnection conn = null;
		private OdbcCatalog catalog = null;
		private string dsnName = "";
		private string userId = null;
		/// <summary>
		/// Name/value pairs filled by ConnectDB that DisplayProperties hands out by 1-based index.
		/// </summary>
		private ArrayList props = new ArrayList();
		/// <summary>
		/// Catalog rows as string arrays: element 1 is used as the schema, 2 as the table name, and
		/// 3 and 4 form the description.
		/// </summary>
		private ArrayList tableList = new ArrayList();

		private int queryType = 0;
		private ArrayList tables = new ArrayList();
		private ArrayList cols = new ArrayList();
		private ArrayList joins = new ArrayList();
		/// <summary>
		/// Joins proposed by the most recent AddTable; DisplayJoinInfo lists them and DropJoin
		/// takes them back out of joins.
		/// </summary>
		private ArrayList lastJoins = new ArrayList();
		private ArrayList criteria = new ArrayList();
		private ArrayList sorts = new ArrayList();
		/// <summary>
		/// Columns ListCols hands out; NewQuery, AddTable, DropTable and AddFunction each replace
		/// it so the control lists only what just changed.
		/// </summary>
		private ArrayList listCols = new ArrayList();
		private string cursorName = "CSR1";
		private string spName = "SP_CSR1";
		private int genSP = 0;

		/// <summary>
		/// Built by BuildRun and set back to null after every RunQuery, so a run reuses it only
		/// when CheckHostVar built it just before and UpdateLiteral filled its host values.
		/// </summary>
		private string runSql = null;
		private ArrayList runParams = new ArrayList();
		private ArrayList headers = new ArrayList();
		private ArrayList rows = new ArrayList();

		// settings
		private bool loaded = false;
		private string setUser, setPassword, setQualifier, setSchema, setTable;
		private string hvPrefix, indSuffix;
		/// <summary>
		/// Sixteen correlation names, A to P by default; LoadTable gives each table the first name
		/// no query table uses yet, and AddTable caps a query at 16 tables.
		/// </summary>
		private string[] corrNames = new string[16];
		private int maxRows, hvType, indType, qualifyTables, encloseNames, typeGen, tableSeq, maxHvLen;

		public listdsnClass()
		{
			LoadSettings();
		}

		private void LoadSettings()
		{
			// Opened writable so "Reload config" can be reset to 0 after a reload; when the key is
			// absent, the first load uses every default.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(SettingsKey, true);
			// After the first load, cached settings are kept unless the key exists with "Reload
			// config" set to 1.
			if (loaded && (rk == null || GetInt(rk, "Reload config", 0) != 1))
			{
				if (rk != null)
					rk.Close();
				return;
			}
			setUser = GetStr(rk, "Userid", "%");
			// The password is stored protected; a missing or unreadable value yields "%", which
			// ConnectDB then sends as an empty PWD.
			setPassword = Unprotect(GetStr(rk, "Use", "%"), "%").Trim();
			setQualifier = GetStr(rk, "Qualifier", "%");
			setSchema = GetStr(rk, "Schema Name", "%");
			setTable = GetStr(rk, "Table Name", "%");
			hvPrefix = GetStr(rk, "Host Variable Prefix", "&TBL");
			indSuffix = GetStr(rk, "Indicator Var Suffix", "NULL");
			cursorName = GetStr(rk, "Cursor Name", "CSR1");
			spName = GetStr(rk, "SP Name", "SP_CSR1");
			for (int i = 0; i < 16; i++)
				corrNames[i] = GetStr(rk, "Correlation Name " + (i + 1).ToString("00"), ((char)('A' + i)).ToString());
			maxRows = GetInt(rk, "Maximum Rows per Request", 50);
			hvType = GetInt(rk, "Type Host Variable Prefix", 1);
			indType = GetInt(rk, "Generate Indicator Vars", 0);
			qualifyTables = GetInt(rk, "Qualify Tables", 0);
			encloseNames = GetInt(rk, "Enclose Names", 0);
			typeGen = GetInt(rk, "Type generation", 0);
			tableSeq = GetInt(rk, "List Table Name sequence", 1);
			maxHvLen = GetInt(rk, "Maximum host var length", 30);
			genSP = GetInt(rk, "Gen SP", 0);
			if (rk != null)
			{
				// Clearing the flag makes later calls keep the cache until the flag is set to 1
				// again.
				rk.SetValue("Reload config", 0);
				rk.Close();
			}
			loaded = true;
		}

		private static string GetStr(RegistryKey rk, string name, string def)
		{
			object o = rk == null ? null : rk.GetValue(name);
			// Any stored value is turned into trimmed text; a missing key or value gives def.
			return o == null ? def : o.ToString().Trim();
		}

		private static int GetInt(RegistryKey rk, string name, int def)
		{
			object o = rk == null ? null : rk.GetValue(name);
			try
			{
				// Accepts a DWORD or numeric text; anything unconvertible, such as "abc", gives
				// def instead of throwing.
				return o == null ? def : Convert.ToInt32(o);
			}
			catch (Exception)
			{
				return def;
			}
		}

		/// <summary>
		/// The logon password ("Use") is kept in the registry protected for the current user, as
		/// base64; Unprotect gives def for a value that is missing or that cannot be read back.
		/// </summary>
		public static string Protect(string text)
		{
			// Text is UTF-8 encoded, protected with the current Windows user's scope, and base64
			// encoded so it can be stored as a registry string.
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
		}

		public static string Unprotect(string value, string def)
		{
			try
			{
				// The reverse of Protect; bad base64 or data protected for another user throws and
				// returns def.
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
			}
			catch (Exception)
			{
				return def;
			}
		}

		private static string Pattern(string s)
		{
			// Null, empty and the bare wildcard "%" all mean no filter and become null; any other
			// text passes through unchanged.
			return (s == null || s.Length == 0 || s == "%") ? null : s;
		}

		// ---------------------------------------------------------------- data sources

		public int FetchList(ref string name, ref int direction)
		{
			// The first call snapshots the data sources, and each call returns the next name with
			// 0. After the last name it returns 1 and drops the snapshot, so the next call starts
			// a fresh listing.
			if (dsnList == null)
			{
				dsnList = OdbcCatalog.DataSources();
				dsnPos = 0;
			}
			if (dsnPos >= dsnList.Count)
			{
				dsnList = null;
				return 1;
			}
			// Element 0 of each entry is the data source name.
			name = ((string[])dsnList[dsnPos++])[0];
			return 0;
		}

		public int ConnectDB(ref string dsn, ref string msg, ref string name, ref string connectInfo)
		{
			LoadSettings();
			if (conn != null)
				Disconnect();
			// The name may arrive NUL-padded; everything from the first NUL on is dropped, so
			// "MYDSN\0\0" gives "MYDSN".
			dsnName = dsn.Split('\0')[0].Trim();
			string connStr = "DSN=" + dsnName;
			userId = Pattern(setUser);
			// UID and PWD are sent only when a user setting other than "%" exists; a missing
			// password then goes as an empty PWD.
			if (userId != null)
				connStr = connStr + ";UID=" + userId + ";PWD=" + (Pattern(setPassword) == null ? "" : setPassword);
			try
			{
				conn = new OdbcConnection(connStr);
				conn.Open();
			}
			catch (Exception ex)
			{
				// A null conn makes NewQuery and RunQuery refuse to work until a connect succeeds.
				conn = null;
				msg = ex.Message;
				return 1;
			}
			// A second catalog connection over the same string serves tables, columns and foreign
			// keys; if it fails, Disconnect closes the open connection so nothing stays
			// half-connected.
			catalog = new OdbcCatalog();
			if (!catalog.Connect(connStr))
			{
				Disconnect();
				msg = "The catalog of data source " + dsnName + " could not be read.";
				return 1;
			}
			connectInfo = connStr;
			name = dsnName;

			string descr = "";
			// The driver description is found by name in a fresh data-source list, where the last
			// match wins, and it stays "" when there is none.
			foreach (string[] d in OdbcCatalog.DataSources())
				if (d[0] == dsnName)
					descr = d[1];
			props.Clear();
			props.Add(new string[] { "Data source", dsnName });
			props.Add(new string[] { "ODBC driver", descr });
			props.Add(new string[] { "Driver file", conn.Driver });
			props.Add(new string[] { "DBMS version", conn.ServerVersion });
			props.Add(new string[] { "Server", conn.DataSource });
			props.Add(new string[] { "Database", conn.Database });
			props.Add(new string[] { "User", userId == null ? "" : userId });

			tableList = catalog.Tables(Pattern(setQualifier), Pattern(setSchema), Pattern(setTable));
			// Sequence 1 sorts by table name with ordinal comparison, so uppercase names come
			// before lowercase ones; any other value keeps the catalog's order.
			if (tableSeq == 1)
				tableList.Sort(new TableNameComparer());
			// A new connection always starts with an empty query.
			ResetQuery();
			return 0;
		}

		private class TableNameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return string.CompareOrdinal(((string[])x)[2], ((string[])y)[2]);
			}
		}

		public void Disconnect()
		{
			// Also empties the table list, the properties and the query, so every list call
			// returns 1 until the next ConnectDB.
			if (conn != null)
				conn.Close();
			if (catalog != null)
				catalog.Close();
			conn = null;
			catalog = null;
			tableList = new ArrayList();
			props.Clear();
			ResetQuery();
		}

		public int ListTables(ref int index, ref string name, ref string descr)
		{
			// The index is 1-based; one past the end returns 1, which ends the caller's listing.
			if (index < 1 || index > tableList.Count)
				return 1;
			string[] t = (string[])tableList[index - 1];
			name = t[2];
			// Element 3 is followed by element 4 after a space, but only when element 4 is
			// non-empty.
			descr = t[3] + (t[4] == null || t[4].Length == 0 ? "" : " " + t[4]);
			return 0;
		}

		public int DisplayProperties(ref string descr, ref string value, ref int index, ref int index2)
		{
			if (index < 1 || index > props.Count)
				return 1;
			descr = ((string[])props[index - 1])[0];
			value = ((string[])props[index - 1])[1];
			return 0;
		}

		public int ReturnCurName(ref string cursor, ref string sp, ref int spFlag, ref int operation)
		{
			LoadSettings();
			// Operation 1 only reads the current values. Any other operation stores them trimmed
			// and writes the two names, but not the flag, to the registry.
			if (operation == 1)
			{
				cursor = cursorName;
				sp = spName;
				spFlag = genSP;
				return 0;
			}
			cursorName = cursor.Trim();
			spName = sp.Trim();
			genSP = spFlag;
			// CreateSubKey also creates the key when it does not exist yet.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey(SettingsKey);
			rk.SetValue("Cursor Name", cursorName);
			rk.SetValue("SP Name", spName);
			rk.Close();
			return 0;
		}

		// ---------------------------------------------------------------- tables and columns

		private void ResetQuery()
		{
			// Clears every part of the query and the last run's results; the connection and the
			// table list stay.
			tables.Clear();
			cols.Clear();
			joins.Clear();
			lastJoins.Clear();
			criteria.Clear();
			sorts.Clear();
			listCols.Clear();
			runSql = null;
			runParams.Clear();
			headers.Clear();
			rows.Clear();
		}

		private QTable FindTable(string name)
		{
			// Matches the exact table name, and the first match wins.
			foreach (QTable t in tables)
				if (t.Name == name)
					return t;
			return null;
		}

		private QCol FindCol(string text, bool func)
		{
			// Matches the display Text, such as "ORDERS.ID" or "SUM_ID"; the func flag keeps a
			// plain column apart from a function column of the same text, and the first match in
			// cols wins.
			foreach (QCol c in cols)
				if (c.Text == text && (c.Func > 0) == func)
					return c;
			return null;
		}

		private QTable LoadTable(string name)
		{
			string schema = null;
			// The last catalog row with this name gives the schema; a name not in the list leaves
			// it null.
			foreach (string[] t in tableList)
				if (t[2] == name)
					schema = t[1];
			QTable tbl = new QTable();
			tbl.Schema = schema;
			tbl.Name = name;
			// Takes the first free name in settings order; with all 16 in use, Corr stays null.
			for (int i = 0; i < 16; i++)
			{
				bool used = false;
				foreach (QTable t in tables)
					if (t.Corr == corrNames[i])
						used = true;
				if (!used)
				{
					tbl.Corr = corrNames[i];
					break;
				}
			}
			// Column rows give the name in element 3, the ODBC type code in 4, the type name in 5,
			// precision in 6, scale in 8, and a nullable flag in 10 where "0" means NOT NULL.
			foreach (string[] r in catalog.Columns(schema, name))
			{
				QCol c = new QCol();
				c.Table = tbl;
				c.Name = r[3];
				c.Text = name + "." + r[3];
				SetType(c, Convert.ToInt32(r[4]), r[5]);
				c.Precision = r[6] == null ? 0 : Convert.ToInt32(r[6]);
				c.Scale = r[8] == null ? 0 : Convert.ToInt32(r[8]);
				c.Nullable = r[10] != "0";
				// Corr and Nullable are set before this call because host-variable type 2 uses the
				// correlation name and indicator type 1 tests Nullable.
				SetHostVar(c, c.Name);
				tbl.Cols.Add(c);
			}
			return tbl;
		}

		private static void SetType(QCol c, int dataType, string typeName)
		{
			// ODBC type codes map to a type name and a class: 1 character, 2 binary or bit, 3
			// numeric, 5 date and time. Wide character codes fold into the plain names, and both
			// date/time code sets map to the same names. Any other code is class 4 and keeps the
			// driver's own type name in uppercase.
			switch (dataType)
			{
				case 1: case -8: c.SqlType = "CHAR"; c.TypeClass = 1; break;
				case 12: case -9: c.SqlType = "VARCHAR"; c.TypeClass = 1; break;
				case -1: case -10: c.SqlType = "LONGVARCHAR"; c.TypeClass = 1; break;
				case -2: c.SqlType = "BINARY"; c.TypeClass = 2; break;
				case -3: c.SqlType = "VARBINARY"; c.TypeClass = 2; break;
				case -4: c.SqlType = "LONGVARBINARY"; c.TypeClass = 2; break;
				case -7: c.SqlType = "BIT"; c.TypeClass = 2; break;
				case 2: c.SqlType = "NUMERIC"; c.TypeClass = 3; break;
				case 3: c.SqlType = "DECIMAL"; c.TypeClass = 3; break;
				case 4: c.SqlType = "INTEGER"; c.TypeClass = 3; break;
				case 5: c.SqlType = "SMALLINT"; c.TypeClass = 3; break;
				case -5: c.SqlType = "BIGINT"; c.TypeClass = 3; break;
				case -6: c.SqlType = "TINYINT"; c.TypeClass = 3; break;
				case 6: c.SqlType = "FLOAT"; c.TypeClass = 3; break;
				case 7: c.SqlType = "REAL"; c.TypeClass = 3; break;
				case 8: c.SqlType = "DOUBLE"; c.TypeClass = 3; break;
				case 9: case 91: c.SqlType = "DATE"; c.TypeClass = 5; break;
				case 10: case 92: c.SqlType = "TIME"; c.TypeClass = 5; break;
				case 11: case 93: c.SqlType = "TIMESTAMP"; c.TypeClass = 5; break;
				default: c.SqlType = typeName.ToUpper(); c.TypeClass = 4; break;
			}
		}

		/// <summary>
		/// Host variable of a column: COBOL name of the column after the prefix the settings ask
		/// for (0 none, 1 the host variable prefix with &amp;TBL as the table name, 2 the
		/// correlation name), at most "Maximum host var length" long; the indicator variable
		/// (0 none, 1 nullable columns, 2 all) ends in the indicator suffix.
		/// </summary>
		private void SetHostVar(QCol c, string name)
		{
			// For example, prefix "&TBL" on table ORDERS and column order_id gives
			// "ORDERS-ORDER-ID". With suffix NULL and a maximum of 30, the indicator base is cut
			// to 25 characters before "-NULL" is added, so it also fits in 30.
			string prefix = "";
			if (hvType == 1)
				prefix = hvPrefix.Replace("&TBL", c.Table.Name) + "-";
			else if (hvType == 2)
				prefix = c.Table.Corr + "-";
			c.HostVar = CobolName(prefix + name, maxHvLen);
			// With no indicator, IndVar is "" rather than null, which HostRef relies on when it
			// checks Length.
			c.IndVar = "";
			if (indType == 2 || (indType == 1 && c.Nullable))
				c.IndVar = CobolName(prefix + name, maxHvLen - indSuffix.Length - 1) + "-" + indSuffix;
		}

		private static string CobolName(string s, int max)
		{
			// Underscores, dots and spaces become hyphens; after any cut to max, trailing hyphens
			// are trimmed. For example, "ord_line_" with max 9 gives "ORD-LINE-" and then
			// "ORD-LINE".
			s = s.ToUpper().Replace('_', '-').Replace('.', '-').Replace(' ', '-');
			if (max > 0 && s.Length > max)
				s = s.Substring(0, max);
			return s.TrimEnd('-');
		}

		public int NewQuery(ref string table, ref string errMsg, ref int numCols, ref int queryType)
		{
			LoadSettings();
			// Returns 1 without a connection. It returns 3 with the catalog's message when loading
			// fails, and 2 when the table has no columns, each after the old query is already
			// cleared.
			if (conn == null)
				return 1;
			ResetQuery();
			QTable tbl;
			try
			{
				tbl = LoadTable(table);
			}
			catch (Exception ex)
			{
				errMsg = ex.Message;
				return 3;
			}
			if (tbl.Cols.Count == 0)
				return 2;
			// The query type is kept only on success, and it decides the shape BuildQuery and
			// BuildRun produce.
			this.queryType = queryType;
			tables.Add(tbl);
			cols.AddRange(tbl.Cols);
			listCols = new ArrayList(tbl.Cols);
			numCols = tbl.Cols.Count;
			return 0;
		}

		public int AddTable(ref string table, ref string info, ref int listStatus, ref int queryType)
		{
			// Returns 2 at the limit without loading the table; otherwise it returns 0 when any
			// join was proposed and 1 when none was.
			if (tables.Count >= 16)
			{
				info = "A query joins at most 16 tables.";
				return 2;
			}
			QTable tbl = LoadTable(table);
			lastJoins.Clear();
			// Each existing table is tried in both directions, so foreign keys either way between
			// the new table and it propose joins.
			foreach (QTable t in tables)
			{
				AddJoins(t, tbl);
				AddJoins(tbl, t);
			}
			tables.Add(tbl);
			cols.AddRange(tbl.Cols);
			listCols = new ArrayList(tbl.Cols);
			// Proposed joins join the query at once; DropJoin can take this batch back out.
			joins.AddRange(lastJoins);
			listStatus = tables.Count;
			return lastJoins.Count > 0 ? 0 : 1;
		}

		/// <summary>
		/// The joins the foreign keys of fk's table to pk's table propose.
		/// </summary>
		private void AddJoins(QTable pk, QTable fk)
		{
			// Element 7 of a foreign-key row is matched against fk's columns and element 3 against
			// pk's. A row whose two columns are not both found proposes nothing.
			foreach (string[] r in catalog.ForeignKeys(pk.Schema, pk.Name, fk.Schema, fk.Name))
			{
				QJoin j = new QJoin();
				foreach (QCol c in fk.Cols)
					if (c.Name == r[7])
						j.Left = c;
				foreach (QCol c in pk.Cols)
					if (c.Name == r[3])
						j.Right = c;
				if (j.Left != null && j.Right != null)
					lastJoins.Add(j);
			}
		}

		public int DisplayJoinInfo(ref int index, ref string joinText)
		{
			if (index < 1 || index > lastJoins.Count)
				return 1;
			QJoin j = (QJoin)lastJoins[index - 1];
			// Text follows the current query type, for example "B.CUST_ID = A.ID" for a select.
			joinText = Ref(j.Left) + " = " + Ref(j.Right);
			return 0;
		}

		public int DropJoin()
		{
			// Only the last AddTable's proposals are removed; joins accepted earlier stay in the
			// query.
			foreach (QJoin j in lastJoins)
				joins.Remove(j);
			lastJoins.Clear();
			return 0;
		}

		public int DetermineType(ref string table, ref int lastTable)
		{
			// A table not in the query counts 0 uses and leaves lastTable untouched.
			QTable tbl = FindTable(table);
			if (tbl == null)
				return 0;
			// lastTable is 1 when this is the query's only table.
			lastTable = tables.Count == 1 ? 1 : 0;
			// Each selected column, each criterion touching the table on either side, and each
			// join touching it counts one use.
			int uses = 0;
			foreach (QCol c in cols)
				if (c.Selected && (c.Table == tbl))
					uses++;
			foreach (QCriterion cr in criteria)
				if (cr.Col.Table == tbl || (cr.Col2 != null && cr.Col2.Table == tbl))
					uses++;
			foreach (QJoin j in joins)
				if (j.Left.Table == tbl || j.Right.Table == tbl)
					uses++;
			return uses;
		}

		public int DropTable(ref string table, ref string info)
		{
			QTable tbl = FindTable(table);
			if (tbl == null)
			{
				info = "Table " + table + " is not part of the query.";
				return 1;
			}
			// Lists are walked backwards so RemoveAt does not skip the item after a removed one.
			tables.Remove(tbl);
			// Function columns carry their base column's table, so they go with it too.
			for (int i = cols.Count - 1; i >= 0; i--)
				if (((QCol)cols[i]).Table == tbl)
					cols.RemoveAt(i);
			for (int i = criteria.Count - 1; i >= 0; i--)
			{
				QCriterion cr = (QCriterion)criteria[i];
				if (cr.Col.Table == tbl || (cr.Col2 != null && cr.Col2.Table == tbl))
					criteria.RemoveAt(i);
			}
			for (int i = joins.Count - 1; i >= 0; i--)
			{
				QJoin j = (QJoin)joins[i];
				if (j.Left.Table == tbl || j.Right.Table == tbl)
					joins.RemoveAt(i);
			}
			for (int i = sorts.Count - 1; i >= 0; i--)
				if (((QSort)sorts[i]).Col.Table == tbl)
					sorts.RemoveAt(i);
			lastJoins.Clear();
			// After a drop, the control lists every remaining column.
			listCols = new ArrayList(cols);
			return 0;
		}

		public int ListCols(ref string colName, ref string sqlType, ref int precision, ref int scale, ref string hostVar, ref string indVar, ref int index, ref int required, ref int typeClass)
		{
			if (index < 1 || index > listCols.Count)
				return 1;
			QCol c = (QCol)listCols[index - 1];
			colName = c.Text;
			sqlType = c.SqlType;
			precision = c.Precision;
			scale = c.Scale;
			hostVar = c.HostVar;
			indVar = c.IndVar;
			// required is 1 for a NOT NULL column and 0 for a nullable one.
			required = c.Nullable ? 0 : 1;
			typeClass = c.TypeClass;
			return 0;
		}

		public int ProcessColumn(ref string colName, ref int selectType, ref int index)
		{
			// Select types 4 and 12 look up a function column and the others a plain one. Types 3
			// and 4 select it, and any other type deselects it and drops its sorts.
			bool func = selectType == 4 || selectType == 12;
			QCol c = FindCol(colName, func);
			if (c == null)
				return 0;
			c.Selected = selectType == 3 || selectType == 4;
			if (!c.Selected)
			{
				for (int i = sorts.Count - 1; i >= 0; i--)
					if (((QSort)sorts[i]).Col == c)
						sorts.RemoveAt(i);
			}
			// Returns 11 when selected and 3 when deselected, with index set to the 1-based
			// position in cols; an unknown column returns 0 with index unchanged.
			index = cols.IndexOf(c) + 1;
			return c.Selected ? 11 : 3;
		}

		public int AddFunction(ref int funcType, ref string colName)
		{
			QCol b = FindCol(colName, false);
			// Only plain columns can be the base, and funcType must be 1 to 5.
			if (b == null || funcType < 1 || funcType > 5)
				return 1;
			QCol c = new QCol();
			c.Table = b.Table;
			c.Base = b;
			c.Func = funcType;
			c.Name = FuncNames[funcType - 1] + "_" + b.Name;
			c.Text = c.Name;
			c.Selected = true;
			c.Nullable = true;
			// COUNT is always INTEGER with precision 10. SUM and AVG become DECIMAL with the
			// base's precision and scale, while MAX and MIN keep the base type; SUM over
			// DECIMAL(9,2) AMOUNT gives SUM_AMOUNT DECIMAL(9,2).
			if (funcType == 5)
			{
				c.SqlType = "INTEGER";
				c.TypeClass = 3;
				c.Precision = 10;
			}
			else
			{
				c.SqlType = funcType <= 2 ? "DECIMAL" : b.SqlType;
				c.TypeClass = b.TypeClass;
				c.Precision = b.Precision;
				c.Scale = b.Scale;
			}
			// The host variable is built from the function name, so with prefix type 1 on ORDERS
			// it becomes "ORDERS-SUM-AMOUNT".
			SetHostVar(c, c.Name);
			cols.Add(c);
			listCols = new ArrayList();
			listCols.Add(c);
			return 0;
		}

		public int ListSelectedTables(ref int index, ref int isSelected, ref string table)
		{
			if (index < 1 || index > tables.Count)
				return 1;
			table = ((QTable)tables[index - 1]).Name;
			isSelected = 1;
			return 0;
		}

		// ---------------------------------------------------------------- criteria and sort

		public void AddCriteria(ref string colName, ref string condition, ref string targetType, ref string value, ref int andFlag)
		{
			QCriterion cr = new QCriterion();
			cr.Col = FindCol(colName, false);
			// An unknown column adds nothing, and neither does an unknown second column for target
			// 3.
			if (cr.Col == null)
				return;
			cr.Condition = condition.Trim();
			cr.Target = 2;
			// targetType is matched against the four item texts of the control's type list in its
			// resources. Its position 0 to 3 becomes Target, and text that matches none stays 2,
			// free text.
			ResourceManager rm = new ResourceManager("SqlAssistCtrl.frmSqlAssistCtrl", typeof(listdsnClass).Assembly);
			string[] keys = { "cbType.Items", "cbType.Items1", "cbType.Items2", "cbType.Items3" };
			for (int i = 0; i < keys.Length; i++)
				if (rm.GetString(keys[i]) == targetType)
					cr.Target = i;
			cr.Value = value.Trim();
			// A host variable typed as ":CUST-ID" is kept as "CUST-ID"; Criterion adds the colon
			// back.
			if (cr.Target == 0 && cr.Value.StartsWith(":"))
				cr.Value = cr.Value.Substring(1);
			if (cr.Target == 3)
			{
				cr.Col2 = FindCol(cr.Value, false);
				if (cr.Col2 == null)
					return;
			}
			cr.And = andFlag == 1;
			criteria.Add(cr);
		}

		public void DropCriteria(ref int index)
		{
			if (index >= 1 && index <= criteria.Count)
				criteria.RemoveAt(index - 1);
		}

		public int ListCriteria(ref int index, ref string text)
		{
			if (index < 1 || index > criteria.Count)
				return 1;
			// The first criterion never shows a connector; a later one with And false reads like
			// "OR A.QTY > 5".
			text = (index > 1 ? (((QCriterion)criteria[index - 1]).And ? "AND " : "OR ") : "")
				+ Criterion((QCriterion)criteria[index - 1], null);
			return 0;
		}

		private bool IsSorted(QCol c)
		{
			foreach (QSort s in sorts)
				if (s.Col == c)
					return true;
			return false;
		}

		public int BuildSortList(ref int index, ref string colName)
		{
			int n = 0;
			foreach (QCol c in cols)
			{
				// index counts, 1-based, only the selected columns that are not sorted yet, in
				// cols order.
				if (c.Selected && !IsSorted(c) && ++n == index)
				{
					colName = c.Text;
					return 0;
				}
			}
			return 1;
		}

		public int BuildOrderList(ref int index, ref string entry)
		{
			if (index < 1 || index > sorts.Count)
				return 1;
			entry = ((QSort)sorts[index - 1]).Entry;
			return 0;
		}

		public void AddSort(ref string colName, ref int descending, ref int useColNumbers)
		{
			QSort s = new QSort();
			// Looks for a plain column first and then a function column; a column that is already
			// sorted adds nothing.
			s.Col = FindCol(colName, false);
			if (s.Col == null)
				s.Col = FindCol(colName, true);
			if (s.Col == null || IsSorted(s.Col))
				return;
			s.Desc = descending == 1;
			s.UseNumber = useColNumbers == 1;
			// Entry is the key DropSort matches, such as "ORDERS.ID DESC".
			s.Entry = colName + (s.Desc ? " DESC" : " ASC");
			sorts.Add(s);
		}

		public void DropSort(ref string entry)
		{
			// Removes every sort whose entry text matches exactly.
			for (int i = sorts.Count - 1; i >= 0; i--)
				if (((QSort)sorts[i]).Entry == entry)
					sorts.RemoveAt(i);
		}

		// ---------------------------------------------------------------- the query text

		private string Name(string s)
		{
			return encloseNames == 1 ? "\"" + s + "\"" : s;
		}

		private string TableRef(QTable t)
		{
			// Prefixed with the schema only when qualifyTables is 1 and the catalog gave a schema.
			return (qualifyTables == 1 && t.Schema != null ? Name(t.Schema) + "." : "") + Name(t.Name);
		}

		private bool SingleTable
		{
			// UPDATE, INSERT and DELETE name one table, so Ref omits correlation names and
			// RunQuery runs them with ExecuteNonQuery.
			get { return queryType == 3 || queryType == 4 || queryType == 5; }
		}

		private string Ref(QCol c)
		{
			// Function columns wrap their base column, for example "SUM(A.AMOUNT)".
			if (c.Func > 0)
				return FuncNames[c.Func - 1] + "(" + Ref(c.Base) + ")";
			return SingleTable ? Name(c.Name) : c.Table.Corr + "." + Name(c.Name);
		}

		private static string HostRef(QCol c)
		{
			// Gives, for example, ":ORDERS-QTY:ORDERS-QTY-NULL" when an indicator exists and
			// ":ORDERS-QTY" otherwise.
			return ":" + c.HostVar + (c.IndVar.Length > 0 ? ":" + c.IndVar : "");
		}

		/// <summary>
		/// A criterion as query text; with parms (the statement to run) its host variables and
		/// literals become parameters.
		/// </summary>
		private string Criterion(QCriterion cr, ArrayList parms)
		{
			string text = Ref(cr.Col) + " " + cr.Condition;
			// Conditions ending in NULL, such as "IS NOT NULL", take no target.
			if (cr.Condition.ToUpper().EndsWith("NULL"))
				return text;
			switch (cr.Target)
			{
				// Parameters are appended in the same order as the "?" marks they replace, which
				// Bind's positional binding depends on. A host-variable parameter gets its value
				// later through UpdateLiteral.
				case 0:
					if (parms == null)
						return text + " :" + cr.Value;
					QParam hv = new QParam();
					hv.Col = cr.Col;
					hv.IsHostVar = true;
					parms.Add(hv);
					return text + " ?";
				case 1:
					if (parms == null)
						return text + " " + cr.Value;
					QParam lit = new QParam();
					lit.Col = cr.Col;
					lit.Text = StripLiteral(cr.Col, cr.Value);
					parms.Add(lit);
					return text + " ?";
				case 3:
					return text + " " + Ref(cr.Col2);
			}
			return text + " " + cr.Value;
		}

		private ArrayList Selected()
		{
			ArrayList list = new ArrayList();
			foreach (QCol c in cols)
				if (c.Selected)
					list.Add(c);
			return list;
		}

		private static void AddList(StringBuilder sb, string first, string next, ArrayList items)
		{
			// The first item takes the first prefix and the others take next, each on its own
			// line; an empty list writes nothing, so WHERE, GROUP BY and ORDER BY vanish when
			// empty.
			for (int i = 0; i < items.Count; i++)
				sb.Append(i == 0 ? first : next).Append(items[i]).Append("\r\n");
		}

		private void Where(StringBuilder sb, ArrayList parms)
		{
			ArrayList conds = new ArrayList();
			foreach (QJoin j in joins)
				conds.Add(Ref(j.Left) + " = " + Ref(j.Right));
			if (criteria.Count > 0)
			{
				StringBuilder c = new StringBuilder();
				for (int i = 0; i < criteria.Count; i++)
				{
					QCriterion cr = (QCriterion)criteria[i];
					if (i > 0)
						c.Append(cr.And ? " AND " : " OR ");
					c.Append(Criterion(cr, parms));
				}
				// With joins and more than one criterion, the criteria are bracketed so an OR
				// cannot escape the join conditions, giving for example "A.ID = B.AID AND (A.X = 1
				// OR A.Y = 2)".
				conds.Add(joins.Count > 0 && criteria.Count > 1 ? "(" + c + ")" : c.ToString());
			}
			AddList(sb, "     WHERE ", "       AND ", conds);
		}

		/// <summary>
		/// The SELECT of query types 1, 2 and 6; into is the INTO list of a singleton select.
		/// </summary>
		private void Select(StringBuilder sb, ArrayList sel, ArrayList into, ArrayList parms)
		{
			ArrayList items = new ArrayList();
			ArrayList groups = new ArrayList();
			bool funcs = false;
			foreach (QCol c in sel)
			{
				items.Add(Ref(c));
				if (c.Func > 0)
					funcs = true;
				else
					groups.Add(Ref(c));
			}
			sb.Append("    SELECT").Append(queryType == 6 ? " DISTINCT" : "").Append("\r\n");
			// With nothing selected, the select list is "*".
			if (items.Count == 0)
				items.Add("*");
			AddList(sb, "           ", "          ,", items);
			if (into != null && into.Count > 0)
			{
				sb.Append("      INTO\r\n");
				AddList(sb, "           ", "          ,", into);
			}
			ArrayList from = new ArrayList();
			foreach (QTable t in tables)
				from.Add(TableRef(t) + " " + t.Corr);
			AddList(sb, "      FROM ", "          ,", from);
			Where(sb, parms);
			// GROUP BY lists every plain selected column, and only when a function column is
			// selected too.
			if (funcs && groups.Count > 0)
				AddList(sb, "     GROUP BY ", "          ,", groups);
			ArrayList order = new ArrayList();
			foreach (QSort s in sorts)
				order.Add((s.UseNumber && sel.Contains(s.Col) ? (sel.IndexOf(s.Col) + 1).ToString() : Ref(s.Col)) + (s.Desc ? " DESC" : ""));
			// A singleton select gets no ORDER BY.
			if (queryType != 2)
				AddList(sb, "     ORDER BY ", "          ,", order);
		}

		private string Exec
		{
			// Generation type 1 writes the statements as EXEC ADO; any other type writes EXEC SQL.
			get { return typeGen == 1 ? "EXEC ADO" : "EXEC SQL"; }
		}

		public void BuildQuery(ref string sql)
		{
			LoadSettings();
			if (tables.Count == 0)
			{
				sql = "";
				return;
			}
			ArrayList sel = Selected();
			// One host reference per selected column, in select-list order, serves INTO, FETCH and
			// VALUES alike.
			ArrayList hosts = new ArrayList();
			foreach (QCol c in sel)
				hosts.Add(HostRef(c));
			QTable t = (QTable)tables[0];
			StringBuilder sb = new StringBuilder();
			switch (queryType)
			{
				case 1:
				case 6:
					// With a stored procedure, the SELECT becomes the procedure body and the
					// cursor is declared over a CALL of it; FETCH is written only when columns are
					// selected.
					if (genSP == 1)
					{
						sb.Append(Exec).Append("\r\n    CREATE PROCEDURE ").Append(spName).Append(" AS\r\n");
						Select(sb, sel, null, null);
						sb.Append("END-EXEC\r\n");
						sb.Append(Exec).Append("\r\n    DECLARE ").Append(cursorName).Append(" CURSOR FOR CALL ").Append(spName).Append("\r\nEND-EXEC\r\n");
					}
					else
					{
						sb.Append(Exec).Append("\r\n    DECLARE ").Append(cursorName).Append(" CURSOR FOR\r\n");
						Select(sb, sel, null, null);
						sb.Append("END-EXEC\r\n");
					}
					sb.Append(Exec).Append(" OPEN ").Append(cursorName).Append(" END-EXEC\r\n");
					if (hosts.Count > 0)
					{
						sb.Append(Exec).Append("\r\n    FETCH ").Append(cursorName).Append(" INTO\r\n");
						AddList(sb, "           ", "          ,", hosts);
						sb.Append("END-EXEC\r\n");
					}
					sb.Append(Exec).Append(" CLOSE ").Append(cursorName).Append(" END-EXEC\r\n");
					break;
				case 2:
					sb.Append(Exec).Append("\r\n");
					Select(sb, sel, hosts, null);
					sb.Append("END-EXEC\r\n");
					break;
				case 3:
					sb.Append(Exec).Append("\r\n    UPDATE ").Append(TableRef(t)).Append("\r\n");
					ArrayList sets = new ArrayList();
					foreach (QCol c in sel)
						sets.Add(Ref(c) + " = " + HostRef(c));
					AddList(sb, "       SET ", "          ,", sets);
					Where(sb, null);
					sb.Append("END-EXEC\r\n");
					break;
				case 4:
					sb.Append(Exec).Append("\r\n    INSERT INTO ").Append(TableRef(t)).Append("\r\n");
					ArrayList names = new ArrayList();
					foreach (QCol c in sel)
						names.Add(Ref(c));
					if (names.Count > 0)
					{
						// The closing bracket goes on the last item of each list, giving for
						// example "(ID" and ",QTY)" on separate lines.
						names[names.Count - 1] += ")";
						hosts[hosts.Count - 1] += ")";
						AddList(sb, "          (", "          ,", names);
						AddList(sb, "    VALUES (", "          ,", hosts);
					}
					sb.Append("END-EXEC\r\n");
					break;
				case 5:
					sb.Append(Exec).Append("\r\n    DELETE FROM ").Append(TableRef(t)).Append("\r\n");
					Where(sb, null);
					sb.Append("END-EXEC\r\n");
					break;
			}
			sql = sb.ToString();
		}

		// ---------------------------------------------------------------- running the query

		public int FindPrefix(ref string sqlType, ref string prefix, ref string suffix)
		{
			// Character and date/time types are quoted with "'" and return 0; all other types get
			// spaces and return 1.
			switch (sqlType.Trim().ToUpper())
			{
				case "CHAR":
				case "VARCHAR":
				case "LONGVARCHAR":
				case "DATE":
				case "TIME":
				case "TIMESTAMP":
					prefix = "'";
					suffix = "'";
					return 0;
			}
			prefix = " ";
			suffix = " ";
			return 1;
		}

		private string StripLiteral(QCol c, string literal)
		{
			// For a CHAR column, "'ABC'" becomes "ABC" and a lone "'" stays as it is; numeric
			// literals are only trimmed.
			string prefix = " ", suffix = " ";
			string type = c.SqlType;
			literal = literal.Trim();
			if (FindPrefix(ref type, ref prefix, ref suffix) == 0
				&& literal.Length >= prefix.Length + suffix.Length && literal.StartsWith(prefix) && literal.EndsWith(suffix))
				literal = literal.Substring(prefix.Length, literal.Length - prefix.Length - suffix.Length);
			return literal;
		}

		/// <summary>
		/// The statement to run: the query without its COBOL wrapping, host variables and
		/// literals as parameters.
		/// </summary>
		private void BuildRun()
		{
			// For UPDATE and INSERT, the selected columns' host parameters come before the WHERE
			// parameters, which matches the order of the "?" marks. Query types 1, 2 and 6 all go
			// through Select.
			runParams = new ArrayList();
			ArrayList sel = Selected();
			StringBuilder sb = new StringBuilder();
			QTable t = tables.Count > 0 ? (QTable)tables[0] : null;
			switch (queryType)
			{
				case 3:
					sb.Append("UPDATE ").Append(TableRef(t)).Append("\r\n");
					ArrayList sets = new ArrayList();
					foreach (QCol c in sel)
					{
						sets.Add(Ref(c) + " = ?");
						QParam p = new QParam();
						p.Col = c;
						p.IsHostVar = true;
						runParams.Add(p);
					}
					AddList(sb, "   SET ", "      ,", sets);
					Where(sb, runParams);
					break;
				case 4:
					ArrayList names = new ArrayList();
					ArrayList marks = new ArrayList();
					foreach (QCol c in sel)
					{
						names.Add(Ref(c));
						marks.Add("?");
						QParam p = new QParam();
						p.Col = c;
						p.IsHostVar = true;
						runParams.Add(p);
					}
					sb.Append("INSERT INTO ").Append(TableRef(t)).Append(" (").Append(string.Join(", ", (string[])names.ToArray(typeof(string))))
						.Append(") VALUES (").Append(string.Join(", ", (string[])marks.ToArray(typeof(string)))).Append(")");
					break;
				case 5:
					sb.Append("DELETE FROM ").Append(TableRef(t)).Append("\r\n");
					Where(sb, runParams);
					break;
				default:
					Select(sb, sel, null, runParams);
					break;
			}
			runSql = sb.ToString();
		}

		public int CheckHostVar(ref string sql)
		{
			LoadSettings();
			// Rebuilds the run statement and returns how many host values the caller must supply
			// through ReplaceHostVar and UpdateLiteral.
			BuildRun();
			int n = 0;
			foreach (QParam p in runParams)
				if (p.IsHostVar)
					n++;
			return n;
		}

		private QParam HostParam(int index)
		{
			// index is 1-based and counts host-variable parameters only, skipping literal ones.
			int n = 0;
			foreach (QParam p in runParams)
				if (p.IsHostVar && ++n == index)
					return p;
			return null;
		}

		public int ReplaceHostVar(ref int index, ref string colName, ref string sqlType, ref string precision, ref string scale, ref string prefix, ref string suffix)
		{
			// Describes the column and the quoting of the index-th host variable, so the caller
			// can ask for its value.
			QParam p = HostParam(index);
			if (p == null)
				return 1;
			colName = p.Col.Text;
			sqlType = p.Col.SqlType;
			precision = p.Col.Precision.ToString();
			scale = p.Col.Scale.ToString();
			string type = sqlType;
			FindPrefix(ref type, ref prefix, ref suffix);
			return 0;
		}

		public int UpdateLiteral(ref int index, ref string literal)
		{
			QParam p = HostParam(index);
			if (p == null)
				return 1;
			p.Text = StripLiteral(p.Col, literal);
			return 0;
		}

		private static void Bind(OdbcCommand cmd, QParam p)
		{
			OdbcParameter op = cmd.CreateParameter();
			// A parameter with no value binds as "", which the numeric and date parses reject with
			// an exception; RunQuery reports that exception in msg.
			string text = p.Text == null ? "" : p.Text;
			switch (p.Col.SqlType)
			{
				case "INTEGER":
				case "SMALLINT":
				case "TINYINT":
				case "BIGINT":
					op.OdbcType = OdbcType.BigInt;
					op.Value = Convert.ToInt64(text, CultureInfo.InvariantCulture);
					break;
				case "NUMERIC":
				case "DECIMAL":
					op.OdbcType = OdbcType.Decimal;
					op.Value = Convert.ToDecimal(text, CultureInfo.InvariantCulture);
					break;
				case "FLOAT":
				case "REAL":
				case "DOUBLE":
					op.OdbcType = OdbcType.Double;
					op.Value = Convert.ToDouble(text, CultureInfo.InvariantCulture);
					break;
				case "DATE":
					op.OdbcType = OdbcType.Date;
					op.Value = DateTime.Parse(text, CultureInfo.InvariantCulture);
					break;
				case "TIMESTAMP":
					op.OdbcType = OdbcType.DateTime;
					op.Value = DateTime.Parse(text, CultureInfo.InvariantCulture);
					break;
				// TIME, character, binary and unknown types all go as text.
				default:
					op.OdbcType = OdbcType.NVarChar;
					op.Value = text;
					break;
			}
			cmd.Parameters.Add(op);
		}

		private static string Cell(object o)
		{
			if (o == null || o is DBNull)
				return "";
			if (o is DateTime)
			{
				DateTime d = (DateTime)o;
				// A value with no time of day shows as a date only, for example "2020-01-31";
				// others also show "HH:mm:ss".
				return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
			}
			return Convert.ToString(o, CultureInfo.InvariantCulture);
		}

		public int RunQuery(ref string msg)
		{
			LoadSettings();
			// Results are cleared first, so a failed run leaves nothing to display.
			headers.Clear();
			rows.Clear();
			if (conn == null || tables.Count == 0)
			{
				msg = "There is no query to run.";
				return 1;
			}
			if (runSql == null)
				BuildRun();
			try
			{
				OdbcCommand cmd = conn.CreateCommand();
				cmd.CommandText = runSql;
				foreach (QParam p in runParams)
					Bind(cmd, p);
				if (SingleTable)
				{
					// For UPDATE, INSERT and DELETE, msg carries the affected row count.
					msg = cmd.ExecuteNonQuery().ToString();
				}
				else
				{
					OdbcDataReader rdr = cmd.ExecuteReader();
					for (int i = 0; i < rdr.FieldCount; i++)
						headers.Add(rdr.GetName(i));
					// The row limit is checked before Read, so no row beyond maxRows is fetched.
					while (rows.Count < maxRows && rdr.Read())
					{
						string[] row = new string[rdr.FieldCount];
						for (int i = 0; i < rdr.FieldCount; i++)
							row[i] = Cell(rdr.GetValue(i));
						rows.Add(row);
					}
					rdr.Close();
				}
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				return 1;
			}
			finally
			{
				// The next run rebuilds the statement, with empty host values unless CheckHostVar
				// and UpdateLiteral are called again.
				runSql = null;
			}
			return 0;
		}

		public int DisplayHeaders(ref string header, ref int col)
		{
			if (col < 1 || col > headers.Count)
				return 1;
			header = (string)headers[col - 1];
			return 0;
		}

		public int DisplayData(ref string data, ref int row, ref int col)
		{
			// col comes in as a flat 1-based cell index, row by row. With 3 columns, 5 gives row 2
			// and column 2, and both are passed back; there is nothing to show before a SELECT has
			// run.
			int k = col;
			int n = headers.Count;
			if (n == 0 || k < 1 || k > rows.Count * n)
				return 1;
			row = (k - 1) / n + 1;
			col = (k - 1) % n + 1;
			data = ((string[])rows[row - 1])[col - 1];
			return 0;
		}

		// ---------------------------------------------------------------- Aux code

		/// <summary>
		/// The COBOL picture of a column ("Use SQLTYPE" declares dates and times as SQL TYPE).
		/// </summary>
		private string Pic(QCol c, bool sqlType)
		{
			// DECIMAL(9,2) gives "PIC S9(7)V9(2) COMP-3", and a precision of 0 counts as 18. Types
			// not listed get "PIC X(precision)", at least X(1).
			int p = c.Precision, sc = c.Scale;
			switch (c.SqlType)
			{
				case "SMALLINT": case "TINYINT": case "BIT": return "PIC S9(4) COMP-5";
				case "INTEGER": return "PIC S9(9) COMP-5";
				case "BIGINT": return "PIC S9(18) COMP-5";
				case "DECIMAL": case "NUMERIC":
					if (p <= 0) p = 18;
					return "PIC S9(" + (p - sc) + ")" + (sc > 0 ? "V9(" + sc + ")" : "") + " COMP-3";
				case "REAL": return "COMP-1";
				case "FLOAT": case "DOUBLE": return "COMP-2";
				case "DATE": return sqlType ? "SQL TYPE IS DATE" : "PIC X(10)";
				case "TIME": return sqlType ? "SQL TYPE IS TIME" : "PIC X(8)";
				case "TIMESTAMP": return sqlType ? "SQL TYPE IS TIMESTAMP" : "PIC X(26)";
			}
			return "PIC X(" + (p > 0 ? p : 1) + ")";
		}

		private static string Item(int level, string name, string clause)
		{
			// Level 01 starts after 7 spaces and other levels 4 spaces further in; Item(5, "X",
			// "PIC X(1)") gives "           05 X PIC X(1).".
			return new string(' ', 7 + (level == 1 ? 0 : 4)) + level.ToString("00") + " " + name + (clause.Length > 0 ? " " + clause : "") + ".\r\n";
		}

		/// <summary>
		/// Writes the host-variable copybook of the index-th query table to path, shaped by the
		/// Dclgen settings; 0 when written.
		/// </summary>
		public int DoDCLGEN(ref int index, ref string path, ref int arraySize)
		{
			if (index < 1 || index > tables.Count)
				return 1;
			QTable t = (QTable)tables[index - 1];
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(SettingsKey);
			bool tableSection = GetInt(rk, "Generate Table Section", 1) == 1;
			bool groupName = GetInt(rk, "Generate Group Name", 1) == 1;
			bool declare = GetInt(rk, "Generate Declare Section", 0) == 1;
			bool valueClause = GetInt(rk, "Generate Value Clause", 0) == 1;
			bool sqlType = GetInt(rk, "Use SQLTYPE", 0) == 1;
			// maxHvLen and indSuffix still come from the cached settings, while these options are
			// read afresh on every call.
			bool use49 = GetInt(rk, "Use 49", 0) == 1 || GetInt(rk, "Gen Lth Field for Varchar", 0) == 1;
			int longVarchar = GetInt(rk, "Long Varchar Size", 1);
			int level = GetInt(rk, "Group Level", 1);
			int incr = GetInt(rk, "Level Increment", 2);
			string group = GetStr(rk, "Group Name", "DCL-&TBL").Replace("&TBL", t.Name);
			string prefix = GetStr(rk, "Host Variable Prefix", "&TBL").Replace("&TBL", t.Name);
			int ind = GetInt(rk, "Generate Indicator Vars", 0);
			if (rk != null)
				rk.Close();

			StringBuilder sb = new StringBuilder();
			if (tableSection)
			{
				sb.Append("       EXEC SQL DECLARE ").Append(TableRef(t)).Append(" TABLE\r\n");
				for (int i = 0; i < t.Cols.Count; i++)
				{
					QCol c = (QCol)t.Cols[i];
					string type = c.SqlType + (c.TypeClass == 1 || c.SqlType == "DECIMAL" || c.SqlType == "NUMERIC" ? "(" + c.Precision + (c.Scale > 0 ? "," + c.Scale : "") + ")" : "");
					sb.Append(i == 0 ? "           ( " : "           , ").Append(Name(c.Name).PadRight(20)).Append(" ").Append(type).Append(c.Nullable ? "" : " NOT NULL").Append("\r\n");
				}
				sb.Append("           )\r\n       END-EXEC.\r\n");
			}
			if (declare)
				sb.Append("       EXEC SQL BEGIN DECLARE SECTION END-EXEC.\r\n");
			int lvl = level;
			if (groupName)
			{
				// With an array size above 1, the group item repeats with OCCURS.
				sb.Append(Item(level, CobolName(group, maxHvLen), arraySize > 1 ? "OCCURS " + arraySize : ""));
				lvl = level + incr;
			}
			foreach (QCol c in t.Cols)
			{
				string hv = CobolName(prefix + "-" + c.Name, maxHvLen);
				string value = valueClause ? (c.TypeClass == 3 ? " VALUE ZERO" : " VALUE SPACES") : "";
				// Because && binds tighter than ||, VARCHAR needs "Use 49" and LONGVARCHAR needs a
				// Long Varchar Size of 1 to become a length-and-text group.
				if (c.SqlType == "VARCHAR" && use49 || c.SqlType == "LONGVARCHAR" && longVarchar == 1)
				{
					sb.Append(Item(lvl, hv, ""));
					// The names are cut so "-LEN" and "-TEXT" fit within the maximum length, and
					// the length field takes VALUE ZERO where the text takes VALUE SPACES.
					sb.Append(Item(49, CobolName(hv, maxHvLen - 4) + "-LEN", "PIC S9(4) COMP-5" + value.Replace("SPACES", "ZERO")));
					sb.Append(Item(49, CobolName(hv, maxHvLen - 5) + "-TEXT", "PIC X(" + c.Precision + ")" + value));
				}
				else
					sb.Append(Item(lvl, hv, Pic(c, sqlType) + (value.Length > 0 && !Pic(c, sqlType).StartsWith("SQL") && !Pic(c, sqlType).StartsWith("COMP") ? value : "")));
				if (ind == 2 || (ind == 1 && c.Nullable))
					sb.Append(Item(lvl, CobolName(hv, maxHvLen - indSuffix.Length - 1) + "-" + indSuffix, "PIC S9(4) COMP-5"));
			}
			if (declare)
				sb.Append("       EXEC SQL END DECLARE SECTION END-EXEC.\r\n");
			try
			{
				System.IO.File.WriteAllText(path, sb.ToString());
			}
			catch (Exception)
			{
				// An unwritable path returns 1, the same code as a bad index.
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// The EXEC ADO declaration of the index-th query table as a data table.
		/// </summary>
		public int DoDATATABLE(ref int index, ref string text)
		{
			if (index < 1 || index > tables.Count)
				return 1;
			QTable t = (QTable)tables[index - 1];
			StringBuilder sb = new StringBuilder("EXEC ADO\r\n    DECLARE " + CobolName(t.Name, maxHvLen) + " DATATABLE\r\n");
			for (int i = 0; i < t.Cols.Count; i++)
			{
				QCol c = (QCol)t.Cols[i];
				string type = c.SqlType + (c.TypeClass == 1 || c.SqlType == "DECIMAL" || c.SqlType == "NUMERIC" ? "(" + c.Precision + (c.Scale > 0 ? "," + c.Scale : "") + ")" : "");
				// Same column list as DoDCLGEN's table section, but without NOT NULL.
				sb.Append(i == 0 ? "      (" : "      ,").Append(Name(c.Name).PadRight(20)).Append(" ").Append(type).Append("\r\n");
			}
			sb.Append("      )\r\nEND-EXEC\r\n");
			text = sb.ToString();
			return 0;
		}

		/// <summary>
		/// Interface variables of the query: 1 input (the host variables its criteria compare
		/// with), 2 output (the selected columns, rows times; also written to the copybook buf).
		/// </summary>
		public string BuildInterfaceVars(ref int inOut, ref int rows, ref string buf)
		{
			StringBuilder sb = new StringBuilder();
			if (inOut == 1)
			{
				sb.Append(Item(1, "INPUT-INTERFACE", ""));
				foreach (QCriterion cr in criteria)
					if (cr.Target == 0)
						sb.Append(Item(3, cr.Value, Pic(cr.Col, false)));
				return sb.ToString();
			}
			sb.Append(Item(1, "OUTPUT-INTERFACE", ""));
			sb.Append(Item(3, "OUTPUT-ROW-COUNT", "PIC S9(9) COMP-5"));
			sb.Append(Item(3, "OUTPUT-ROW", rows > 1 ? "OCCURS " + rows : ""));
			foreach (QCol c in Selected())
				sb.Append("    ").Append(Item(5, c.HostVar, Pic(c, false)));
			try
			{
				System.IO.File.WriteAllText(buf, sb.ToString());
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
			return sb.ToString();
		}
	}
}
