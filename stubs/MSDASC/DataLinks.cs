// Stands in for Windows' OLE DB data-link component MSDASC (DataLinks.PromptEdit): a small dialog in
// which the connection string of the ADODB.Connection passed in is entered or edited.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSDASC
{
	public interface DataLinks
	{
		bool PromptEdit(ref object connection);
	}

	public class DataLinksClass : DataLinks
	{
		// Returns true when OK was pressed; the connection's ConnectionString then holds the text entered.
		public bool PromptEdit(ref object connection)
		{
			ADODB.Connection conn = (ADODB.Connection)connection;
			Form dlg = new Form();
			dlg.Text = "Data Link Properties";
			dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
			dlg.MinimizeBox = false;
			dlg.MaximizeBox = false;
			dlg.ClientSize = new Size(420, 100);
			Label lbl = new Label();
			lbl.Text = "Connection string:";
			lbl.SetBounds(10, 10, 400, 18);
			TextBox tb = new TextBox();
			tb.Name = "tbConnectionString";
			tb.Text = conn.ConnectionString;
			tb.SetBounds(10, 30, 400, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(250, 64, 75, 25);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(335, 64, 75, 25);
			dlg.Controls.AddRange(new Control[] { lbl, tb, ok, cancel });
			dlg.AcceptButton = ok;
			dlg.CancelButton = cancel;
			bool done = dlg.ShowDialog() == DialogResult.OK;
			if (done) {
				conn.ConnectionString = tb.Text;
			}
			dlg.Dispose();
			return done;
		}
	}
}
