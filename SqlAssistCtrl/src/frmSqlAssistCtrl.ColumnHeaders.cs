/*
 * Rebuilds listView1 as a checkbox detail grid of six columns, each sized to its header text as
 * measured in the list's own font plus fixed padding. Because it clears all items too, rows must
 * be added after this runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using cblListDsn;

namespace SqlAssistCtrl
{
	public partial class frmSqlAssistCtrl : System.Windows.Forms.UserControl
	{
		private string CRLF = "\r\n";

		public void UpdateColHdrs()
		{
			this.listView1.View = View.Details;
			this.listView1.CheckBoxes = true;
			this.listView1.GridLines = true;
			this.listView1.Columns.Clear();
			// Clearing items as well as columns drops any existing rows.
			this.listView1.Items.Clear();

			Graphics	g = Graphics.FromHwnd(listView1.Handle);
			SizeF		sizef;

			sizef = new SizeF();
			sizef = g.MeasureString(Detail_col1, this.listView1.Font);
			// Width is text width plus padding, for example a 54.3-pixel header plus 20 gives
			// 74.3, which Convert.ToInt16 rounds to 74.
			this.listView1.Columns.Add(Detail_col1, Convert.ToInt16(sizef.Width + 20), HorizontalAlignment.Left);

			sizef = g.MeasureString(Detail_col2, this.listView1.Font);
			this.listView1.Columns.Add(Detail_col2, Convert.ToInt16(sizef.Width + 30), HorizontalAlignment.Left);

			sizef = g.MeasureString(Detail_col3, this.listView1.Font);
			// The third and fourth columns are right-aligned with narrower padding.
			this.listView1.Columns.Add(Detail_col3, Convert.ToInt16(sizef.Width + 10), HorizontalAlignment.Right);

			sizef = g.MeasureString(Detail_col4, this.listView1.Font);
			this.listView1.Columns.Add(Detail_col4, Convert.ToInt16(sizef.Width + 10), HorizontalAlignment.Right);

			sizef = g.MeasureString(Detail_col5, this.listView1.Font);
			this.listView1.Columns.Add(Detail_col5, Convert.ToInt16(sizef.Width + 30), HorizontalAlignment.Left);

			sizef = g.MeasureString(Detail_col6, this.listView1.Font);
			this.listView1.Columns.Add(Detail_col6, Convert.ToInt16(sizef.Width + 20), HorizontalAlignment.Left);
			g.Dispose();
		}

	}

}
