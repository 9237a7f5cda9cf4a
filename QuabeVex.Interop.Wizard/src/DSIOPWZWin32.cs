using System;
using System.Runtime.InteropServices;

/// <summary>
/// Summary description for Win32 API calls used by this wizard.
/// </summary>

public sealed class DSIOPWZWin32
{
	/// <summary>
	/// SetEnvironmentVariable -	Set an environment variable
	/// </summary>
	/// <param name='lpName'>	Environment variable name
	/// </param>
	/// <param name='lpValue'>	Environment variable value
	/// </param>
	/// <returns>	Creation status (true if OK false otherwise)
	/// </returns>
	[DllImport ("kernel32.dll")]
    public extern static bool SetEnvironmentVariable (string lpName, string lpValue) ;
}
