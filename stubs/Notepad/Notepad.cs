// Stand-in for the system's notepad.exe (the XML wizard opens the converter's log with it):
// shows a text file in a window. Usage: notepad.exe <file>
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Notepad
{
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Form form = new Form();
			TextBox text = new TextBox();
			text.Multiline = true;
			text.ReadOnly = true;
			text.ScrollBars = ScrollBars.Both;
			text.Font = new Font(FontFamily.GenericMonospace, 10);
			text.Dock = DockStyle.Fill;
			if (args.Length > 0)
			{
				form.Text = Path.GetFileName(args[0]) + " - Notepad";
				text.Text = File.Exists(args[0]) ? File.ReadAllText(args[0]).Replace("\r\n", "\n").Replace("\n", "\r\n")
					: "Cannot find the file " + args[0] + ".";
			}
			else
				form.Text = "Untitled - Notepad";
			form.Size = new Size(640, 400);
			form.Controls.Add(text);
			Application.Run(form);
		}
	}
}
