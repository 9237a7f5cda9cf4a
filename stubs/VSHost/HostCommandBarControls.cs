// Stand-in for the controls of a command bar (Microsoft.Office.Core CommandBarControls,
// CommandBarControl, CommandBarPopup).
using System;
using System.Collections;
using Microsoft.Office.Core;

namespace VSHost
{
	public class HostCommandBarControls : CommandBarControls
	{
		private HostCommandBars bars;
		private ArrayList list = new ArrayList();

		public HostCommandBarControls(HostCommandBars bars)
		{
			this.bars = bars;
		}

		public ArrayList List { get { return list; } }

		/// <summary>The control with that caption, or at that 1-based position; throws when absent.</summary>
		public CommandBarControl this[object Index]
		{
			get
			{
				if (Index is int)
					return (CommandBarControl) list[(int) Index - 1];
				foreach (HostCommandBarControl c in list)
					if (c.Caption == (string) Index)
						return c;
				throw new ArgumentException("No control captioned " + Index);
			}
		}

		public int Count { get { return list.Count; } }

		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			// Only the Type argument is read here: Id, Parameter, Before and Temporary are
			// ignored, so the control always goes last, whereas Office inserts it ahead of the
			// control at the Before position.
			return Insert(Type is MsoControlType && (MsoControlType) Type == MsoControlType.msoControlPopup, list.Count + 1);
		}

		internal HostCommandBarControl Insert(bool popup, int position)
		{
			HostCommandBarControl c = popup ? new HostCommandBarPopup(bars, this) : new HostCommandBarControl(bars, this);
			list.Insert(Math.Max(0, Math.Min(position - 1, list.Count)), c);
			bars.OnChanged();
			return c;
		}

		internal void Remove(HostCommandBarControl c)
		{
			list.Remove(c);
			bars.OnChanged();
		}
	}

	public class HostCommandBarControl : CommandBarControl
	{
		protected HostCommandBars bars;
		private HostCommandBarControls parent;
		private string caption = "";
		private bool beginGroup;
		private bool visible = true;
		private int priority;

		public HostCommandBarControl(HostCommandBars bars, HostCommandBarControls parent)
		{
			this.bars = bars;
			this.parent = parent;
		}

		/// <summary>The command a button runs, or null.</summary>
		public HostCommand Command;

		public string Caption { get { return caption; } set { caption = value; bars.OnChanged(); } }
		public bool BeginGroup { get { return beginGroup; } set { beginGroup = value; bars.OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; bars.OnChanged(); } }
		public int Priority { get { return priority; } set { priority = value; } }

		public void Delete(object Temporary)
		{
			parent.Remove(this);
		}
	}

	public class HostCommandBarPopup : HostCommandBarControl, CommandBarPopup
	{
		private HostCommandBar bar;

		public HostCommandBarPopup(HostCommandBars bars, HostCommandBarControls parent) : base(bars, parent)
		{
			bar = new HostCommandBar(bars, "");
		}

		public CommandBar CommandBar { get { return bar; } }
		public CommandBarControls Controls { get { return bar.Controls; } }
	}
}
