namespace QuabeVex.Interop.Wizard
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Collections;
	using System.Diagnostics;
	using System.Resources;
	using System.Reflection;
	using System.Globalization;
	using QuabeVex.FendeTro;
	using QuabeVex.Interop.DB;
	using QuabeVex.Interop.Gen;

	/// <summary>
	/// The wizard's data, shared by its pages through FendeTroDlg.UserData, and the actions run
	/// after Finish: Generate writes the proxy sources, BuildProxys makes and builds their projects.
	/// </summary>
	public class CWizConfig
	{
		public CProjectInfo project = new CProjectInfo () ;	// the COBOL project and the choices made
		public CDLLInfo[] dlls = null ;						// the DLLs the project calls
		public MFApplication Application = new MFApplication () ;	// discovered programs (Assembly) and DLL exports (DLL)
		public EnvDTE.Project VSproject = null ;				// the chosen project in the open solution
		public bool IsDialogSystemProject = false ;
		public bool DisplayDiscriminator = false ;			// the discriminator page was shown

		private static ResourceManager resources = new ResourceManager
			("QuabeVex.Interop.Wizard.MFInteropWizard", Assembly.GetExecutingAssembly());
		private static CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

		public CWizConfig ()
		{
		}

		/// <summary>
		/// Opens the five output files under the chosen location and runs the generator over the
		/// discovered programs and DLL exports.  10 progress steps.
		/// </summary>
		public static void Generate (ref CWizConfig config, ref FendeTroDlg.ProgressBarCtl progDlg)
		{
			CProjectInfo info = config.project ;
			string [] paths = new string [] { info.strMOBPath, info.strMIBPath, info.strUOBPath, info.strUIBPath, info.strMGDTriggerPath } ;
			StreamWriter [] writers = new StreamWriter [paths.Length] ;

			Step (progDlg, resources.GetString ("IDS_CREATE_FOLDERS", ci)) ;
			foreach (string path in paths)
				Directory.CreateDirectory (Path.GetDirectoryName (path)) ;
			try
			{
				for (int i = 0 ; i < paths.Length ; i++)
				{
					Step (progDlg, String.Format (resources.GetString ("IDS_OPEN_OUTPUT", ci), Path.GetFileName (paths[i]))) ;
					writers[i] = new StreamWriter (paths[i], false) ;
				}
				Step (progDlg, resources.GetString ("IDS_GENERATING", ci)) ;
				CobolInteropGenerator generator = new CobolInteropGenerator () ;
				generator.SetAssembly (config.Application.Assembly) ;
				generator.SetDll (config.Application.DLL) ;
				generator.SetOutputStreams (writers[0], writers[1], writers[2], writers[3], writers[4]) ;
				if (config.VSproject != null)
				{
					generator.MainProgramName = config.VSproject.Properties.Item ("EntryPoint").Value as string ;
					string strNamespace = config.VSproject.Properties.Item ("DefaultNamespace").Value as string ;
					if (strNamespace != null && strNamespace != "")
						generator.AppNamespace = strNamespace ;
				}
				Step (progDlg, null) ;
				generator.Generate () ;
				Step (progDlg, null) ;
			}
			finally
			{
				foreach (StreamWriter writer in writers)
					if (writer != null)
						writer.Close () ;
				Step (progDlg, null) ;
			}
		}

		/// <summary>
		/// Makes the MIBProxy, MOBProxy and Trigger projects around their generated sources, adds
		/// them to the solution when asked and builds them there; saves the settings when asked.
		/// 20 progress steps.
		/// </summary>
		public static void BuildProxys (ref CWizConfig config, ref EnvDTE._DTE applicationObject, ref FendeTroDlg.ProgressBarCtl progDlg)
		{
			CProjectInfo info = config.project ;
			string [] sources = new string [] { info.strMIBPath, info.strMOBPath, info.strMGDTriggerPath } ;
			ArrayList added = new ArrayList () ;

			foreach (string source in sources)
			{
				string strName = Path.GetFileNameWithoutExtension (source) ;
				string strProject = Path.ChangeExtension (source, ".cblproj") ;
				Step (progDlg, String.Format (resources.GetString ("IDS_CREATE_PROJECT", ci), strName)) ;
				WriteProject (strProject, strName, Path.GetFileName (source), info.strCOBOLProjectOutputPath) ;
				Step (progDlg, null) ;
				if (info.bAddToSolution)
				{
					Step (progDlg, String.Format (resources.GetString ("IDS_ADD_PROJECT", ci), strName)) ;
					added.Add (applicationObject.Solution.AddFromFile (strProject, false)) ;
				}
				else
					Step (progDlg, null) ;
			}
			foreach (EnvDTE.Project proj in added)
			{
				Step (progDlg, String.Format (resources.GetString ("IDS_BUILD_PROJECT", ci), proj.Name)) ;
				EnvDTE.SolutionBuild build = applicationObject.Solution.SolutionBuild ;
				build.BuildProject (build.ActiveConfiguration.Name, proj.UniqueName, true) ;
				if (build.LastBuildInfo != 0)
					throw new Exception (String.Format (resources.GetString ("IDS_BUILD_FAILED", ci), proj.Name)) ;
				Step (progDlg, null) ;
				Step (progDlg, null) ;
			}
			for (int i = added.Count ; i < sources.Length ; i++)
			{
				Step (progDlg, null) ;
				Step (progDlg, null) ;
				Step (progDlg, null) ;
			}
			if (info.strPersistPath != "" && info.bOverWritePersistFile)
			{
				Step (progDlg, resources.GetString ("IDS_SAVE_SETTINGS", ci)) ;
				config.Serialize (info.strPersistPath) ;
			}
			else
				Step (progDlg, null) ;
			Step (progDlg, null) ;
		}

		private static void Step (FendeTroDlg.ProgressBarCtl progDlg, string strStatus)
		{
			progDlg.ProgBar.PerformStep () ;
			if (strStatus != null)
			{
				progDlg.StatusText.Text = strStatus ;
				progDlg.StatusText.Refresh () ;
			}
		}

		// A COBOL project of the host: its properties, one configuration and one source item.
		private static void WriteProject (string strProject, string strName, string strSource, string strOutputPath)
		{
			XmlTextWriter xw = new XmlTextWriter (strProject, System.Text.Encoding.UTF8) ;
			xw.Formatting = Formatting.Indented ;
			xw.WriteStartElement ("CobolProject") ;
			xw.WriteAttributeString ("Name", strName) ;
			xw.WriteStartElement ("Properties") ;
			xw.WriteAttributeString ("DefaultNamespace", strName) ;
			xw.WriteAttributeString ("EntryPoint", "") ;
			xw.WriteAttributeString ("SQLDirectives", "") ;
			xw.WriteEndElement () ;
			xw.WriteStartElement ("Configuration") ;
			xw.WriteAttributeString ("Name", "Debug") ;
			xw.WriteAttributeString ("OutputPath", strOutputPath != null && strOutputPath != "" ? strOutputPath : "bin") ;
			xw.WriteAttributeString ("CopybookPath", "") ;
			xw.WriteAttributeString ("BuildArguments", "") ;
			xw.WriteAttributeString ("SOURCEFORMAT", "VARIABLE") ;
			xw.WriteEndElement () ;
			xw.WriteStartElement ("Item") ;
			xw.WriteAttributeString ("Include", strSource) ;
			xw.WriteAttributeString ("BuildAction", "Compile") ;
			xw.WriteEndElement () ;
			xw.WriteEndElement () ;
			xw.Close () ;
		}

		/// <summary>
		/// Runs the COBOL compiler with the given arguments and COBCPY set to the copybook path.
		/// Returns its exit code; output receives what it wrote.
		/// </summary>
		public static int CallCompiler (string args, ref string output, string copybookPath)
		{
			DSIOPWZWin32.SetEnvironmentVariable ("COBCPY", copybookPath) ;
			ProcessStartInfo psi = new ProcessStartInfo (Path.Combine (FendeTroDlg.GetCOBOLBin (), "cobol.exe"), args) ;
			psi.UseShellExecute = false ;
			psi.CreateNoWindow = true ;
			psi.RedirectStandardOutput = true ;
			psi.RedirectStandardError = true ;
			Process proc = Process.Start (psi) ;
			string strErr = "" ;
			proc.ErrorDataReceived += delegate (object sender, DataReceivedEventArgs e) { if (e.Data != null) strErr += e.Data + "\r\n" ; } ;
			proc.BeginErrorReadLine () ;
			output = proc.StandardOutput.ReadToEnd () ;
			proc.WaitForExit () ;
			output += strErr ;
			return proc.ExitCode ;
		}

		/// <summary>
		/// Removes any quotes; with bQuote true a name holding spaces comes back quoted.
		/// </summary>
		public static string ProcessSpaceyFilename (string strFilename, bool bQuote)
		{
			if (strFilename == null)
				return "" ;
			string str = strFilename.Replace ("\"", "").Trim () ;
			if (bQuote && str.IndexOf (' ') >= 0)
				return "\"" + str + "\"" ;
			return str ;
		}

		/// <summary>True when the file (bDirectory: the folder) exists.</summary>
		public static bool FileExists (string strFilename, bool bDirectory)
		{
			string str = ProcessSpaceyFilename (strFilename, false) ;
			return bDirectory ? Directory.Exists (str) : File.Exists (str) ;
		}

		//
		// Saved settings: an XML file of the project, the DLLs and the chosen entries, calls and invokes.
		//

		public void Serialize (string strFilename)
		{
			XmlTextWriter xw = new XmlTextWriter (strFilename, System.Text.Encoding.UTF8) ;
			xw.Formatting = Formatting.Indented ;
			xw.WriteStartElement ("InteropWizard") ;
			xw.WriteAttributeString ("Verify", project.strVerify) ;
			xw.WriteStartElement ("Project") ;
			xw.WriteAttributeString ("Name", project.strCOBOLProjectName) ;
			xw.WriteAttributeString ("Path", project.strCOBOLProjectPath) ;
			xw.WriteAttributeString ("OutputLocation", project.strOutputLocation) ;
			xw.WriteAttributeString ("AddToSolution", project.bAddToSolution.ToString ()) ;
			xw.WriteAttributeString ("OverWrite", project.bOverWritePersistFile.ToString ()) ;
			xw.WriteEndElement () ;
			if (dlls != null)
				foreach (CDLLInfo dll in dlls)
					if (dll != null)
					{
						xw.WriteStartElement ("Dll") ;
						xw.WriteAttributeString ("Name", dll.strDLLName) ;
						xw.WriteAttributeString ("Path", dll.strDLLPath) ;
						xw.WriteEndElement () ;
					}
			WriteList (xw, "Entry", project.arrEntries) ;
			WriteList (xw, "Call", project.arrCalls) ;
			WriteList (xw, "Invoke", project.arrInvokes) ;
			xw.WriteEndElement () ;
			xw.Close () ;
		}

		private static void WriteList (XmlTextWriter xw, string strElement, string [] arr)
		{
			if (arr != null)
				foreach (string str in arr)
					xw.WriteElementString (strElement, str) ;
		}

		/// <summary>
		/// Reads a settings file written by Serialize; null when it can't be read (or, with
		/// bVerify, isn't one of the wizard's).
		/// </summary>
		public static CWizConfig DeSerialize (string strFilename, bool bVerify)
		{
			try
			{
				XmlDocument doc = new XmlDocument () ;
				doc.Load (strFilename) ;
				XmlElement root = doc.DocumentElement ;
				CWizConfig config = new CWizConfig () ;
				if (root.Name != "InteropWizard" || (bVerify && root.GetAttribute ("Verify") != config.project.strVerify))
					return null ;
				XmlElement proj = root["Project"] ;
				config.project.strCOBOLProjectName = proj.GetAttribute ("Name") ;
				config.project.strCOBOLProjectPath = proj.GetAttribute ("Path") ;
				config.project.strOutputLocation = proj.GetAttribute ("OutputLocation") ;
				config.project.bAddToSolution = proj.GetAttribute ("AddToSolution") == Boolean.TrueString ;
				config.project.bOverWritePersistFile = proj.GetAttribute ("OverWrite") == Boolean.TrueString ;
				ArrayList arrDlls = new ArrayList () ;
				foreach (XmlElement dll in root.GetElementsByTagName ("Dll"))
					arrDlls.Add (new CDLLInfo (dll.GetAttribute ("Name"), dll.GetAttribute ("Path"))) ;
				if (arrDlls.Count > 0)
					config.dlls = (CDLLInfo []) arrDlls.ToArray (typeof (CDLLInfo)) ;
				config.project.arrEntries = ReadList (root, "Entry") ;
				config.project.arrCalls = ReadList (root, "Call") ;
				config.project.arrInvokes = ReadList (root, "Invoke") ;
				config.project.strPersistPath = strFilename ;
				return config ;
			}
			catch (Exception exc)
			{
				System.Diagnostics.Debug.WriteLine (exc.Message) ;
				return null ;
			}
		}

		private static string [] ReadList (XmlElement root, string strElement)
		{
			XmlNodeList nodes = root.GetElementsByTagName (strElement) ;
			if (nodes.Count == 0)
				return null ;
			string [] arr = new string [nodes.Count] ;
			for (int i = 0 ; i < nodes.Count ; i++)
				arr[i] = nodes[i].InnerText ;
			return arr ;
		}

		/// <summary>True when the settings were saved for this project.</summary>
		public bool VerifyConfigProject (EnvDTE.Project proj)
		{
			return proj.Name == project.strCOBOLProjectName &&
				String.Compare (Path.GetFullPath (proj.FileName), Path.GetFullPath (project.strCOBOLProjectPath), true) == 0 ;
		}
	}
}
