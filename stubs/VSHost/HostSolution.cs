// Stand-in for the development environment's solution (EnvDTE.Solution, Projects, SolutionBuild):
// a .sln file read from disk (its Project lines), the COBOL projects it names (HostProject), new
// projects added with AddFromFile, and a build that runs the COBOL compiler stand-in over a
// project's sources and prints its result.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.Win32;

namespace VSHost
{
	public class HostSolution : Solution, Projects
	{
		private Host host;
		private string fileName = "";
		private ArrayList projects = new ArrayList();
		private HostSolutionBuild build;

		public HostSolution(Host host)
		{
			this.host = host;
			build = new HostSolutionBuild(this);
		}

		/// <summary>Reads the Project("{kind}") = "Name", "path", "{guid}" lines of a .sln.</summary>
		public void Open(string FileName)
		{
			// Unlike EnvDTE's Solution.Open, only the Project lines are read, each added through
			// AddFromFile; the Global sections, with their configurations, are ignored.
			fileName = Path.GetFullPath(FileName);
			projects.Clear();
			Regex line = new Regex("^Project\\(\"[^\"]*\"\\)\\s*=\\s*\"([^\"]*)\"\\s*,\\s*\"([^\"]*)\"");
			foreach (string text in File.ReadAllLines(fileName))
			{
				Match m = line.Match(text);
				if (m.Success)
					AddFromFile(Path.Combine(Path.GetDirectoryName(fileName), m.Groups[2].Value.Replace('\\', '/')), false);
			}
		}

		/// <summary>
		/// Exclusive is ignored here; in EnvDTE, true closes the open solution and adds the project
		/// to a new one.
		/// </summary>
		public Project AddFromFile(string FileName, bool Exclusive)
		{
			HostProject project = new HostProject(host, this, Path.GetFullPath(FileName));
			projects.Add(project);
			Console.WriteLine("Solution: added project " + project.Name + " (" + project.FileName + ")");
			return project;
		}

		public HostProject Find(string uniqueName)
		{
			foreach (HostProject p in projects)
				if (p.UniqueName == uniqueName)
					return p;
			return null;
		}

		public string FileName { get { return fileName; } }
		public string FullName { get { return fileName; } }
		public bool IsOpen { get { return fileName != ""; } }
		public Projects Projects { get { return this; } }
		public SolutionBuild SolutionBuild { get { return build; } }
		public int Count { get { return projects.Count; } }
		public IEnumerator GetEnumerator() { return projects.GetEnumerator(); }
		public Project Item(object index)
		{
			if (index is int)
				return (Project) projects[(int) index - 1];
			foreach (HostProject p in projects)
				if (p.Name == (string) index || p.UniqueName == (string) index)
					return p;
			throw new ArgumentException("No project " + index);
		}
		public DTE DTE { get { return host; } }
		public DTE Parent { get { return host; } }

		// Members nothing calls.
		public void SaveAs(string FileName) { throw new NotImplementedException(); }
		/// <summary>
		/// Each of these throws NotImplementedException, whereas EnvDTE's solution carries out the
		/// operation.
		/// </summary>
		public Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
		public void Close(bool SaveFirst) { throw new NotImplementedException(); }
		public void Remove(Project proj) { throw new NotImplementedException(); }
		public void Create(string Destination, string Name) { throw new NotImplementedException(); }
		public ProjectItem FindProjectItem(string FileName) { throw new NotImplementedException(); }
		public string ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
		public Properties Properties { get { throw new NotImplementedException(); } }
		public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
		public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Globals Globals { get { throw new NotImplementedException(); } }
		public AddIns AddIns { get { throw new NotImplementedException(); } }
		public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		public object ExtenderNames { get { throw new NotImplementedException(); } }
		public string ExtenderCATID { get { throw new NotImplementedException(); } }
		Properties Projects.Properties { get { throw new NotImplementedException(); } }
		string Projects.Kind { get { throw new NotImplementedException(); } }
	}

	public class HostSolutionBuild : SolutionBuild, SolutionConfiguration
	{
		private HostSolution solution;
		private int lastBuildInfo = 0;

		public HostSolutionBuild(HostSolution solution)
		{
			this.solution = solution;
		}

		public SolutionConfiguration ActiveConfiguration { get { return this; } }
		/// <summary>
		/// A fixed name, whereas EnvDTE reports the name of the active configuration; BuildProject
		/// likewise ignores its SolutionConfiguration argument.
		/// </summary>
		public string Name { get { return "Debug"; } }
		/// <summary>
		/// EnvDTE counts the projects that failed; here it is only 0 or 1, for the single project
		/// last built.
		/// </summary>
		public int LastBuildInfo { get { return lastBuildInfo; } }
		public Solution Parent { get { return solution; } }
		public DTE DTE { get { return solution.DTE; } }

		/// <summary>Compiles each source of the project that builds (BuildAction not None) with
		/// the compiler stand-in; LastBuildInfo is 1 when one fails.</summary>
		public void BuildProject(string SolutionConfiguration, string ProjectUniqueName, bool WaitForBuildToFinish)
		{
			// WaitForBuildToFinish is ignored and the build runs to the end before returning,
			// whereas EnvDTE returns at once when it is false.
			HostProject project = solution.Find(ProjectUniqueName);
			lastBuildInfo = 0;
			string root = Registry.LocalMachine.OpenSubKey(@"Software\QuabeVex\NetExpress\4.5\Setup").GetValue("RootDir") as string;
			string compiler = Path.Combine(Path.Combine(root, "bin"), "cobol.exe");
			string output = project.Config.Get("OutputPath");
			output = Path.Combine(Path.GetDirectoryName(project.FileName), output.Replace('\\', '/'));
			Directory.CreateDirectory(output);
			foreach (HostProjectItem item in project.Items)
			{
				if (item.Props.Get("BuildAction") == "None" || Path.GetExtension(item.Name).ToUpper() != ".CBL")
					continue;
				string args = "\"" + Path.Combine(item.Props.Get("FilePath"), item.Name) + "\"";
				foreach (string directive in new string[] { project.Config.Get("BuildArguments"), project.Props.Get("SQLDirectives") })
					if (directive != "")
						args += " " + directive;
				args += " SOURCEFORMAT\"" + project.Config.Get("SOURCEFORMAT") + "\" COBIDY\"" + output + "\"";
				ProcessStartInfo psi = new ProcessStartInfo(compiler, args);
				psi.UseShellExecute = false;
				psi.RedirectStandardOutput = true;
				psi.RedirectStandardError = true;
				psi.EnvironmentVariables["COBCPY"] = project.Config.Get("CopybookPath");
				System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
				string text = proc.StandardOutput.ReadToEnd() + proc.StandardError.ReadToEnd();
				proc.WaitForExit();
				Console.Write(text);
				if (proc.ExitCode != 0)
					lastBuildInfo = 1;
			}
			Console.WriteLine("Build: " + project.Name + (lastBuildInfo == 0 ? " succeeded" : " failed"));
		}

		// Members nothing calls.
		public void Build(bool WaitForBuildToFinish) { throw new NotImplementedException(); }
		public void Debug() { throw new NotImplementedException(); }
		public void Deploy(bool WaitForDeployToFinish) { throw new NotImplementedException(); }
		public void Clean(bool WaitForCleanToFinish) { throw new NotImplementedException(); }
		public void Run() { throw new NotImplementedException(); }
		public BuildDependencies BuildDependencies { get { throw new NotImplementedException(); } }
		public vsBuildState BuildState { get { throw new NotImplementedException(); } }
		public object StartupProjects { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public SolutionConfigurations SolutionConfigurations { get { throw new NotImplementedException(); } }
		public void Delete() { throw new NotImplementedException(); }
		public void Activate() { throw new NotImplementedException(); }
		public SolutionConfigurations Collection { get { throw new NotImplementedException(); } }
		public SolutionContexts SolutionContexts { get { throw new NotImplementedException(); } }
	}
}
