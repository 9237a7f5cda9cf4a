// Stands in for the setup of the COBOL toolchain: writes the install keys (HKLM; Mono keeps them in
// files) that the product reads to find the tools, all pointing at the stand-in toolchain, and the
// ODBC data-source list of the registry (from unixODBC's odbc.ini; run it after db/setup.sh).
// Usage: mono Setup.exe <toolchain folder>   (build.sh passes <repo>/toolchain)
using System;
using System.IO;
using Microsoft.Win32;

class Setup
{
	static void SetRootDir(string key, string rootDir)
	{
		RegistryKey rk = Registry.LocalMachine.CreateSubKey(key);
		rk.SetValue("RootDir", rootDir);
		rk.Close();
		Console.WriteLine("HKLM\\" + key + " RootDir = " + rootDir);
	}

	// Windows' ODBC administrator lists each data source with its driver name under
	// HKLM\Software\ODBC\ODBC.INI\ODBC Data Sources; the same list is written from unixODBC's odbc.ini files.
	static void ListOdbcSources(string iniFile)
	{
		if (!File.Exists(iniFile))
			return;
		string section = null;
		foreach (string raw in File.ReadAllLines(iniFile))
		{
			string line = raw.Trim();
			if (line.StartsWith("[") && line.EndsWith("]"))
				section = line.Substring(1, line.Length - 2);
			else if (section != null && section != "ODBC Data Sources" && line.Contains("=")
				&& line.Substring(0, line.IndexOf('=')).Trim() == "Driver")
			{
				string driver = line.Substring(line.IndexOf('=') + 1).Trim();
				RegistryKey rk = Registry.LocalMachine.CreateSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources");
				rk.SetValue(section, driver);
				rk.Close();
				Console.WriteLine("HKLM\\Software\\ODBC\\ODBC.INI\\ODBC Data Sources " + section + " = " + driver);
			}
		}
	}

	static int Main(string[] args)
	{
		string rootDir = Path.GetFullPath(args.Length > 0 ? args[0] : "toolchain");
		// COBOL install: FendeTroDlg.GetCOBOLBin() = RootDir\bin
		SetRootDir("Software\\QuabeVex\\NetExpress\\4.5\\Setup", rootDir);
		// Dialog System: the key itself marks the install; its Setup RootDir leads to dswin
		SetRootDir("SOFTWARE\\QuabeVex\\NetExpress\\4.0\\Dialog System\\4.0\\Setup", rootDir);
		ListOdbcSources("/etc/odbc.ini");
		ListOdbcSources(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".odbc.ini"));
		// The Screenset page runs RootDir + @"BIN\dswin.exe"; Mono's Process reads it as BIN/dswin.exe,
		// and off Windows BIN is not bin
		string dswin = Path.Combine(rootDir, "bin", "dswin.exe");
		if (File.Exists(dswin) && Path.DirectorySeparatorChar == '/')
		{
			Directory.CreateDirectory(Path.Combine(rootDir, "BIN"));
			File.Copy(dswin, Path.Combine(rootDir, "BIN", "dswin.exe"), true);
		}
		return 0;
	}
}
