// Stand-in for the development environment's windows (EnvDTE.Windows, Window, LinkedWindows) and its
// host of managed user controls (VSUserControlHostLib.IVSUserControlHostCtl): CreateToolWindow makes a
// tool window whose user-control host loads a control from an assembly path; a tool window floats in
// a frame of its own until the main window's LinkedWindows.Add docks it as a panel at its left.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using VSUserControlHostLib;

namespace VSHost
{
	public class HostWindows : Windows
	{
		private Host host;
		private ArrayList list = new ArrayList();
		private HostWindow main;

		public HostWindows(Host host)
		{
			this.host = host;
			main = new HostWindow(host, this, "VSHost", true);
		}

		public ArrayList List { get { return list; } }
		public HostWindow Main { get { return main; } }

		/// <summary>Creates a hidden tool window; DocObj is its user-control host.</summary>
		public Window CreateToolWindow(AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj)
		{
			// ProgID, GuidPosition and AddInInst are ignored and DocObj is always a
			// HostUserControlHost, whereas EnvDTE creates in the window the control whose ProgID
			// is given.
			HostWindow window = new HostWindow(host, this, Caption, false);
			list.Add(window);
			DocObj = new HostUserControlHost(window);
			return window;
		}

		public DTE DTE { get { return host; } }
		public DTE Parent { get { return host; } }

		// Members nothing calls.
		public int Count { get { throw new NotImplementedException(); } }
		/// <summary>
		/// These throw NotImplementedException, whereas EnvDTE's Windows collection counts, indexes
		/// and enumerates the open windows.
		/// </summary>
		public Window Item(object index) { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
		public Window CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) { throw new NotImplementedException(); }
	}

	public class HostWindow : Window
	{
		private Host host;
		private HostWindows windows;
		private string caption;
		private bool isMain;
		private bool autoHides;
		private HostLinkedWindows linked;
		private Panel panel = new Panel();
		private Panel content = new Panel();
		private Label title = new Label();
		private Splitter splitter;
		private Form frame;
		private object hosted;
		private int width = 420;

		public HostWindow(Host host, HostWindows windows, string caption, bool isMain)
		{
			this.host = host;
			this.windows = windows;
			this.caption = caption;
			this.isMain = isMain;
			if (isMain)
				linked = new HostLinkedWindows(host, this);
			content.Dock = DockStyle.Fill;
			title.Text = caption;
			title.Dock = DockStyle.Top;
			title.Height = 20;
			title.BackColor = SystemColors.ActiveCaption;
			title.ForeColor = SystemColors.ActiveCaptionText;
			Button close = new Button();
			close.Text = "x";
			close.Dock = DockStyle.Right;
			close.Width = 20;
			close.Click += delegate { Visible = false; };
			title.Controls.Add(close);
			panel.Controls.Add(content);
			panel.Controls.Add(title);
			panel.Visible = false;
		}

		/// <summary>The client area of a tool window, where its user control goes.</summary>
		public Panel Content { get { return content; } }
		/// <summary>The user control the window hosts, or null.</summary>
		public object Hosted { get { return hosted; } set { hosted = value; } }
		public bool Docked { get { return splitter != null; } }
		/// <summary>The width the window takes when docked or floating.</summary>
		public int PanelWidth { get { return width; } set { width = value; } }

		/// <summary>Docks the tool window into the main window as a panel at its left.</summary>
		internal void Dock()
		{
			MainForm form = host.Frame;
			if (frame != null)
				frame.Controls.Remove(panel);
			panel.Dock = DockStyle.Left;
			panel.Width = width;
			splitter = new Splitter();
			splitter.Dock = DockStyle.Left;
			splitter.Visible = panel.Visible;
			form.Controls.Add(splitter);
			form.Controls.Add(panel);
			form.Arrange();
		}

		public bool Visible
		{
			get { return isMain || (Docked ? panel.Visible : frame != null && frame.Visible); }
			set
			{
				if (isMain)
					return;
				if (Docked)
				{
					panel.Visible = value;
					splitter.Visible = value;
					return;
				}
				if (frame == null)
				{
					frame = new Form();
					frame.Text = caption;
					frame.Size = new Size(width, 600);
					frame.Owner = host.Frame;
					panel.Dock = DockStyle.Fill;
					frame.Controls.Add(panel);
					frame.FormClosing += delegate(object sender, FormClosingEventArgs e) {
						if (e.CloseReason == CloseReason.UserClosing)
						{
							e.Cancel = true;
							frame.Hide();
						}
					};
				}
				panel.Visible = value;
				frame.Visible = value;
			}
		}
		/// <summary>
		/// Only stored here and never changes the layout, whereas in EnvDTE setting it true makes
		/// the tool window auto-hide at the edge of the main window.
		/// </summary>
		public bool AutoHides { get { return autoHides; } set { autoHides = value; } }
		public LinkedWindows LinkedWindows { get { return linked; } }
		public string Caption { get { return caption; } set { caption = value; title.Text = value; if (frame != null) frame.Text = value; } }
		public object Object { get { return hosted; } }
		public Windows Collection { get { return windows; } }
		public DTE DTE { get { return host; } }

		// Members nothing calls.
		public int Left { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		/// <summary>
		/// These throw NotImplementedException, whereas EnvDTE's Window reads and sets its
		/// position, size and state and can take the focus or be closed.
		/// </summary>
		public int Top { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int Width { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public int Height { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public vsWindowState WindowState { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public vsWindowType Type { get { throw new NotImplementedException(); } }
		public Window LinkedWindowFrame { get { throw new NotImplementedException(); } }
		public IntPtr HWnd { get { throw new NotImplementedException(); } }
		public string Kind { get { throw new NotImplementedException(); } }
		public string ObjectKind { get { throw new NotImplementedException(); } }
		public ProjectItem ProjectItem { get { throw new NotImplementedException(); } }
		public Project Project { get { throw new NotImplementedException(); } }
		public Document Document { get { throw new NotImplementedException(); } }
		public object Selection { get { throw new NotImplementedException(); } }
		public bool Linkable { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public bool IsFloating { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public ContextAttributes ContextAttributes { get { throw new NotImplementedException(); } }
		public void SetFocus() { throw new NotImplementedException(); }
		public void SetKind(vsWindowType eKind) { throw new NotImplementedException(); }
		public void Detach() { throw new NotImplementedException(); }
		public void Attach(IntPtr lWindowHandle) { throw new NotImplementedException(); }
		public object get_DocumentData(string bstrWhichData) { throw new NotImplementedException(); }
		public void Activate() { throw new NotImplementedException(); }
		public void Close(vsSaveChanges SaveChanges) { throw new NotImplementedException(); }
		public void SetSelectionContainer(ref object[] Objects) { throw new NotImplementedException(); }
		public void SetTabPicture(object Picture) { throw new NotImplementedException(); }
	}

	/// <summary>The windows linked to the main window: Add docks a tool window into it.</summary>
	public class HostLinkedWindows : LinkedWindows
	{
		private Host host;
		private HostWindow parent;
		private ArrayList list = new ArrayList();

		public HostLinkedWindows(Host host, HostWindow parent)
		{
			this.host = host;
			this.parent = parent;
		}

		public void Add(Window Window)
		{
			((HostWindow) Window).Dock();
			list.Add(Window);
		}

		public Window Parent { get { return parent; } }
		public DTE DTE { get { return host; } }

		// Members nothing calls.
		public int Count { get { throw new NotImplementedException(); } }
		/// <summary>
		/// These throw NotImplementedException, whereas EnvDTE's LinkedWindows counts, indexes,
		/// enumerates and removes the windows in its frame.
		/// </summary>
		public Window Item(object index) { throw new NotImplementedException(); }
		public IEnumerator GetEnumerator() { throw new NotImplementedException(); }
		public void Remove(Window Window) { throw new NotImplementedException(); }
	}

	/// <summary>The user-control host of a tool window (DocObj of CreateToolWindow).</summary>
	public class HostUserControlHost : IVSUserControlHostCtl
	{
		private HostWindow window;

		public HostUserControlHost(HostWindow window)
		{
			this.window = window;
		}

		public object HostUserControl(string Assembly, string TypeName)
		{
			Control control = (Control) System.Reflection.Assembly.LoadFrom(Assembly).CreateInstance(TypeName, false);
			if (control == null)
				throw new ArgumentException("No type " + TypeName + " in " + Assembly);
			window.PanelWidth = Math.Max(window.PanelWidth, control.Width);
			control.Dock = DockStyle.Fill;
			window.Content.Controls.Add(control);
			window.Hosted = control;
			return control;
		}
	}
}
