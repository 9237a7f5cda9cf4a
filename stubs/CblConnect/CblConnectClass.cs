// Stands in for the maker's connection tester CblConnect (CblConnectClass.TestConnect).
// Compile-ready start only: the connection test itself is issue 10.
using System;
using System.Windows.Forms;

namespace CblConnect
{
	public class CblConnectClass
	{
		public static int TestConnect(string catalogName, TextBox userId, TextBox password, Label message)
		{
			throw new NotImplementedException();
		}
	}
}
