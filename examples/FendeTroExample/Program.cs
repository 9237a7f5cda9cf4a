/*
 * FolderPage stores the path of each selected tree node in Chosen through its AfterSelect handler.
 * Main reads that field only after ShowDialog returns, so the printed line pairs the dialog result
 * with whichever folder was last selected, even when the wizard was not finished.
 */
using System;
using System.Windows.Forms;
using QuabeVex.FendeTro;

// A two-page wizard in FendeTroDlg: a welcome page, then a page holding an MFDirectoryTree whose
// chosen folder is printed when the wizard finishes.
class FolderPage : FendeTroIntPage
{
	public MFDirectoryTree Tree = new MFDirectoryTree();
	public string Chosen = "";

	public FolderPage()
	{
		HeadingText = "Choose a folder";
		SubHeadingText = "Expand the drive and pick a folder, then click Finish.";
		Tree.Location = new System.Drawing.Point(16, 72);
		Tree.Size = new System.Drawing.Size(568, 262);
		// A node whose Tag is not a DirectoryNodeTag sets Chosen back to empty instead of keeping
		// the earlier path.
		Tree.AfterSelect += delegate(object sender, TreeViewEventArgs e)
		{
			MFDirectoryTree.DirectoryNodeTag tag = e.Node.Tag as MFDirectoryTree.DirectoryNodeTag;
			Chosen = tag != null ? tag.strPath : "";
		};
		Controls.Add(Tree);
		Tree.InitializeTree();
	}
}

class Program
{
	[STAThread]
	static void Main()
	{
		FendeTroDlg dlg = new FendeTroDlg();
		dlg.Text = "FendeTro example";
		FendeTroExtPage intro = new FendeTroExtPage();
		intro.HeaderText = "Welcome to the FendeTro example";
		intro.IntroLabel = "This wizard shows this machine's folders on its next page.";
		dlg.AddFendeTroPage(intro);
		FolderPage folders = new FolderPage();
		dlg.AddFendeTroPage(folders);
		DialogResult result = dlg.ShowDialog();
		Console.WriteLine(result + " " + folders.Chosen);
	}
}
