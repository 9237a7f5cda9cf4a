// Stands in for Windows' ADODB.Connection (ADO): holds the connection string a data link gives it
// (only ConnectionString is used).
namespace ADODB
{
	public class Connection
	{
		public string ConnectionString = "";
	}
}
