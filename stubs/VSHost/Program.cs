// Stand-in for the development environment that hosts the add-ins (its automation model, EnvDTE,
// is the real one): loads the add-ins named on the command line and shows their menus.
// Usage: VSHost.exe <add-in.dll>... [/solution <file.sln>] [/command <Full.Command.Name>]
using System;
using System.Collections;
using System.Windows.Forms;

namespace VSHost
{
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			ArrayList dlls = new ArrayList();
			string command = null, solution = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "/command" && i + 1 < args.Length)
					command = args[++i];
				else if (args[i] == "/solution" && i + 1 < args.Length)
					solution = args[++i];
				else
					dlls.Add(args[i]);
			}
			Application.EnableVisualStyles();
			Host dte = new Host();
			if (solution != null)
				dte.Solution.Open(solution);
			foreach (string dll in dlls)
				dte.LoadAddIns(dll);
			MainForm form = new MainForm(dte, command);
			Application.Run(form);
			return 0;
		}
	}
}
