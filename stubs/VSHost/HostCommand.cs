// Stand-in for a named command of the development environment (EnvDTE.Command): the menu
// controls placed for it run it through the add-in's IDTCommandTarget.
using System;
using System.Collections;
using EnvDTE;

namespace VSHost
{
	public class HostCommand : Command
	{
		private HostCommands commands;
		private HostAddIn addIn;
		private string name;
		private string buttonText;
		private string tooltip;
		private ArrayList controls = new ArrayList();

		public HostCommand(HostCommands commands, HostAddIn addIn, string name, string buttonText, string tooltip)
		{
			this.commands = commands;
			this.addIn = addIn;
			this.name = name;
			this.buttonText = buttonText;
			this.tooltip = tooltip;
		}

		public HostAddIn AddIn { get { return addIn; } }
		public string Tooltip { get { return tooltip; } }

		/// <summary>Places a button for this command on a command bar at a 1-based position.</summary>
		public object AddControl(object Owner, int Position)
		{
			HostCommandBarControl control = ((HostCommandBar) Owner).Controls.Insert(false, Position);
			control.Caption = buttonText;
			control.Command = this;
			controls.Add(control);
			return control;
		}

		/// <summary>Removes the command and every control placed for it.</summary>
		public void Delete()
		{
			commands.Remove(this);
			foreach (HostCommandBarControl control in controls)
				control.Delete(Type.Missing);
			controls.Clear();
		}

		public string Name { get { return name; } }
		public string LocalizedName { get { return name; } }
		public Commands Collection { get { return commands; } }
		public DTE DTE { get { return commands.DTE; } }
		public bool IsAvailable { get { return addIn.Connected; } }

		// Members nothing calls.
		public string Guid { get { throw new NotImplementedException(); } }
		public int ID { get { throw new NotImplementedException(); } }
		public object Bindings { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	}
}
