/*
 * Calls the ODBC driver manager directly through P/Invoke. DataSources is static and uses a
 * temporary environment of its own; an instance holds one environment and connection, opened by
 * Connect and released by Close, and Tables, Columns and ForeignKeys need a successful Connect
 * first. Each catalog call allocates a statement on that connection, runs the ODBC function and
 * hands the statement to Fetch, which reads every row as text and frees it. Return codes are
 * tested with & ~1, so SQL_SUCCESS (0) and SQL_SUCCESS_WITH_INFO (1) both count as success and
 * anything else, including SQL_NO_DATA, ends a loop or fails.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace cblListDsn
{
	/// <summary>
	/// The ODBC calls System.Data.Odbc does not offer: the data sources the driver manager knows
	/// and the catalog functions (tables, columns, foreign keys) of a connection of its own.
	/// "odbc32.dll" is the driver manager (Mono maps it to unixODBC's libodbc).
	/// </summary>
	internal class OdbcCatalog
	{
		private const short SQL_HANDLE_ENV = 1;
		private const short SQL_HANDLE_DBC = 2;
		private const short SQL_HANDLE_STMT = 3;
		/// <summary>
		/// SQL_NTS as a length tells the driver the string ends at its NUL byte.
		/// </summary>
		private const short SQL_NTS = -3;
		private const short SQL_C_CHAR = 1;
		/// <summary>
		/// Direction codes for SQLDataSources: the first call starts at the top of the list, later
		/// calls continue from there.
		/// </summary>
		private const ushort SQL_FETCH_NEXT = 1;
		private const ushort SQL_FETCH_FIRST = 2;

		[DllImport("odbc32.dll")] private static extern short SQLAllocHandle(short type, IntPtr input, out IntPtr output);
		[DllImport("odbc32.dll")] private static extern short SQLFreeHandle(short type, IntPtr handle);
		[DllImport("odbc32.dll")] private static extern short SQLSetEnvAttr(IntPtr env, int attr, IntPtr value, int len);
		[DllImport("odbc32.dll")] private static extern short SQLDataSources(IntPtr env, ushort direction, byte[] name, short nameMax, out short nameLen, byte[] descr, short descrMax, out short descrLen);
		[DllImport("odbc32.dll")] private static extern short SQLDriverConnect(IntPtr dbc, IntPtr hwnd, byte[] connStr, short connLen, byte[] outStr, short outMax, out short outLen, ushort completion);
		[DllImport("odbc32.dll")] private static extern short SQLDisconnect(IntPtr dbc);
		[DllImport("odbc32.dll")] private static extern short SQLTables(IntPtr stmt, byte[] cat, short catLen, byte[] schem, short schemLen, byte[] table, short tableLen, byte[] type, short typeLen);
		[DllImport("odbc32.dll")] private static extern short SQLColumns(IntPtr stmt, byte[] cat, short catLen, byte[] schem, short schemLen, byte[] table, short tableLen, byte[] col, short colLen);
		[DllImport("odbc32.dll")] private static extern short SQLForeignKeys(IntPtr stmt, byte[] pkCat, short pkCatLen, byte[] pkSchem, short pkSchemLen, byte[] pkTable, short pkTableLen, byte[] fkCat, short fkCatLen, byte[] fkSchem, short fkSchemLen, byte[] fkTable, short fkTableLen);
		[DllImport("odbc32.dll")] private static extern short SQLFetch(IntPtr stmt);
		[DllImport("odbc32.dll")] private static extern short SQLGetData(IntPtr stmt, ushort col, short cType, byte[] buf, IntPtr bufLen, out IntPtr ind);

		/// <summary>
		/// Both handles are zero when not connected; Close relies on this to skip what was never
		/// allocated.
		/// </summary>
		private IntPtr henv = IntPtr.Zero;
		private IntPtr hdbc = IntPtr.Zero;

		private static IntPtr NewEnv()
		{
			IntPtr env;
			SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env);
			SQLSetEnvAttr(env, 200, (IntPtr)3, 0);		// SQL_ATTR_ODBC_VERSION = SQL_OV_ODBC3
			return env;
		}

		/// <summary>
		/// The data sources as pairs {name, driver description}.
		/// </summary>
		public static ArrayList DataSources()
		{
			ArrayList list = new ArrayList();
			IntPtr env = NewEnv();
			byte[] name = new byte[256];
			byte[] descr = new byte[512];
			short nameLen, descrLen;
			ushort direction = SQL_FETCH_FIRST;
			// The first call asks for the first data source, later calls for the next; the loop
			// ends when the driver reports no more or an error.
			while ((SQLDataSources(env, direction, name, (short)name.Length, out nameLen, descr, (short)descr.Length, out descrLen) & ~1) == 0)
			{
				list.Add(new string[] { Encoding.UTF8.GetString(name, 0, nameLen), Encoding.UTF8.GetString(descr, 0, descrLen) });
				direction = SQL_FETCH_NEXT;
			}
			// The temporary environment is freed before returning.
			SQLFreeHandle(SQL_HANDLE_ENV, env);
			return list;
		}

		public bool Connect(string connectString)
		{
			henv = NewEnv();
			SQLAllocHandle(SQL_HANDLE_DBC, henv, out hdbc);
			byte[] outStr = new byte[1024];
			short outLen;
			// A zero window handle and completion 0 (SQL_DRIVER_NOPROMPT) mean the driver never
			// prompts, so an incomplete connect string simply fails; the completed string it
			// writes back is not used.
			if ((SQLDriverConnect(hdbc, IntPtr.Zero, Arg(connectString), SQL_NTS, outStr, (short)outStr.Length, out outLen, 0) & ~1) != 0)
			{
				// Close frees both handles on failure, leaving the object as if never connected.
				Close();
				return false;
			}
			return true;
		}

		public void Close()
		{
			// Disconnect comes before freeing the connection, and the connection is freed before
			// its environment; zeroing each handle makes a second Close do nothing.
			if (hdbc != IntPtr.Zero)
			{
				SQLDisconnect(hdbc);
				SQLFreeHandle(SQL_HANDLE_DBC, hdbc);
				hdbc = IntPtr.Zero;
			}
			if (henv != IntPtr.Zero)
			{
				SQLFreeHandle(SQL_HANDLE_ENV, henv);
				henv = IntPtr.Zero;
			}
		}

		/// <summary>
		/// SQLTables rows {catalog, schema, name, type, remarks}; a null or "%" argument matches all.
		/// </summary>
		public ArrayList Tables(string qualifier, string schema, string table)
		{
			IntPtr stmt = NewStmt();
			// Only tables and views are listed; an empty filter passes a null pointer with length
			// 0.
			SQLTables(stmt, Arg(qualifier), Len(qualifier), Arg(schema), Len(schema), Arg(table), Len(table), Arg("TABLE,VIEW"), SQL_NTS);
			return Fetch(stmt, 5);
		}

		/// <summary>
		/// SQLColumns rows: 3 table, 4 column, 5 data type, 6 type name, 7 size, 9 decimal digits,
		/// 11 nullable (1-based ODBC column numbers, 0-based here).
		/// </summary>
		public ArrayList Columns(string schema, string table)
		{
			IntPtr stmt = NewStmt();
			// The catalog argument is always null; 17 columns are read from each row.
			SQLColumns(stmt, null, 0, Arg(schema), Len(schema), Arg(table), Len(table), null, 0);
			return Fetch(stmt, 17);
		}

		/// <summary>
		/// SQLForeignKeys rows of the keys of fkTable that refer to pkTable: 3 PK column, 7 FK column.
		/// </summary>
		public ArrayList ForeignKeys(string pkSchema, string pkTable, string fkSchema, string fkTable)
		{
			IntPtr stmt = NewStmt();
			// Catalogs are not filtered; 9 columns are read from each row.
			SQLForeignKeys(stmt, null, 0, Arg(pkSchema), Len(pkSchema), Arg(pkTable), Len(pkTable), null, 0, Arg(fkSchema), Len(fkSchema), Arg(fkTable), Len(fkTable));
			return Fetch(stmt, 9);
		}

		private IntPtr NewStmt()
		{
			IntPtr stmt;
			SQLAllocHandle(SQL_HANDLE_STMT, hdbc, out stmt);
			return stmt;
		}

		/// <summary>
		/// Paired with Len: "EMP" becomes the bytes E, M, P, 0 with length SQL_NTS, while null or
		/// "" becomes a null pointer with length 0.
		/// </summary>
		private static byte[] Arg(string s)
		{
			if (s == null || s.Length == 0)
				return null;
			return Encoding.UTF8.GetBytes(s + "\0");
		}

		private static short Len(string s)
		{
			return (s == null || s.Length == 0) ? (short)0 : SQL_NTS;
		}

		private static ArrayList Fetch(IntPtr stmt, int numCols)
		{
			ArrayList rows = new ArrayList();
			// One 1024-byte buffer is reused for every column of every row.
			byte[] buf = new byte[1024];
			IntPtr ind;
			// Rows are read until SQLFetch reports no more data or an error.
			while ((SQLFetch(stmt) & ~1) == 0)
			{
				string[] row = new string[numCols];
				for (int i = 0; i < numCols; i++)
				{
					// ind is the full length of the value, or negative for SQL NULL; NULL or a
					// failed read leaves the entry null, and a longer value is cut to 1023 bytes
					// because the driver keeps the last byte for its terminator, e.g. ind 2000
					// gives 1023 bytes.
					if ((SQLGetData(stmt, (ushort)(i + 1), SQL_C_CHAR, buf, (IntPtr)buf.Length, out ind) & ~1) == 0 && (long)ind >= 0)
						row[i] = Encoding.UTF8.GetString(buf, 0, (int)Math.Min((long)ind, buf.Length - 1));
				}
				rows.Add(row);
			}
			// The statement is freed once all rows are read, so each catalog call uses a fresh
			// one.
			SQLFreeHandle(SQL_HANDLE_STMT, stmt);
			return rows;
		}
	}
}
