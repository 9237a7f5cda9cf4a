// Stand-in for the development environment's Tools > Options dialog: lists the IDTToolsOptionsPage
// classes of the loaded add-ins' assemblies; a page is created when first shown and given the DTE
// (OnAfterCreated); OK calls OnOK on every page shown, Cancel calls OnCancel.
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;

namespace VSHost
{
	public class HostOptions : Form
	{
		private Host host;
		private ListBox names = new ListBox();
		private Panel area = new Panel();
		private ArrayList types = new ArrayList();
		private Hashtable pages = new Hashtable();

		public HostOptions(Host host)
		{
			this.host = host;
			Text = "Options";
			Size = new Size(820, 560);
			names.Dock = DockStyle.Left;
			names.Width = 200;
			area.Dock = DockStyle.Fill;
			area.AutoScroll = true;
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(620, 6);
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.Location = new Point(705, 6);
			cancel.DialogResult = DialogResult.Cancel;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.Add(area);
			Controls.Add(names);
			Controls.Add(buttons);

			ArrayList assemblies = new ArrayList();
			foreach (HostAddIn addIn in host.AddInList)
			{
				if (assemblies.Contains(addIn.Type.Assembly))
					continue;
				assemblies.Add(addIn.Type.Assembly);
				foreach (Type t in addIn.Type.Assembly.GetTypes())
				{
					if (t.IsAbstract || !typeof(IDTToolsOptionsPage).IsAssignableFrom(t) || !typeof(Control).IsAssignableFrom(t))
						continue;
					object[] progIds = t.GetCustomAttributes(typeof(ProgIdAttribute), false);
					types.Add(t);
					names.Items.Add(progIds.Length == 0 ? t.FullName : ((ProgIdAttribute) progIds[0]).Value);
				}
			}
			names.SelectedIndexChanged += delegate { ShowPage(names.SelectedIndex); };
			if (types.Count > 0)
				names.SelectedIndex = 0;
		}

		/// <summary>The page of the class at that index, created and given the DTE on first use.</summary>
		public Control Page(int index)
		{
			Type t = (Type) types[index];
			Control page = (Control) pages[t];
			if (page == null)
			{
				page = (Control) Activator.CreateInstance(t);
				pages[t] = page;
				area.Controls.Add(page);
				((IDTToolsOptionsPage) page).OnAfterCreated(host);
			}
			return page;
		}

		private void ShowPage(int index)
		{
			if (index < 0)
				return;
			Control page = Page(index);
			foreach (Control c in area.Controls)
				c.Visible = c == page;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			foreach (IDTToolsOptionsPage page in pages.Values)
			{
				if (DialogResult == DialogResult.OK)
					page.OnOK();
				else
					page.OnCancel();
			}
			base.OnFormClosed(e);
		}
	}
}
