// Stand-in for the development environment's add-in object (EnvDTE.AddIn): one per Connect class,
// connected and disconnected as the add-in manager does it.
using System;
using System.Runtime.InteropServices;
using EnvDTE;
using Extensibility;

namespace VSHost
{
	public class HostAddIn : AddIn
	{
		private Host host;
		private Type type;
		private string progId;
		private IDTExtensibility2 instance;
		private string description = "";

		public HostAddIn(Host host, Type type, string progId)
		{
			this.host = host;
			this.type = type;
			this.progId = progId;
		}

		public IDTExtensibility2 Instance { get { return instance; } }
		public Type Type { get { return type; } }

		/// <summary>Creates the Connect object and calls OnConnection.</summary>
		public void Connect(ext_ConnectMode mode)
		{
			instance = (IDTExtensibility2) Activator.CreateInstance(type);
			Array custom = new object[0];
			try
			{
				instance.OnConnection(host, mode, this, ref custom);
			}
			catch (Exception e)
			{
				// Visual Studio shows a dialog offering to remove an add-in whose OnConnection
				// fails; here the error only goes to standard error.
				Console.Error.WriteLine(progId + ": OnConnection failed: " + e);
				instance = null;
			}
		}

		public void Disconnect(ext_DisconnectMode mode)
		{
			Array custom = new object[0];
			try
			{
				instance.OnDisconnection(mode, ref custom);
			}
			finally
			{
				instance = null;
			}
		}

		public string ProgID { get { return progId; } }
		public string Name { get { return progId; } }
		public string Guid
		{
			get
			{
				object[] g = type.GetCustomAttributes(typeof(GuidAttribute), false);
				return g.Length == 0 ? "" : "{" + ((GuidAttribute) g[0]).Value + "}";
			}
		}
		public string Description { get { return description; } set { description = value; } }
		public bool Connected
		{
			get { return instance != null; }
			set
			{
				if (value && instance == null)
					Connect(ext_ConnectMode.ext_cm_AfterStartup);
				else if (!value && instance != null)
					Disconnect(ext_DisconnectMode.ext_dm_UserClosed);
			}
		}
		/// <summary>
		/// Visual Studio lets add-ins set Object; this setter throws.
		/// </summary>
		public object Object { get { return instance; } set { throw new NotImplementedException(); } }
		public DTE DTE { get { return host; } }
		public string SatelliteDllPath { get { return System.IO.Path.GetDirectoryName(type.Assembly.Location); } }

		// Members nothing calls.
		public AddIns Collection { get { throw new NotImplementedException(); } }
		public void Remove() { throw new NotImplementedException(); }
	}
}
