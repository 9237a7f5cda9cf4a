// Stands in for Windows' ADODB.Connection (only its ConnectionString is used).
// Compile-ready start only: issue 10.
namespace ADODB
{
	public class Connection
	{
		public string ConnectionString = "";
	}
}
