// Stand-in for the development environment's command bars (Microsoft.Office.Core CommandBars):
// the menu model the add-ins build; the main window shows it as its menu bar.
using System;
using System.Collections;
using Microsoft.Office.Core;

namespace VSHost
{
	public class HostCommandBars : CommandBars
	{
		private ArrayList bars = new ArrayList();

		/// <summary>Raised whenever a bar, control or caption changes.</summary>
		public event EventHandler Changed;

		public HostCommandBars()
		{
			bars.Add(new HostCommandBar(this, "Tools"));
		}

		public ArrayList Bars { get { return bars; } }

		public CommandBar this[object Index]
		{
			get
			{
				foreach (HostCommandBar bar in bars)
					if (bar.Name == (string) Index)
						return bar;
				throw new ArgumentException("No command bar named " + Index);
			}
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}

	public class HostCommandBar : CommandBar
	{
		private string name;
		private HostCommandBarControls controls;

		public HostCommandBar(HostCommandBars bars, string name)
		{
			this.name = name;
			controls = new HostCommandBarControls(bars);
		}

		public string Name { get { return name; } }
		public HostCommandBarControls Controls { get { return controls; } }
		CommandBarControls CommandBar.Controls { get { return controls; } }
	}
}
