// Stand-in for the development environment's command table (EnvDTE.Commands): the named commands
// the add-ins register.
using System;
using System.Collections;
using EnvDTE;

namespace VSHost
{
	public class HostCommands : Commands
	{
		private Host host;
		private ArrayList list = new ArrayList();

		public HostCommands(Host host)
		{
			this.host = host;
		}

		public HostCommand Find(string name)
		{
			foreach (HostCommand c in list)
				if (c.Name == name)
					return c;
			return null;
		}

		internal void Remove(HostCommand command)
		{
			list.Remove(command);
		}

		/// <summary>Registers ProgID.Name; throws when that command is already there.</summary>
		public Command AddNamedCommand(AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue)
		{
			string fullName = AddInInstance.ProgID + "." + Name;
			if (Find(fullName) != null)
				throw new ArgumentException("The command " + fullName + " already exists.");
			// MSOButton, Bitmap, ContextUIGUIDs and the disabled flags are dropped here; Visual
			// Studio uses them for the button's image, its UI contexts and its initial disabled
			// state.
			HostCommand command = new HostCommand(this, (HostAddIn) AddInInstance, fullName, ButtonText, Tooltip);
			list.Add(command);
			return command;
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList) list.Clone()).GetEnumerator();
		}

		public int Count { get { return list.Count; } }
		public DTE DTE { get { return host; } }
		public DTE Parent { get { return host; } }

		// Members nothing calls.
		public void Add(string Guid, int ID, ref object Control) { throw new NotImplementedException(); }
		public void Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) { throw new NotImplementedException(); }
		public void CommandInfo(object CommandBarControl, out string Guid, out int ID) { throw new NotImplementedException(); }
		public Command Item(object index, int ID) { throw new NotImplementedException(); }
		public object AddCommandBar(string Name, vsCommandBarType Type, object CommandBarParent, int Position) { throw new NotImplementedException(); }
		public void RemoveCommandBar(object CommandBar) { throw new NotImplementedException(); }
	}
}
