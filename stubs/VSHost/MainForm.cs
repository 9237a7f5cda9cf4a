// The development environment's main window (stand-in): its menu bar is the command bars the
// add-ins built, plus an "Add-ins" menu that unloads and loads them as an add-in manager does.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VSHost
{
	public class MainForm : Form
	{
		private Host host;
		private string startCommand;
		private MenuStrip menu = new MenuStrip();

		public MainForm(Host host, string startCommand)
		{
			this.host = host;
			this.startCommand = startCommand;
			Text = "VSHost";
			Size = new Size(1100, 700);
			MainMenuStrip = menu;
			host.Frame = this;
			Controls.Add(host.Editor.Tabs);
			Controls.Add(menu);
			BuildMenu();
			host.Bars.Changed += delegate { BuildMenu(); };
		}

		public MenuStrip Menu { get { return menu; } }

		/// <summary>Lays out the menu bar first, the docked tool windows next, the documents last.</summary>
		public void Arrange()
		{
			menu.SendToBack();
			host.Editor.Tabs.BringToFront();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (startCommand != null)
				BeginInvoke((MethodInvoker) delegate {
					if (!host.Run(startCommand))
						Console.Error.WriteLine("Command not available: " + startCommand);
				});
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			host.Shutdown();
			base.OnFormClosed(e);
		}

		private void BuildMenu()
		{
			menu.Items.Clear();
			menu.Items.Add(host.Editor.Menu());
			foreach (HostCommandBar bar in host.Bars.Bars)
			{
				// Every command bar, whatever its type, becomes one top-level menu here, whereas
				// the environment shows toolbar-type bars as toolbars beside the menu bar.
				ToolStripMenuItem item = new ToolStripMenuItem(bar.Name);
				AddControls(item, bar.Controls);
				if (bar.Name == "Tools")
				{
					ToolStripMenuItem options = new ToolStripMenuItem("Options...");
					options.Click += delegate { new HostOptions(host).ShowDialog(this); };
					item.DropDownItems.Add(options);
				}
				menu.Items.Add(item);
			}
			ToolStripMenuItem addIns = new ToolStripMenuItem("Add-ins");
			foreach (HostAddIn addIn in host.AddInList)
			{
				HostAddIn a = addIn;
				ToolStripMenuItem item = new ToolStripMenuItem(a.ProgID);
				item.Checked = a.Connected;
				item.Click += delegate { a.Connected = !a.Connected; BuildMenu(); };
				addIns.DropDownItems.Add(item);
			}
			menu.Items.Add(addIns);
		}

		private void AddControls(ToolStripMenuItem parent, HostCommandBarControls controls)
		{
			foreach (HostCommandBarControl c in controls.List)
			{
				if (!c.Visible)
					continue;
				if (c.BeginGroup && parent.DropDownItems.Count > 0)
					parent.DropDownItems.Add(new ToolStripSeparator());
				ToolStripMenuItem item = new ToolStripMenuItem(c.Caption);
				if (c is HostCommandBarPopup)
					AddControls(item, ((HostCommandBar) ((HostCommandBarPopup) c).CommandBar).Controls);
				else if (c.Command != null)
				{
					string name = c.Command.Name;
					item.ToolTipText = c.Command.Tooltip;
					item.Click += delegate { host.Run(name); };
				}
				else
					item.Enabled = false;
				parent.DropDownItems.Add(item);
			}
		}
	}
}
