/*
 * Tests the wizard dialog FendeTroDlg: Next, Back, Finish and Cancel, pages built with the
 * constructors that take the dialog, the DoOpen switch, the COBOL bin path read from the registry,
 * and the on-demand directory tree. Because ShowDialog blocks until the dialog closes, each dialog
 * test drives the buttons from its Shown handler and checks the results afterward.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using QuabeVex.FendeTro;
using Xunit;

namespace QuabeVex.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so these run one at a time with
    /// the other UI tests in it.
    /// </summary>
    [Collection("Windows")]
    public class FendeTroTests
    {
        /// <summary>
        /// A page whose answers the test switches: Leave false refuses leaving the page, and Stay
        /// true makes Next return the page itself.
        /// </summary>
        class TestPage : FendeTroPage
        {
            public bool Leave = true;
            public bool Stay;
            public override bool OnKillActive() { return Leave; }
            public override FendeTroPage OnNextClick() { return Stay ? this : base.OnNextClick(); }
        }

        static void Click(FendeTroDlg dlg, string button)
        {
            ((Button)dlg.Controls[button]).PerformClick();
        }

        // Walks the wizard from its Shown event; what each step left is recorded and checked
        // after ShowDialog returns.
        [Fact]
        public void NextBackAndFinishFollowThePages()
        {
            FendeTroDlg dlg = new FendeTroDlg();
            TestPage p1 = new TestPage(), p2 = new TestPage(), p3 = new TestPage();
            dlg.AddFendeTroPage(p1);
            dlg.AddFendeTroPage(p2);
            dlg.AddFendeTroPage(p3);
            string trace = "";
            // Each step appends the current page's number, "hidden" if that page is not visible,
            // and F or N for whether Finish shows.
            Func<string> state = () => (dlg.CurrentPage == p1 ? "1" : dlg.CurrentPage == p2 ? "2" : "3")
                + (dlg.CurrentPage.Visible ? "" : "hidden") + (dlg.Controls["btnFinish"].Visible ? "F" : "N") + " ";
            dlg.Shown += delegate
            {
                trace += state();
                // With p1 refusing to be left, Next keeps page 1.
                p1.Leave = false; Click(dlg, "btnNext"); trace += state();
                // When leaving is allowed but OnNextClick returns p1, Next also keeps page 1.
                p1.Leave = true; p1.Stay = true; Click(dlg, "btnNext"); trace += state();
                p1.Stay = false; Click(dlg, "btnNext"); trace += state();
                // Reaching the last page shows Finish, and Back hides it again.
                Click(dlg, "btnNext"); trace += state();
                Click(dlg, "btnBack"); trace += state();
                Click(dlg, "btnNext"); trace += state();
                Click(dlg, "btnFinish");
            };
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            // "hidden" never appears, so the current page is visible after every step, while p1 is
            // hidden once it has been left.
            Assert.Equal("1N 1N 1N 2N 3F 2N 3F ", trace);
            // Adding the pages links them: p3's previous page is p2, and the last page has no next
            // page.
            Assert.Same(p2, p3.PrevPage);
            Assert.Null(p3.NextPage);
            Assert.False(p1.Visible);
        }

        // Pages made with the constructors that take the wizard: an interior page's texts, and the
        // last page's Finish button.
        [Fact]
        public void PagesMadeForTheWizardShowTheirTextsAndButtons()
        {
            FendeTroDlg dlg = new FendeTroDlg();
            FendeTroIntPage p1 = new FendeTroIntPage(ref dlg);
            p1.HeadingText = "Heading";
            p1.SubHeadingText = "Subheading";
            FendeTroPage p2 = new FendeTroPage(ref dlg);
            dlg.AddFendeTroPage(p1);
            dlg.AddFendeTroPage(p2);
            string trace = "";
            dlg.Shown += delegate
            {
                Click(dlg, "btnNext");
                trace = (dlg.CurrentPage == p2 ? "2" : "1") + (dlg.Controls["btnFinish"].Visible ? "F" : "N")
                    + (dlg.Controls["btnBack"].Enabled ? "B" : "");
                Click(dlg, "btnCancel");
            };
            dlg.ShowDialog();
            Assert.Equal("2FB", trace);
            Assert.Equal("Heading", p1.HeadingText);
            Assert.Equal("Subheading", p1.SubHeadingText);
        }

        [Fact]
        public void CancelClosesWithCancel()
        {
            FendeTroDlg dlg = new FendeTroDlg();
            dlg.AddFendeTroPage(new TestPage());
            dlg.Shown += delegate { Click(dlg, "btnCancel"); };
            Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
        }

        [Fact]
        public void DoOpenFalseGivesCancelUnshown()
        {
            FendeTroDlg dlg = new FendeTroDlg();
            dlg.AddFendeTroPage(new TestPage());
            bool shown = false;
            // The handler would close a dialog that was shown, so the test cannot hang; with
            // DoOpen false it never runs.
            dlg.Shown += delegate { shown = true; dlg.Close(); };
            dlg.DoOpen = false;
            Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
            Assert.False(shown);
        }

        [Fact]
        public void GetCOBOLBinReadsTheSetupKey()
        {
            // RootDir must end in "toolchain", and the bin path must be RootDir/bin.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\QuabeVex\\NetExpress\\4.5\\Setup");
            string rootDir = (string)key.GetValue("RootDir");
            Assert.EndsWith("toolchain", rootDir);
            Assert.Equal(Path.Combine(rootDir, "bin"), FendeTroDlg.GetCOBOLBin());
        }

        [Fact]
        public void DirectoryTreeExpandsAFolderOnDemand()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fendetro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "a"));
            Directory.CreateDirectory(Path.Combine(dir, "b", "c"));
            Form form = new Form();
            MFDirectoryTree tree = new MFDirectoryTree();
            form.Controls.Add(tree);
            // The tree sits on a shown form so its nodes can be expanded.
            form.Show();
            try
            {
                tree.InitializeTree();
                Assert.Single(tree.Nodes);
                TreeNode node = tree.Nodes[0];
                Assert.Equal("/", ((MFDirectoryTree.DirectoryNodeTag)node.Tag).strPath);
                // Walks the temporary directory's path one folder at a time, expanding each node
                // and taking the child with that name; the path is split on '/'.
                foreach (string part in dir.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node.Expand();
                    TreeNode next = null;
                    foreach (TreeNode child in node.Nodes)
                        if (child.Text == part) next = child;
                    Assert.NotNull(next);
                    node = next;
                }
                // The folder's node already lists a and b, filled when its parent was expanded;
                // their order is not relied on.
                Assert.Equal(2, node.Nodes.Count);
                TreeNode b = node.Nodes[0].Text == "b" ? node.Nodes[0] : node.Nodes[1];
                // b's own subfolders are not loaded yet; expanding the temporary folder's node
                // loads c.
                Assert.Equal(0, b.Nodes.Count);
                node.Expand();
                Assert.Equal("c", b.Nodes[0].Text);
            }
            finally
            {
                // The form is closed and the folders deleted even when an assertion fails.
                form.Close();
                Directory.Delete(dir, true);
            }
        }
    }
}
