// Stands in for the maker's connection tester CblConnect (CblConnectClass.TestConnect): finds the
// data source in the ADO.NET connection catalog (%CommonAppData%\QuabeVex\MfDSNInfo.xml), builds its
// connection string from the catalog items, with the user and password given, and opens it over
// ODBC (System.Data.Odbc). Returns 0 when the connection opened; < 0 on failure, the reason in the label.
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;

namespace CblConnect
{
	public class CblConnectClass
	{
		public static int TestConnect(string catalogName, TextBox userId, TextBox password, Label message)
		{
			string fs = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuabeVex"), "MfDSNInfo.xml");
			DataSet ds = new DataSet();
			try {
				ds.ReadXml(fs);
			} catch (Exception ex) {
				message.Text = ex.Message;
				return -1;
			}
			DataTable sources = ds.Tables["DataSource"];
			DataRow[] found = sources == null ? new DataRow[0] : sources.Select("DataSourceName = '" + catalogName.Replace("'", "''") + "'");
			if (found.Length == 0) {
				message.Text = "Data source " + catalogName + " is not in the catalog " + fs;
				return -2;
			}
			string connClass = found[0]["ConnectionClass"].ToString();
			if (connClass != "System.Data.Odbc.OdbcConnection") {
				message.Text = "Only ODBC connections can be tested here, not " + connClass;
				return -3;
			}
			OdbcConnectionStringBuilder csb = new OdbcConnectionStringBuilder();
			DataTable items = ds.Tables["DSConnectionStringItem"];
			if (items != null) {
				foreach (DataRow item in items.Select("DataSourceName = '" + catalogName.Replace("'", "''") + "'")) {
					string value = item["Value"].ToString().Trim();
					if (value != "") {
						csb[item["ItemName"].ToString()] = value;
					}
				}
			}
			if (userId.Text.Trim() != "") {
				csb["UID"] = userId.Text.Trim();
			}
			if (password.Text != "") {
				csb["PWD"] = password.Text;
			}
			try {
				using (OdbcConnection conn = new OdbcConnection(csb.ConnectionString)) {
					conn.Open();
					message.Text = "Connected to " + catalogName + " (" + conn.Driver + ", " + conn.Database + ")";
				}
			} catch (Exception ex) {
				message.Text = ex.Message;
				return -4;
			}
			return 0;
		}
	}
}
