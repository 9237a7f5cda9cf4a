// Stand-in for a project of the development environment (EnvDTE.Project, ProjectItems,
// ProjectItem, Properties, Property, ConfigurationManager, Configuration). A COBOL project is a
// .cblproj, the host's own small XML format:
//   <CobolProject Name="App">
//     <Properties DefaultNamespace="App" EntryPoint="MAIN" SQLDirectives="" />
//     <Configuration Name="Debug" OutputPath="bin" CopybookPath="" BuildArguments="" SOURCEFORMAT="FIXED" />
//     <Item Include="main.cbl" BuildAction="Compile" />
//   </CobolProject>
// Items carry FileName (bare), FilePath (their folder), BuildAction and FileType. Any other
// project file gets a project with no properties.
using System;
using System.Collections;
using System.IO;
using System.Xml;
using EnvDTE;

namespace VSHost
{
	public class HostProject : Project, ConfigurationManager, Configuration
	{
		private Host host;
		private HostSolution solution;
		private string fileName;
		private string name;
		public HostProperties Props = new HostProperties();
		public HostProperties Config = new HostProperties();
		public HostProjectItems Items;

		public HostProject(Host host, HostSolution solution, string fileName)
		{
			this.host = host;
			this.solution = solution;
			this.fileName = fileName;
			name = Path.GetFileNameWithoutExtension(fileName);
			Items = new HostProjectItems(this);
			// Any other extension leaves Props, Config and Items empty, so Properties.Item by name
			// throws, whereas Visual Studio gives the project's real properties.
			if (Path.GetExtension(fileName).ToUpper() != ".CBLPROJ")
				return;
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			XmlElement root = doc.DocumentElement;
			if (root.GetAttribute("Name") != "")
				name = root.GetAttribute("Name");
			Props.AddAttributes(root["Properties"]);
			// Only the first Configuration element is read and its Name attribute is skipped, so
			// ConfigurationName stays "Debug" whatever the file says; Visual Studio keeps one
			// configuration per configuration name and platform.
			Config.AddAttributes(root["Configuration"]);
			foreach (XmlElement item in root.GetElementsByTagName("Item"))
			{
				string path = Path.Combine(Path.GetDirectoryName(fileName), item.GetAttribute("Include").Replace('\\', '/'));
				// Items stay flat: an Include in a subfolder becomes a top-level item named by its
				// bare file name, and its own ProjectItems is always empty, where Visual Studio
				// would nest it under a folder item.
				HostProjectItem pi = new HostProjectItem(this, Path.GetFileName(path));
				pi.Props.Add("FileName", Path.GetFileName(path));
				pi.Props.Add("FilePath", Path.GetDirectoryName(path));
				pi.Props.Add("BuildAction", item.HasAttribute("BuildAction") ? item.GetAttribute("BuildAction") : "Compile");
				pi.Props.Add("FileType", item.HasAttribute("FileType") ? item.GetAttribute("FileType") : Path.GetExtension(path).TrimStart('.').ToUpper());
				Items.List.Add(pi);
			}
		}

		public string Name { get { return name; } set { name = value; } }
		public string FileName { get { return fileName; } }
		public string FullName { get { return fileName; } }
		public string UniqueName { get { return fileName; } }
		public Properties Properties { get { return Props; } }
		public ProjectItems ProjectItems { get { return Items; } }
		public ConfigurationManager ConfigurationManager { get { return this; } }
		public DTE DTE { get { return host; } }
		public Projects Collection { get { return solution; } }

		// ConfigurationManager and Configuration: one configuration, Debug.
		public Configuration ActiveConfiguration { get { return this; } }
		Properties Configuration.Properties { get { return Config; } }
		public string ConfigurationName { get { return "Debug"; } }
		public int Count { get { return 1; } }
		public IEnumerator GetEnumerator() { return new object[] { this }.GetEnumerator(); }

		// Members nothing calls.
		public void SaveAs(string NewFileName) { throw new NotImplementedException(); }
		public void Save(string FileName) { throw new NotImplementedException(); }
		public void Delete() { throw new NotImplementedException(); }
		public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string Kind { get { throw new NotImplementedException(); } }
		public object Object { get { throw new NotImplementedException(); } }
		public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		public object ExtenderNames { get { throw new NotImplementedException(); } }
		public string ExtenderCATID { get { throw new NotImplementedException(); } }
		public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public Globals Globals { get { throw new NotImplementedException(); } }
		public ProjectItem ParentProjectItem { get { throw new NotImplementedException(); } }
		public CodeModel CodeModel { get { throw new NotImplementedException(); } }
		public Configuration Item(object index, string Platform) { throw new NotImplementedException(); }
		public Configurations ConfigurationRow(string Name) { throw new NotImplementedException(); }
		public Configurations AddConfigurationRow(string NewName, string ExistingName, bool Propagate) { throw new NotImplementedException(); }
		public void DeleteConfigurationRow(string Name) { throw new NotImplementedException(); }
		public Configurations Platform(string Name) { throw new NotImplementedException(); }
		public Configurations AddPlatform(string NewName, string ExistingName, bool Propagate) { throw new NotImplementedException(); }
		public void DeletePlatform(string Name) { throw new NotImplementedException(); }
		public object Parent { get { throw new NotImplementedException(); } }
		public object ConfigurationRowNames { get { throw new NotImplementedException(); } }
		public object PlatformNames { get { throw new NotImplementedException(); } }
		public object SupportedPlatforms { get { throw new NotImplementedException(); } }
		ConfigurationManager Configuration.Collection { get { throw new NotImplementedException(); } }
		public string PlatformName { get { throw new NotImplementedException(); } }
		public vsConfigurationType Type { get { throw new NotImplementedException(); } }
		public object Owner { get { throw new NotImplementedException(); } }
		public bool IsBuildable { get { throw new NotImplementedException(); } }
		public bool IsRunable { get { throw new NotImplementedException(); } }
		public bool IsDeployable { get { throw new NotImplementedException(); } }
		public OutputGroups OutputGroups { get { throw new NotImplementedException(); } }
	}

	public class HostProjectItems : ProjectItems
	{
		private HostProject project;
		public ArrayList List = new ArrayList();

		public HostProjectItems(HostProject project)
		{
			this.project = project;
		}

		public int Count { get { return List.Count; } }
		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
		public Project ContainingProject { get { return project; } }
		public DTE DTE { get { return project.DTE; } }

		// Members nothing calls.
		public ProjectItem Item(object index) { throw new NotImplementedException(); }
		public ProjectItem AddFromFile(string FileName) { throw new NotImplementedException(); }
		public ProjectItem AddFromTemplate(string FileName, string Name) { throw new NotImplementedException(); }
		public ProjectItem AddFromDirectory(string Directory) { throw new NotImplementedException(); }
		public ProjectItem AddFolder(string Name, string Kind) { throw new NotImplementedException(); }
		public ProjectItem AddFromFileCopy(string FilePath) { throw new NotImplementedException(); }
		public object Parent { get { throw new NotImplementedException(); } }
		public string Kind { get { throw new NotImplementedException(); } }
	}

	public class HostProjectItem : ProjectItem
	{
		private HostProject project;
		private string name;
		private HostProjectItems children;
		public HostProperties Props = new HostProperties();

		public HostProjectItem(HostProject project, string name)
		{
			this.project = project;
			this.name = name;
			children = new HostProjectItems(project);
		}

		public string Name { get { return name; } set { name = value; } }
		public Properties Properties { get { return Props; } }
		public ProjectItems ProjectItems { get { return children; } }
		public Project ContainingProject { get { return project; } }
		public DTE DTE { get { return project.DTE; } }

		// Members nothing calls.
		public bool SaveAs(string NewFileName) { throw new NotImplementedException(); }
		public Window Open(string ViewKind) { throw new NotImplementedException(); }
		public void Remove() { throw new NotImplementedException(); }
		public void ExpandView() { throw new NotImplementedException(); }
		public void Save(string FileName) { throw new NotImplementedException(); }
		public void Delete() { throw new NotImplementedException(); }
		public bool IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string get_FileNames(short index) { throw new NotImplementedException(); }
		public short FileCount { get { throw new NotImplementedException(); } }
		public ProjectItems Collection { get { throw new NotImplementedException(); } }
		public string Kind { get { throw new NotImplementedException(); } }
		public bool get_IsOpen(string ViewKind) { throw new NotImplementedException(); }
		public object Object { get { throw new NotImplementedException(); } }
		public object get_Extender(string ExtenderName) { throw new NotImplementedException(); }
		public object ExtenderNames { get { throw new NotImplementedException(); } }
		public string ExtenderCATID { get { throw new NotImplementedException(); } }
		public bool Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public ConfigurationManager ConfigurationManager { get { throw new NotImplementedException(); } }
		public FileCodeModel FileCodeModel { get { throw new NotImplementedException(); } }
		public Document Document { get { throw new NotImplementedException(); } }
		public Project SubProject { get { throw new NotImplementedException(); } }
	}

	/// <summary>Named string properties; Item throws for a name that isn't there.</summary>
	public class HostProperties : Properties
	{
		private ArrayList list = new ArrayList();

		public void Add(string name, string value)
		{
			list.Add(new HostProperty(this, name, value));
		}

		public void AddAttributes(XmlElement element)
		{
			if (element != null)
				foreach (XmlAttribute a in element.Attributes)
					if (a.Name != "Name")
						Add(a.Name, a.Value);
		}

		/// <summary>The value, or "" when there is no such property.</summary>
		public string Get(string name)
		{
			foreach (HostProperty p in list)
				if (p.Name == name)
					return (string) p.Value;
			return "";
		}

		public Property Item(object index)
		{
			if (index is int)
				return (Property) list[(int) index - 1];
			foreach (HostProperty p in list)
				if (p.Name == (string) index)
					return p;
			throw new ArgumentException("No property " + index);
		}
		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

		// Members nothing calls.
		public object Application { get { throw new NotImplementedException(); } }
		public object Parent { get { throw new NotImplementedException(); } }
		public DTE DTE { get { throw new NotImplementedException(); } }
	}

	public class HostProperty : Property
	{
		private HostProperties parent;
		private string name;
		private object value;

		public HostProperty(HostProperties parent, string name, object value)
		{
			this.parent = parent;
			this.name = name;
			this.value = value;
		}

		public string Name { get { return name; } }
		/// <summary>
		/// Setting Value changes only this object and nothing writes it back to the .cblproj,
		/// whereas Visual Studio's project system stores the new value in the project.
		/// </summary>
		public object Value { get { return value; } set { this.value = value; } }
		public Properties Parent { get { return parent; } }
		public Properties Collection { get { return parent; } }

		// Members nothing calls.
		public object get_IndexedValue(object Index1, object Index2, object Index3, object Index4) { throw new NotImplementedException(); }
		public void set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object Val) { throw new NotImplementedException(); }
		public void let_Value(object lppvReturn) { throw new NotImplementedException(); }
		public short NumIndices { get { throw new NotImplementedException(); } }
		public object Application { get { throw new NotImplementedException(); } }
		public object Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public DTE DTE { get { throw new NotImplementedException(); } }
	}
}
