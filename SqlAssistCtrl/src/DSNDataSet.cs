/*
 * Builds a typed DataSet by hand: each of the six tables gets string columns from AddColumns, and
 * the constructor adds them all to Tables before creating the one relation, since a relation needs
 * both tables in the same set. Tables with typed rows override GetRowType and NewRowFromBuilder so
 * NewRow and Rows hold their row classes; DSConnectionStringItemDataTable does not, so its rows
 * are plain DataRow. Primary keys on DataSource, DSConnectionStringItem, Provider and DBMS back
 * the Find lookups and reject duplicate keys; ConnectionStringItem and ProviderDBMS have none and
 * accept repeated rows.
 */
using System;
using System.Collections;
using System.Data;

namespace SqlAssistCtrl
{
	/// <summary>
	/// The typed DataSet of the connection catalog that frmConnectionsEditor binds (schema DSNDataSet.xsd).
	/// Template tables: Provider, DBMS, ProviderDBMS, ConnectionStringItem; catalog tables: DataSource and
	/// its DSConnectionStringItem rows (relation DataSourceDSConnectionStringItem).
	/// </summary>
	public class DSNDataSet : DataSet
	{
		private DataSourceDataTable tableDataSource;
		private DSConnectionStringItemDataTable tableDSConnectionStringItem;
		private ConnectionStringItemDataTable tableConnectionStringItem;
		private ProviderDataTable tableProvider;
		private DBMSDataTable tableDBMS;
		private ProviderDBMSDataTable tableProviderDBMS;

		public DSNDataSet()
		{
			DataSetName = "DSNDataSet";
			tableProvider = new ProviderDataTable();
			tableDBMS = new DBMSDataTable();
			tableProviderDBMS = new ProviderDBMSDataTable();
			tableConnectionStringItem = new ConnectionStringItemDataTable();
			tableDataSource = new DataSourceDataTable();
			tableDSConnectionStringItem = new DSConnectionStringItemDataTable();
			Tables.Add(tableProvider);
			Tables.Add(tableDBMS);
			Tables.Add(tableProviderDBMS);
			Tables.Add(tableConnectionStringItem);
			Tables.Add(tableDataSource);
			Tables.Add(tableDSConnectionStringItem);
			// With default options the relation also adds a foreign key from item rows to
			// DataSource, so an item naming an unknown data source is rejected, and deleting a
			// data source row deletes its items.
			Relations.Add("DataSourceDSConnectionStringItem", tableDataSource.Columns["DataSourceName"], tableDSConnectionStringItem.Columns["DataSourceName"]);
		}

		public DataSourceDataTable DataSource { get { return tableDataSource; } }
		public DSConnectionStringItemDataTable DSConnectionStringItem { get { return tableDSConnectionStringItem; } }
		public ConnectionStringItemDataTable ConnectionStringItem { get { return tableConnectionStringItem; } }
		public ProviderDataTable Provider { get { return tableProvider; } }
		public DBMSDataTable DBMS { get { return tableDBMS; } }
		public ProviderDBMSDataTable ProviderDBMS { get { return tableProviderDBMS; } }

		/// <summary>
		/// Every column is typed string and returned in the order named, so cols[0] is the first
		/// name.
		/// </summary>
		static DataColumn[] AddColumns(DataTable table, params string[] names)
		{
			DataColumn[] cols = new DataColumn[names.Length];
			for (int i = 0; i < names.Length; i++) {
				cols[i] = table.Columns.Add(names[i], typeof(string));
			}
			return cols;
		}

		public class DataSourceDataTable : DataTable
		{
			public DataSourceDataTable() : base("DataSource")
			{
				DataColumn[] cols = AddColumns(this, "DataSourceName", "ConnectionClass", "DatabaseCode", "Description");
				// The key column must be unique and not null; Find below searches it.
				PrimaryKey = new DataColumn[] { cols[0] };
			}
			protected override Type GetRowType() { return typeof(DataSourceRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DataSourceRow(builder); }

			public DataSourceRow FindByDataSourceName(string name)
			{
				// Rows.Find gives null when no row has the name, so the method then returns null.
				return (DataSourceRow)Rows.Find(name);
			}

			/// <summary>
			/// A null provider or DBMS leaves its column DBNull; only the key column is copied from
			/// each.
			/// </summary>
			public DataSourceRow AddDataSourceRow(string name, ProviderRow provider, DBMSRow dbms, string description)
			{
				DataSourceRow row = (DataSourceRow)NewRow();
				row["DataSourceName"] = name;
				if (provider != null) {
					row["ConnectionClass"] = provider["ConnectionClass"];
				}
				if (dbms != null) {
					row["DatabaseCode"] = dbms["DatabaseCode"];
				}
				row["Description"] = description;
				// Adding a name already present throws a ConstraintException and leaves the table
				// unchanged.
				Rows.Add(row);
				return row;
			}
		}

		public class DSConnectionStringItemDataTable : DataTable
		{
			public DSConnectionStringItemDataTable() : base("DSConnectionStringItem")
			{
				DataColumn[] cols = AddColumns(this, "DataSourceName", "ItemName", "Value");
				// The pair is the key, so an item name may appear once per data source:
				// ("DS1","UID") and ("DS2","UID") can coexist, but a second ("DS1","UID") is
				// refused.
				PrimaryKey = new DataColumn[] { cols[0], cols[1] };
			}

			public DataRow AddDSConnectionStringItemRow(DataSourceRow dataSource, string itemName, string value)
			{
				DataRow row = NewRow();
				// A null dataSource leaves DataSourceName DBNull, which the primary key does not
				// allow when the row is added.
				if (dataSource != null) {
					row["DataSourceName"] = dataSource["DataSourceName"];
				}
				row["ItemName"] = itemName;
				// A null value stays DBNull in the row.
				if (value != null) {
					row["Value"] = value;
				}
				Rows.Add(row);
				return row;
			}
		}

		public class ConnectionStringItemDataTable : DataTable, IEnumerable
		{
			public ConnectionStringItemDataTable() : base("ConnectionStringItem")
			{
				// No key: the same provider, DBMS and item name may be listed more than once.
				AddColumns(this, "ConnectionClass", "DatabaseCode", "ItemName", "LegalValues");
			}
			protected override Type GetRowType() { return typeof(ConnectionStringItemRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConnectionStringItemRow(builder); }

			/// <summary>
			/// A foreach over the table walks its rows, each a ConnectionStringItemRow.
			/// </summary>
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
		}

		public class ProviderDataTable : DataTable
		{
			public ProviderDataTable() : base("Provider")
			{
				DataColumn[] cols = AddColumns(this, "ConnectionClass", "Description");
				PrimaryKey = new DataColumn[] { cols[0] };
			}
			protected override Type GetRowType() { return typeof(ProviderRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProviderRow(builder); }

			public ProviderRow FindByConnectionClass(string connectionClass)
			{
				return (ProviderRow)Rows.Find(connectionClass);
			}
		}

		public class DBMSDataTable : DataTable
		{
			public DBMSDataTable() : base("DBMS")
			{
				DataColumn[] cols = AddColumns(this, "DatabaseCode", "Description");
				PrimaryKey = new DataColumn[] { cols[0] };
			}
			protected override Type GetRowType() { return typeof(DBMSRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DBMSRow(builder); }

			public DBMSRow FindByDatabaseCode(string databaseCode)
			{
				return (DBMSRow)Rows.Find(databaseCode);
			}
		}

		public class ProviderDBMSDataTable : DataTable
		{
			public ProviderDBMSDataTable() : base("ProviderDBMS")
			{
				// Pairs of provider and DBMS with no key, so duplicates are kept.
				AddColumns(this, "ConnectionClass", "DatabaseCode");
			}
			protected override Type GetRowType() { return typeof(ProviderDBMSRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProviderDBMSRow(builder); }

			/// <summary>
			/// The index counts from 0 over Rows; an index outside that range throws.
			/// </summary>
			public ProviderDBMSRow this[int index] { get { return (ProviderDBMSRow)Rows[index]; } }
		}

		public class DataSourceRow : DataRow
		{
			internal DataSourceRow(DataRowBuilder rb) : base(rb) { }
		}

		public class ProviderRow : DataRow
		{
			internal ProviderRow(DataRowBuilder rb) : base(rb) { }
		}

		public class DBMSRow : DataRow
		{
			internal DBMSRow(DataRowBuilder rb) : base(rb) { }
		}

		public class ProviderDBMSRow : DataRow
		{
			internal ProviderDBMSRow(DataRowBuilder rb) : base(rb) { }
			public string ConnectionClass { get { return (string)this["ConnectionClass"]; } }
			/// <summary>
			/// As with ConnectionStringItemRow below, a DBNull column throws when read.
			/// </summary>
			public string DatabaseCode { get { return (string)this["DatabaseCode"]; } }
		}

		// A DBNull value throws from its accessor, as in a generated typed DataSet.
		public class ConnectionStringItemRow : DataRow
		{
			internal ConnectionStringItemRow(DataRowBuilder rb) : base(rb) { }
			public string ConnectionClass { get { return (string)this["ConnectionClass"]; } }
			public string DatabaseCode { get { return (string)this["DatabaseCode"]; } }
			public string ItemName { get { return (string)this["ItemName"]; } }
			public string LegalValues { get { return (string)this["LegalValues"]; } }
		}
	}
}
