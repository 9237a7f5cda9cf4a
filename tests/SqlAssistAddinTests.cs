using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using cbllistdsn;
using Microsoft.Win32;
using OpenESQLAssistant;
using SqlAssistCtrl;
using VSHost;
using Xunit;
using static QuabeVex.Tests.SqlAssistTests;

namespace QuabeVex.Tests
{
    // The SQL assistant add-in (OpenESQLAssistant) in the host stand-in: its tool window and its Options page.
    [Collection("Windows")]
    public class SqlAssistAddinTests
    {
        /// <summary>
        /// Command that host.Run executes to open the assistant; each test here expects Run to
        /// return true.
        /// </summary>
        const string Command = "OpenESQLAssistant.Connect.OpenESQLAssistant";
        /// <summary>
        /// LocalMachine key read by the Options page; the tests expect Prompt on Exit and Maximum
        /// Rows per Request here after OK.
        /// </summary>
        const string OptionsKey = "Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options";
        /// <summary>
        /// CurrentUser key for the assistant; after OK on the Options page the tests expect Maximum
        /// Rows, Type generation, Group Name, Schema Name and Reload config here.
        /// </summary>
        const string AssistantKey = "Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant";

        // Runs steps with the add-in loaded in the host and its main window shown.
        static void InHost(Action<Host, MainForm> steps)
        {
            Host host = new Host();
            // The add-ins come from the assembly that holds Connect, so host.Run(Command) can
            // resolve the command.
            host.LoadAddIns(typeof(Connect).Assembly.Location);
            // The form is shown before the steps because the first test expects the hosted
            // control's FindForm to be this form.
            MainForm form = new MainForm(host, null);
            form.Show();
            try
            {
                steps(host, form);
            }
            finally
            {
                // Closed in finally so a failed assertion does not leave the main window open for
                // the next test in the Windows collection.
                form.Close();
            }
        }

        // The registry values of a key, put back after the test (other tests read them).
        static Hashtable Save(RegistryKey root, string path)
        {
            Hashtable values = new Hashtable();
            // CreateSubKey opens the key or creates it, so Save works on a missing key and then
            // returns an empty table.
            RegistryKey key = root.CreateSubKey(path);
            foreach (string name in key.GetValueNames())
                values[name] = key.GetValue(name);
            key.Close();
            return values;
        }

        /// <summary>
        /// Writes back each saved value and recreates the key if a test deleted it. Values the
        /// steps added without a saved copy are left in place.
        /// </summary>
        static void Restore(RegistryKey root, string path, Hashtable values)
        {
            RegistryKey key = root.CreateSubKey(path);
            foreach (DictionaryEntry e in values)
                key.SetValue((string)e.Key, e.Value);
            key.Close();
        }


        /// <summary>
        /// Depth-first: each control is tested before its children, and the first match in Controls
        /// order wins; null when nothing matches.
        /// </summary>
        static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                Control found = match(c) ? c : Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Answers each dialog that opens while the steps run: a file dialog with the path it
        // asks for (its name box holds the proposed name), a query-type dialog with OK, a message
        // box with OK (its text is added to messages).
        static void Dialogs(string dir, ArrayList messages, Action steps)
        {
            // A WinForms timer ticks on the UI thread even while a modal dialog runs its own
            // message loop, so it can answer dialogs that the steps open.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // OpenForms is copied to an array because answering a dialog can change the
                // collection while it is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Skips forms that are hidden, so no answer goes to a form that is not on
                    // screen.
                    if (!f.Visible)
                        continue;
                    if (f is frmSelectType)
                        f.DialogResult = DialogResult.OK;
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // The name box is the first combo with non-empty text and no "*". Callers
                        // pass a null dir only where no file dialog is expected, because
                        // Path.Combine rejects a null path.
                        ComboBox name = (ComboBox)Find(f, c => c.GetType() == typeof(ComboBox) && c.Text != "" && !c.Text.Contains("*"));
                        // Example: a proposed name "customer" with dir "C:\tmp\dclgenX" becomes
                        // "C:\tmp\dclgenX\customer.cpy".
                        name.Text = Path.Combine(dir, name.Text + ".cpy");
                        ((Button)Find(f, c => c is Button && c.Text.Contains("Save"))).PerformClick();
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The text is read from the private msgbox_text field, and tests compare
                        // the list's count or contents.
                        messages.Add(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                steps();
            }
            finally
            {
                // Stopped in finally so the timer cannot answer dialogs after the steps end.
                timer.Stop();
            }
        }

        // Options the SQL tests need, kept for the steps and put back after them.
        static void WithOptions(Action steps, params object[] nameValues)
        {
            // Both keys are saved before anything is written, so the finally block can put them
            // back.
            Hashtable options = Save(Registry.LocalMachine, OptionsKey);
            Hashtable assistant = Save(Registry.CurrentUser, AssistantKey);
            RegistryKey key = Registry.LocalMachine.CreateSubKey(OptionsKey);
            // Name/value pairs. The password is stored under "Use" only in the form
            // listdsnClass.Protect gives.
            object[] logon = { "Userid", "quabevex", "Use", listdsnClass.Protect("quabevex"), "Prompt on Exit", 0, "Auto catalog", 0, "Start Docked", 1, "Case", 0, "Type generation", 0 };
            // The caller's pairs are written after the base pairs, so a repeated name overrides
            // the base value. Each array must hold an even count with string names; an odd count
            // throws IndexOutOfRangeException.
            foreach (object[] pairs in new[] { logon, nameValues })
                for (int i = 0; i < pairs.Length; i += 2)
                    key.SetValue((string)pairs[i], pairs[i + 1]);
            key.Close();
            try
            {
                steps();
            }
            finally
            {
                Restore(Registry.LocalMachine, OptionsKey, options);
                Restore(Registry.CurrentUser, AssistantKey, assistant);
            }
        }

        // Opens the assistant in the host, connects to the sample data source and starts a
        // query on customer with its name column.
        static frmSqlAssistCtrl CustomerQuery(Host host, ArrayList messages)
        {
            host.Run(Command);
            // The assistant's control is hosted by the first window in the host's list.
            frmSqlAssistCtrl ctl = (frmSqlAssistCtrl)((HostWindow)((HostWindows)host.Windows).List[0]).Hosted;
            TreeNode dsn = Node(F<TreeView>(ctl, "tv").Nodes, "QuabeVexSample");
            // Checking the data source node connects and fills its table nodes.
            dsn.Checked = true;
            TreeNode customer = Node(dsn.Nodes, "customer");
            // Checking a table opens a modal query-type dialog, so the check runs inside Dialogs,
            // which answers it with OK.
            Dialogs(null, messages, () => customer.Checked = true);
            Node(customer.Nodes, "customer.name").Checked = true;
            return ctl;
        }

        [Fact]
        public void ExecDocksTheControlAndASecondExecShowsTheSameWindow()
        {
            // Sets Start Docked directly, with no save or restore around it.
            Registry.LocalMachine.CreateSubKey(OptionsKey).SetValue("Start Docked", 1);
            InHost((host, form) =>
            {
                Assert.True(host.Run(Command));
                ArrayList windows = ((HostWindows)host.Windows).List;
                HostWindow window = (HostWindow)Assert.Single(windows);
                frmSqlAssistCtrl ctl = Assert.IsType<frmSqlAssistCtrl>(window.Hosted);
                Assert.True(window.Docked);
                Assert.True(window.Visible);
                // The hosted control sits inside the main form, which is consistent with Docked
                // being true.
                Assert.Same(form, ctl.FindForm());
                Assert.Equal("QuabeVexSample", F<TreeView>(ctl, "tv").Nodes[0].Text);

                // After the window is hidden, a second Run must show the same window and control
                // and must not add a window.
                window.Visible = false;
                Assert.True(host.Run(Command));
                Assert.Single(windows);
                Assert.True(window.Visible);
                Assert.Same(ctl, window.Hosted);
            });
        }

        [Fact]
        public void OptionsOkWritesTheTabsToTheRegistryAndTheyComeBack()
        {
            WithOptions(() => InHost((host, form) =>
            {
                HostOptions dlg = new HostOptions(host);
                dlg.Show();
                // Page 0 of the host options dialog is the assistant's SqlOptions page.
                SqlOptions page = Assert.IsType<SqlOptions>(dlg.Page(0));
                F<CheckBox>(page, "cbPrompt").Checked = true;
                F<TextBox>(page, "tbMaxRows").Text = "20";
                // rbEXECADO is saved as Type generation 1, cbStructName index 1 as Group Name
                // "&TBL", and cbIndVars index 2 as indicator setting 2.
                F<RadioButton>(page, "rbEXECADO").Checked = true;
                F<ComboBox>(page, "cbStructName").SelectedIndex = 1;
                F<ComboBox>(page, "cbIndVars").SelectedIndex = 2;
                // The trailing space is removed before saving, as the "public" check below shows.
                F<TextBox>(page, "tbOwner").Text = "public ";
                F<TextBox>(page, "tbUserName").Text = "quabevex";
                // OK is set before Close, which makes the page save its values; the second dialog
                // below closes without OK.
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();

                RegistryKey hkcu = Registry.CurrentUser.OpenSubKey(AssistantKey);
                Assert.Equal(20, hkcu.GetValue("Maximum Rows per Request"));
                Assert.Equal(1, hkcu.GetValue("Type generation"));
                Assert.Equal("&TBL", hkcu.GetValue("Group Name"));
                Assert.Equal(2, hkcu.GetValue("Generate Indicator Vars"));
                Assert.Equal("public", hkcu.GetValue("Schema Name"));
                Assert.Equal(1, hkcu.GetValue("Reload config"));
                // Prompt on Exit goes to the LocalMachine options key, not the assistant key.
                Assert.Equal(1, Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Prompt on Exit"));

                dlg = new HostOptions(host);
                dlg.Show();
                page = (SqlOptions)dlg.Page(0);
                Assert.True(F<CheckBox>(page, "cbPrompt").Checked);
                Assert.Equal("20", F<TextBox>(page, "tbMaxRows").Text);
                Assert.True(F<RadioButton>(page, "rbEXECADO").Checked);
                Assert.Equal(1, F<ComboBox>(page, "cbStructName").SelectedIndex);
                Assert.Equal(2, F<ComboBox>(page, "cbIndVars").SelectedIndex);
                // Closed without OK, so "99" is dropped and the stored value stays 20.
                F<TextBox>(page, "tbMaxRows").Text = "99";
                dlg.Close();
                Assert.Equal(20, Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Maximum Rows per Request"));
            }));
        }

        [Fact]
        public void OptionsOkKeepsThePasswordProtectedAndAMaxRowsTextOfNoNumberKeepsTheLastValue()
        {
            WithOptions(() => InHost((host, form) =>
            {
                HostOptions dlg = new HostOptions(host);
                dlg.Show();
                SqlOptions page = (SqlOptions)dlg.Page(0);
                F<TextBox>(page, "tbMaxRows").Text = "20";
                F<TextBox>(page, "tbUserName").Text = "quabevex";
                F<TextBox>(page, "tbPassword").Text = "quabevex";
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
                // Both keys hold the password in protected form, not as plain text.
                Assert.NotEqual("quabevex", Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Use"));
                Assert.NotEqual("quabevex", Registry.CurrentUser.OpenSubKey(AssistantKey).GetValue("Use"));

                // the page, the control and the engine read it back
                dlg = new HostOptions(host);
                dlg.Show();
                page = (SqlOptions)dlg.Page(0);
                // The page unprotects the stored value and shows the plain password again.
                Assert.Equal("quabevex", F<TextBox>(page, "tbPassword").Text);
                // "twenty" parses as no number, so both keys keep 20, while Schema Name from the
                // same OK still changes to "sales".
                F<TextBox>(page, "tbMaxRows").Text = "twenty";
                F<TextBox>(page, "tbOwner").Text = "sales";
                dlg.DialogResult = DialogResult.OK;
                dlg.Close();
                RegistryKey hkcu = Registry.CurrentUser.OpenSubKey(AssistantKey);
                Assert.Equal(20, hkcu.GetValue("Maximum Rows per Request"));
                Assert.Equal("sales", hkcu.GetValue("Schema Name"));
                Assert.Equal(20, Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Maximum Rows per Request"));

                // Building a control copies the options into the assistant's settings that the
                // engine then reads.
                new frmSqlAssistCtrl().Dispose();
                IlistDSN engine = new listdsnClass();
                string dsn = "QuabeVexSample", msg = " ", name = " ", info = " ";
                // ConnectDB returns 0 on success and fills info with the connection string, which
                // holds the unprotected password.
                Assert.Equal(0, engine.ConnectDB(ref dsn, ref msg, ref name, ref info));
                Assert.Equal("DSN=QuabeVexSample;UID=quabevex;PWD=quabevex", info);
                engine.Disconnect();
            }));
        }

        [Fact]
        public void InterfaceStatementsReportAnArraySizeOfNoNumberAndStatementsRunWithoutTheOptionsKey()
        {
            WithOptions(() => InHost((host, form) =>
            {
                ArrayList messages = new ArrayList();
                frmSqlAssistCtrl ctl = CustomerQuery(host, messages);
                // The handler is invoked directly to switch to ESQL generation.
                Call(ctl, "rbESQL_Click", null, EventArgs.Empty);
                ComboBox statements = F<ComboBox>(ctl, "cbStatements");
                F<TextBox>(ctl, "tbArraySize").Text = "ten";
                // In the ESQL list, indexes 7 and 8 are the input and output interface statements.
                // With array size "ten", each shows one message box and adds nothing to tbAux.
                Dialogs(null, messages, () => statements.SelectedIndex = 7);
                Dialogs(null, messages, () => statements.SelectedIndex = 8);
                Assert.Equal(2, messages.Count);
                Assert.DoesNotContain("INTERFACE", F<TextBox>(ctl, "tbAux").Text);

                // With the whole options key gone, a plain statement must still fill tbAux.
                // Restore recreates the key afterwards.
                Registry.LocalMachine.DeleteSubKeyTree(OptionsKey);
                statements.SelectedIndex = 1;
                Assert.Contains("INCLUDE SQLCA", F<TextBox>(ctl, "tbAux").Text);
            }));
        }

        [Fact]
        public void DclgenWritesTheCopybookInTheTypesAskedAndTheIncludeFollows()
        {
            // A fresh folder per run with a unique name, so earlier copybooks cannot satisfy the
            // file checks.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dclgen" + Guid.NewGuid().ToString("N"))).FullName;
            WithOptions(() => InHost((host, form) =>
            {
                ArrayList messages = new ArrayList();
                frmSqlAssistCtrl ctl = CustomerQuery(host, messages);
                Call(ctl, "rbESQL_Click", null, EventArgs.Empty);
                // Index 2 writes the declarations copybook. Its save dialog gets dir plus the
                // proposed name, giving customer.cpy.
                Dialogs(dir, messages, () => F<ComboBox>(ctl, "cbStatements").SelectedIndex = 2);
                Assert.Empty(messages);
                Assert.Equal("EXEC SQL INCLUDE customer END-EXEC\r\n", F<TextBox>(ctl, "tbAux").Text);
                string cpy = File.ReadAllText(Path.Combine(dir, "customer.cpy"));
                // "Use 49" gives the varchar name 49-level LEN and TEXT items, "Use SQLTYPE" gives
                // the date a SQL TYPE clause, and with indicators on, city gets a -NULL item while
                // cust_id gets none.
                Assert.Contains("       01 DCL-CUSTOMER.\r\n", cpy);
                Assert.Contains("           03 CUSTOMER-CUST-ID PIC S9(9) COMP-5.\r\n           03 CUSTOMER-NAME.\r\n" +
                    "           49 CUSTOMER-NAME-LEN PIC S9(4) COMP-5.\r\n           49 CUSTOMER-NAME-TEXT PIC X(30).\r\n" +
                    "           03 CUSTOMER-CITY PIC X(20).\r\n           03 CUSTOMER-CITY-NULL PIC S9(4) COMP-5.\r\n", cpy);
                Assert.Contains("           03 CUSTOMER-SINCE SQL TYPE IS DATE.\r\n", cpy);
                Assert.DoesNotContain("CUST-ID-NULL", cpy);
            }), "Use 49", 1, "Use SQLTYPE", 1, "Generate Indicator Vars", 1);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void EachAuxStatementOfTheThreeGenerationTypesFillsTheAuxText()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aux" + Guid.NewGuid().ToString("N"))).FullName;
            // Each row holds the handler that picks a generation type, then the text expected for
            // statements 0, 1 and so on; its length minus one must equal the statement count.
            string[][] expected = {
                new[] { "rbESQL_Click", "CONNECT TO", "INCLUDE SQLCA", "EXEC SQL INCLUDE customer END-EXEC", "DISCONNECT CURRENT", "COMMIT", "ROLLBACK",
                    "$SET SQL(DBMAN=ODBC)", "01 INPUT-INTERFACE.", "05 CUSTOMER-NAME PIC X(30)." },
                new[] { "rbEADO_disc_Click", "DECLARE CUSTOMER DATATABLE", "$SET SQL(DBMAN=ADO)" },
                new[] { "rbEADO_con_Click", "BIND CONNECTION 'QuabeVexSample' TO :ado-connection-obj", "DECLARE CUSTOMER DATATABLE",
                    "GET CONNECTION INTO", "CLASS Connection", "REBIND CONNECTION", "UNBIND CONNECTION" } };
            WithOptions(() => InHost((host, form) =>
            {
                ArrayList messages = new ArrayList();
                frmSqlAssistCtrl ctl = CustomerQuery(host, messages);
                ComboBox statements = F<ComboBox>(ctl, "cbStatements");
                foreach (string[] type in expected)
                {
                    Call(ctl, type[0], null, EventArgs.Empty);
                    Assert.Equal(type.Length - 1, statements.Items.Count);
                    for (int i = 1; i < type.Length; i++)
                    {
                        // Resetting to -1 first makes every selection a change, even one equal to
                        // the index the previous type left. Dialogs runs the lambda before i moves
                        // on.
                        Dialogs(dir, messages, () => { statements.SelectedIndex = -1; statements.SelectedIndex = i - 1; });
                        Assert.Contains(type[i], F<TextBox>(ctl, "tbAux").Text);
                    }
                }
                Assert.Empty(messages);
                // The output interface statement saved its copybook through the file dialog into
                // dir.
                Assert.Contains("05 CUSTOMER-NAME PIC X(30).", File.ReadAllText(Path.Combine(dir, "OutputInterfaceVariables.cpy")));
            }));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void InsertPutsTheQueryIntoTheOpenDocumentAtColumn8()
        {
            WithOptions(() => InHost((host, form) =>
            {
                ArrayList messages = new ArrayList();
                frmSqlAssistCtrl ctl = CustomerQuery(host, messages);
                // The same click arguments are reused for both inserts.
                object insert = new ToolBarButtonClickEventArgs(F<ToolBarButton>(ctl, "btnInsert"));
                Dialogs(null, messages, () => Call(ctl, "toolBar1_ButtonClick", null, insert));
                // Without an open document, the insert shows exactly this one message.
                Assert.Equal(new object[] { "There is no active document to insert the code into. Open a source file first." }, messages.ToArray());

                string cbl = Path.GetTempFileName() + ".cbl";
                File.WriteAllText(cbl, "       PROCEDURE DIVISION.\n           STOP RUN.\n");
                // The editor keeps the text it opened, so the temporary file can be deleted
                // straight after.
                TextBox box = host.Editor.Open(cbl).Box;
                File.Delete(cbl);
                // Puts the caret at the start of the STOP RUN line with nothing selected.
                box.Select(box.Text.IndexOf("           STOP"), 0);
                Call(ctl, "toolBar1_ButtonClick", null, insert);
                // The insert must not leave the host's undo context open.
                Assert.False(host.UndoContext.IsOpen);
                // Inserted lines use CRLF and start at column 8 (seven spaces), while the
                // document's own lines use LF. The +10 keeps the first END-EXEC (8 characters) and
                // its CRLF (2).
                Assert.Equal("       PROCEDURE DIVISION.\n" +
                    "       EXEC SQL\r\n" +
                    "           DECLARE CSR1 CURSOR FOR\r\n" +
                    "           SELECT\r\n" +
                    "                  A.name\r\n" +
                    "             FROM customer A\r\n" +
                    "       END-EXEC\r\n", box.Text.Substring(0, box.Text.IndexOf("END-EXEC") + 10));
                Assert.EndsWith("       \n           STOP RUN.\n", box.Text);
            }));
        }
    }
}
