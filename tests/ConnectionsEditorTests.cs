/*
 * Drives the connections editor through its buttons, list and grids, and reads back the catalog
 * file it writes. Edit runs each editor session on its own STA thread inside a modal message loop.
 * A timer in that loop carries out the test's steps, and AnswerMessage answers the message boxes
 * those steps raise from the same loop. AddSample is the shared way to put the one data source
 * named by Dsn into the catalog. The tests then reopen the editor, remove the source, cancel, or
 * make a save fail, and check both the list and the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SqlAssistCtrl;
using Xunit;
using static QuabeVex.Tests.SqlAssistTests;

namespace QuabeVex.Tests
{
    // The connections editor over the machine's catalog (%CommonAppData%/QuabeVex/MfDSNInfo.xml), which each
    // test starts afresh from the template and puts back as it found it; Test runs against db/setup.sh's database.
    [Collection("Windows")]
    public class ConnectionsEditorTests : IDisposable
    {
        const string Dsn = "QuabeVexSample";
        static readonly string Catalog = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "QuabeVex"), "MfDSNInfo.xml");
        readonly byte[] saved;

        public ConnectionsEditorTests()
        {
            // Keeps the bytes, or null when there is no catalog yet, before deleting it;
            // File.Delete does nothing when the file is absent, so this also works on a machine
            // that has never had a catalog.
            saved = File.Exists(Catalog) ? File.ReadAllBytes(Catalog) : null;
            File.Delete(Catalog);
        }

        public void Dispose()
        {
            // Null means no catalog existed before the test, so whatever the test wrote is deleted
            // rather than left behind.
            if (saved != null)
                File.WriteAllBytes(Catalog, saved);
            else
                File.Delete(Catalog);
        }

        // Answers the next message boxes with results, one each, and returns the answers not yet
        // given; Mono's message box is a Form of its own.
        internal static Queue<DialogResult> AnswerMessage(params DialogResult[] results)
        {
            // The same queue is returned to the caller, so the answers left can be counted
            // afterwards: one left after two were given means exactly one box appeared.
            Queue<DialogResult> answers = new Queue<DialogResult>(results);
            // Remembers the box last answered, so a box still closing on the next tick is not
            // given a second answer.
            Form answered = null;
            // A Windows Forms timer ticks on the thread that created it, so this must be called on
            // the editor's thread; its ticks then run inside the message box's own modal loop.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && f != answered)
                    {
                        answered = f;
                        // One answer per box, taken in the order the boxes appear; setting
                        // DialogResult on a modal form closes it.
                        f.DialogResult = answers.Dequeue();
                        if (answers.Count == 0)
                            t.Stop();
                        // At most one box is answered per tick, so two boxes open together are
                        // handled on successive 50 ms ticks.
                        return;
                    }
            };
            t.Start();
            return answers;
        }

        // Shows the editor modally, as the SQL assistant's DSN button does, runs steps in it and
        // closes it with the button named.
        static void Edit(Action<frmConnectionsEditor> steps, string closeButton)
        {
            Exception err = null;
            // Each editor gets a fresh thread with its own message loop, set to STA below because
            // Windows Forms dialogs need a single-threaded apartment; the test thread only waits
            // on Join.
            Thread th = new Thread(() =>
            {
                frmConnectionsEditor ed = new frmConnectionsEditor();
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 100;
                t.Tick += (s, e) =>
                {
                    // Stopped first, because the steps may open nested modal boxes whose loops
                    // would otherwise tick this timer again and rerun the steps.
                    t.Stop();
                    try
                    {
                        steps(ed);
                    }
                    catch (Exception ex)
                    {
                        // A failure is kept rather than thrown, so the close button below is still
                        // clicked, ShowDialog returns and Join does not wait forever.
                        err = ex;
                    }
                    // pbOK or pbCancel closes the dialog; pbCancel over unsaved changes raises a
                    // save prompt that an earlier AnswerMessage call must answer.
                    F<Button>(ed, closeButton).PerformClick();
                };
                t.Start();
                ed.ShowDialog();
                ed.Dispose();
            });
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            th.Join();
            if (err != null)
                throw new Exception(err.ToString());
        }

        static string[] Sources(frmConnectionsEditor ed)
        {
            // Names as the list displays them, in list order; an empty catalog gives an empty
            // array.
            ListBox lb = F<ListBox>(ed, "lbDSN");
            string[] names = new string[lb.Items.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = lb.GetItemText(lb.Items[i]);
            return names;
        }

        // Add > ODBC / PostgreSQL > Next, then the items typed into the grid, and Save.
        static void AddSample(frmConnectionsEditor ed)
        {
            F<Button>(ed, "pbAdd").PerformClick();
            F<TextBox>(ed, "tbDSN").Text = Dsn;
            F<TextBox>(ed, "tbDesc").Text = "sample";
            DSNDataSet ds = F<DSNDataSet>(ed, "dsDSNInfo");
            DataGrid pd = F<DataGrid>(ed, "dgProviderDBMS");
            // The provider row is chosen by its class and database code, not by position; if
            // several match the last one wins, and if none matches the grid keeps its current row.
            for (int i = 0; i < ds.ProviderDBMS.Rows.Count; i++)
                if (ds.ProviderDBMS[i].ConnectionClass == "System.Data.Odbc.OdbcConnection" && ds.ProviderDBMS[i].DatabaseCode == "PGSQL")
                    pd.CurrentRowIndex = i;
            F<Button>(ed, "pbNext").PerformClick();
            // The item grid is expected to hold at least three rows for this provider, with the
            // item name in column 0 and its value in column 1.
            DataGrid items = F<DataGrid>(ed, "dgConnectInfo");
            for (int r = 0; r < 3; r++)
            {
                string name = items[r, 0].ToString();
                items.CurrentCell = new DataGridCell(r, 1);
                // Only DSN and UID get values, Dsn and "quabevex"; any other of the first three
                // rows is set to an empty string.
                items[r, 1] = name == "DSN" ? Dsn : name == "UID" ? "quabevex" : "";
            }
            // Moving the current cell off the last edited row, as a user leaving the cell would,
            // lets the grid finish that edit before Save reads the data.
            items.CurrentCell = new DataGridCell(0, 0);
            F<Button>(ed, "pbSave").PerformClick();
        }

        [Fact]
        public void AddedSourceIsThereOnReopeningAndRemoved()
        {
            Edit(AddSample, "pbOK");
            // Saving also leaves a file with the catalog's name plus .bak.
            Assert.True(File.Exists(Catalog + ".bak"));
            Edit(ed =>
            {
                // This second session reads only from the file: the source is listed alone, and
                // its item rows hold what AddSample typed, DSN in row 0 and UID in row 1.
                Assert.Equal(new[] { Dsn }, Sources(ed));
                DataGrid items = F<DataGrid>(ed, "dgConnectInfo");
                Assert.Equal("DSN", items[0, 0].ToString());
                Assert.Equal(Dsn, items[0, 1].ToString());
                Assert.Equal("quabevex", items[1, 1].ToString());
                F<Button>(ed, "pbRemove").PerformClick();
                // Remove changes only the editor's data until Save writes it, so the third session
                // sees an empty list.
                F<Button>(ed, "pbSave").PerformClick();
            }, "pbOK");
            Edit(ed => Assert.Empty(Sources(ed)), "pbOK");
        }

        [Fact]
        public void TestOpensTheSampleDatabaseAndReportsTheDriversRefusal()
        {
            Edit(ed =>
            {
                AddSample(ed);
                Label msg = F<Label>(ed, "lbMesg");
                F<TextBox>(ed, "tbID").Text = "quabevex";
                F<TextBox>(ed, "tbPassword").Text = "quabevex";
                // One OK is queued before each Test click, because each attempt also shows a
                // message box.
                AnswerMessage(DialogResult.OK);
                F<Button>(ed, "pbTest").PerformClick();
                Assert.StartsWith("Connected to " + Dsn, msg.Text);
                F<TextBox>(ed, "tbPassword").Text = "wrong";
                AnswerMessage(DialogResult.OK);
                F<Button>(ed, "pbTest").PerformClick();
                // The second attempt puts the driver's own refusal text in lbMesg.
                Assert.Contains("password authentication failed", msg.Text);
            }, "pbOK");
        }

        [Fact]
        public void CancelRestoresTheCatalog()
        {
            Edit(AddSample, "pbOK");
            string before = File.ReadAllText(Catalog);
            Edit(ed =>
            {
                F<Button>(ed, "pbRemove").PerformClick();
                // closing asks whether to save the changed catalog
                AnswerMessage(DialogResult.No);
            }, "pbCancel");
            Assert.Equal(before, File.ReadAllText(Catalog));
            Edit(ed => Assert.Equal(new[] { Dsn }, Sources(ed)), "pbCancel");
        }

        [Fact]
        public void DecliningAtCloseKeepsWhatSaveWroteAndAFailedSaveIsReported()
        {
            Edit(ed =>
            {
                // AddSample's own Save has already written the source, so declining at close
                // undoes only the unsaved Remove.
                AddSample(ed);
                F<Button>(ed, "pbRemove").PerformClick();
                AnswerMessage(DialogResult.No);
            }, "pbCancel");
            Edit(ed => Assert.Equal(new[] { Dsn }, Sources(ed)), "pbCancel");

            Edit(ed =>
            {
                // OK answers the report of the failed save; No is left for the save prompt at
                // close.
                Queue<DialogResult> answers = AnswerMessage(DialogResult.OK, DialogResult.No);
                F<Button>(ed, "pbRemove").PerformClick();
                // Holding the catalog open with FileShare.None makes the editor's write fail while
                // the stream is open.
                using (new FileStream(Catalog, FileMode.Open, FileAccess.Read, FileShare.None))
                    F<Button>(ed, "pbSave").PerformClick();
                // One answer left means the failed save raised exactly one box; pbSave staying
                // enabled shows the removal is still unsaved.
                Assert.Single(answers);
                Assert.True(F<Button>(ed, "pbSave").Enabled);
            }, "pbCancel");
        }

        [Fact]
        public void ConnectWithAutoCatalogAddsTheDataSource()
        {
            SetLogon("quabevex");
            // Turns the "Auto catalog" option on in the machine registry; the finally block sets
            // it to 0 even when the step fails.
            Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options").SetValue("Auto catalog", 1);
            try
            {
                WithControl(ctl => Node(F<TreeView>(ctl, "tv").Nodes, Dsn).Checked = true);
            }
            finally
            {
                Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options").SetValue("Auto catalog", 0);
            }
            DataSet ds = new DataSet();
            // The catalog is read as plain XML through a DataSet, bypassing the editor, from its
            // DataSource and DSConnectionStringItem tables.
            ds.ReadXml(Catalog);
            // Indexing with [0] throws when no DataSource row has this name, which fails the test.
            DataRow src = ds.Tables["DataSource"].Select("DataSourceName = '" + Dsn + "'")[0];
            Assert.Equal("System.Data.Odbc.OdbcConnection", src["ConnectionClass"]);
            Assert.Equal("PGSQL", src["DatabaseCode"]);
            Assert.Single(ds.Tables["DSConnectionStringItem"].Select("DataSourceName = '" + Dsn + "' AND ItemName = 'UID' AND Value = 'quabevex'"));
        }
    }
}
