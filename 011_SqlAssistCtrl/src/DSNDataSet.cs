using System;
using System.Collections;
using System.Data;

namespace SqlAssistCtrl
{
	/// <summary>
	/// The typed DataSet of the connection catalog that frmConnectionsEditor binds.
	/// Compile-ready start only (the types and members the editor calls): issue 10 writes it.
	/// </summary>
	public class DSNDataSet : DataSet
	{
		public DataSourceDataTable DataSource { get { return null; } }
		public DSConnectionStringItemDataTable DSConnectionStringItem { get { return null; } }
		public ConnectionStringItemDataTable ConnectionStringItem { get { return null; } }
		public ProviderDataTable Provider { get { return null; } }
		public DBMSDataTable DBMS { get { return null; } }
		public ProviderDBMSDataTable ProviderDBMS { get { return null; } }

		public class DataSourceDataTable : DataTable
		{
			public DataSourceRow FindByDataSourceName(string name) { throw new NotImplementedException(); }
			public DataSourceRow AddDataSourceRow(string name, ProviderRow provider, DBMSRow dbms, string description) { throw new NotImplementedException(); }
		}

		public class DSConnectionStringItemDataTable : DataTable
		{
			public DataRow AddDSConnectionStringItemRow(DataSourceRow dataSource, string itemName, string value) { throw new NotImplementedException(); }
		}

		public class ConnectionStringItemDataTable : DataTable, IEnumerable
		{
			public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
		}

		public class ProviderDataTable : DataTable
		{
			public ProviderRow FindByConnectionClass(string connectionClass) { throw new NotImplementedException(); }
		}

		public class DBMSDataTable : DataTable
		{
			public DBMSRow FindByDatabaseCode(string databaseCode) { throw new NotImplementedException(); }
		}

		public class ProviderDBMSDataTable : DataTable
		{
			public ProviderDBMSRow this[int index] { get { throw new NotImplementedException(); } }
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
			public string ConnectionClass { get { throw new NotImplementedException(); } }
			public string DatabaseCode { get { throw new NotImplementedException(); } }
		}

		public class ConnectionStringItemRow : DataRow
		{
			internal ConnectionStringItemRow(DataRowBuilder rb) : base(rb) { }
			public string ConnectionClass { get { throw new NotImplementedException(); } }
			public string DatabaseCode { get { throw new NotImplementedException(); } }
			public string ItemName { get { throw new NotImplementedException(); } }
			public string LegalValues { get { throw new NotImplementedException(); } }
		}
	}
}
