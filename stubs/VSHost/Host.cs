// Stand-in for the development environment's root automation object (EnvDTE.DTE): keeps the
// add-ins, their named commands and the command bars they build. _DTE is named beside DTE:
// Mono does not find it through DTE when an add-in casts to it.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using Extensibility;

namespace VSHost
{
	public class Host : _DTE, DTE
	{
		private ArrayList addIns = new ArrayList();
		private HostCommands commands;
		private HostCommandBars commandBars = new HostCommandBars();
		private HostSolution solution;
		private HostWindows windows;
		private HostEditor editor;
		private HostUndoContext undo;

		public Host()
		{
			commands = new HostCommands(this);
			windows = new HostWindows(this);
			editor = new HostEditor(this);
			undo = new HostUndoContext(this);
		}

		/// <summary>The main window, set when it is made.</summary>
		public MainForm Frame;
		public HostEditor Editor { get { return editor; } }

		public ArrayList AddInList { get { return addIns; } }
		public HostCommandBars Bars { get { return commandBars; } }

		/// <summary>Creates every class with a ProgId that implements IDTExtensibility2 in the
		/// assembly and connects it as at startup.</summary>
		public void LoadAddIns(string path)
		{
			Assembly asm = Assembly.LoadFrom(Path.GetFullPath(path));
			foreach (Type t in asm.GetTypes())
			{
				if (t.IsAbstract || !typeof(IDTExtensibility2).IsAssignableFrom(t))
					continue;
				object[] progIds = t.GetCustomAttributes(typeof(ProgIdAttribute), false);
				if (progIds.Length == 0)
					continue;
				HostAddIn addIn = new HostAddIn(this, t, ((ProgIdAttribute) progIds[0]).Value);
				addIns.Add(addIn);
				addIn.Connect(ext_ConnectMode.ext_cm_Startup);
			}
			foreach (HostAddIn addIn in addIns)
			{
				Array custom = new object[0];
				if (addIn.Connected)
					addIn.Instance.OnStartupComplete(ref custom);
			}
		}

		/// <summary>Runs a named command as a menu click does: QueryStatus, then Exec if enabled.
		/// Returns false when the command is missing, disabled or not handled.</summary>
		public bool Run(string name)
		{
			HostCommand command = commands.Find(name);
			if (command == null || !command.AddIn.Connected)
				return false;
			IDTCommandTarget target = command.AddIn.Object as IDTCommandTarget;
			if (target == null)
				return false;
			vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
			object text = null;
			target.QueryStatus(name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
			if ((status & vsCommandStatus.vsCommandStatusEnabled) == 0)
				return false;
			object varIn = null, varOut = null;
			bool handled = false;
			target.Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
			return handled;
		}

		/// <summary>Tells every connected add-in that the host is closing.</summary>
		public void Shutdown()
		{
			foreach (HostAddIn addIn in addIns)
			{
				Array custom = new object[0];
				if (addIn.Connected)
					addIn.Instance.OnBeginShutdown(ref custom);
			}
			foreach (HostAddIn addIn in addIns)
				if (addIn.Connected)
					addIn.Disconnect(ext_DisconnectMode.ext_dm_HostShutdown);
		}

		public Commands Commands { get { return commands; } }
		public Solution Solution { get { if (solution == null) solution = new HostSolution(this); return solution; } }
		public object CommandBars { get { return commandBars; } }
		/// <summary>
		/// Visual Studio gives its product name here; this stub always gives VSHost.
		/// </summary>
		public string Name { get { return "VSHost"; } }
		public DTE DTE { get { return this; } }
		public DTE Application { get { return this; } }
		public Windows Windows { get { return windows; } }
		public Window MainWindow { get { return windows.Main; } }
		public Document ActiveDocument { get { return editor.Active; } }
		public UndoContext UndoContext { get { return undo; } }
		/// <summary>
		/// CommandArgs is ignored here, while Visual Studio passes it to the command. A command
		/// that cannot run raises ArgumentException here, where Visual Studio raises a
		/// COMException.
		/// </summary>
		public void ExecuteCommand(string CommandName, string CommandArgs)
		{
			if (!Run(CommandName))
				throw new ArgumentException("Command not available: " + CommandName);
		}

		// Members nothing calls.
		public string FileName { get { throw new NotImplementedException(); } }
		/// <summary>
		/// Visual Studio returns real values for this and the other members below; in this stub
		/// each of them throws NotImplementedException.
		/// </summary>
		public string Version { get { throw new NotImplementedException(); } }
		public Events Events { get { throw new NotImplementedException(); } }
		public AddIns AddIns { get { throw new NotImplementedException(); } }
		public Window ActiveWindow { get { throw new NotImplementedException(); } }
		public vsDisplay DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Properties get_Properties(string Category, string Page) { throw new NotImplementedException(); }
		public SelectedItems SelectedItems { get { throw new NotImplementedException(); } }
		public string CommandLineArguments { get { throw new NotImplementedException(); } }
		public bool get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		public int LocaleID { get { throw new NotImplementedException(); } }
		public WindowConfigurations WindowConfigurations { get { throw new NotImplementedException(); } }
		public Documents Documents { get { throw new NotImplementedException(); } }
		public Globals Globals { get { throw new NotImplementedException(); } }
		public StatusBar StatusBar { get { throw new NotImplementedException(); } }
		public string FullName { get { throw new NotImplementedException(); } }
		public bool UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public ObjectExtenders ObjectExtenders { get { throw new NotImplementedException(); } }
		public Find Find { get { throw new NotImplementedException(); } }
		public vsIDEMode Mode { get { throw new NotImplementedException(); } }
		public ItemOperations ItemOperations { get { throw new NotImplementedException(); } }
		public Macros Macros { get { throw new NotImplementedException(); } }
		public object ActiveSolutionProjects { get { throw new NotImplementedException(); } }
		public DTE MacrosIDE { get { throw new NotImplementedException(); } }
		public string RegistryRoot { get { throw new NotImplementedException(); } }
		public ContextAttributes ContextAttributes { get { throw new NotImplementedException(); } }
		public SourceControl SourceControl { get { throw new NotImplementedException(); } }
		public bool SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Debugger Debugger { get { throw new NotImplementedException(); } }
		public string Edition { get { throw new NotImplementedException(); } }
		public void Quit() { throw new NotImplementedException(); }
		public object GetObject(string Name) { throw new NotImplementedException(); }
		public Window OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
		public wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
		public string SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
	}
}
