/*
 * Tests run the assistant control directly against the sample data source. SetLogon writes logon
 * and option values to the add-in's LocalMachine options key and leaves them there. WithControl
 * hosts a new frmSqlAssistCtrl in a form on its own STA thread and rethrows any exception from the
 * steps on the test thread. Answer arms a 50 ms timer that answers the next visible dialog of a
 * given type. F, Call and Node reach private fields, methods and tree nodes by reflection, and
 * SqlAssistAddinTests shares them through a static using.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using cbllistdsn;
using Microsoft.Win32;
using SqlAssistCtrl;
using Xunit;

namespace QuabeVex.Tests
{
    // Runs against the sample database of db/setup.sh (data source QuabeVexSample).
    [Collection("Windows")]
    public class SqlAssistTests
    {
        const string Dsn = "QuabeVexSample";

        internal static void SetLogon(string password)
        {
            RegistryKey rk = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options");
            rk.SetValue("Userid", "quabevex");
            // The password is stored under "Use" only in protected form. With Type Host Variable
            // Prefix 1, the FETCH host variables come out as :CUSTOMER-NAME.
            rk.SetValue("Use", listdsnClass.Protect(password));
            rk.SetValue("Prompt on Exit", 0);
            rk.SetValue("Auto catalog", 0);
            rk.SetValue("Type generation", 0);
            rk.SetValue("Type Host Variable Prefix", 1);
            rk.SetValue("Generate Indicator Vars", 0);
            rk.Close();
        }

        internal static T F<T>(object o, string name)
        {
            // Looks up only non-public instance fields. A wrong name gives GetField null, so
            // GetValue throws NullReferenceException; a wrong T throws InvalidCastException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            // Finds the method by name alone, so an overloaded name throws
            // AmbiguousMatchException. The result comes back boxed, for example the int that
            // ProcessRunQuery returns.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        internal static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Matches the exact text at this level only and returns the first match; a missing
            // node throws and fails the test.
            foreach (TreeNode n in nodes)
                if (n.Text == text)
                    return n;
            throw new Exception("no tree node " + text);
        }

        // Answers the next modal dialog of type T with result, after look(dialog).
        static void Answer<T>(DialogResult result, Action<T> look) where T : Form
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 50;
            // One-shot: the timer stops at the first match, and look sees the dialog while it is
            // still open, before DialogResult closes it. Callers arm it before the step that opens
            // the modal dialog, because that step blocks until the dialog closes.
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible)
                    {
                        t.Stop();
                        if (look != null)
                            look((T)f);
                        f.DialogResult = result;
                        return;
                    }
            };
            t.Start();
        }

        // Runs the window steps on a thread of their own with the control in a form.
        internal static void WithControl(Action<frmSqlAssistCtrl> steps)
        {
            Exception err = null;
            // An exception on this thread would not fail the test, so it is caught into err and
            // rethrown below with its full text.
            Thread th = new Thread(() =>
            {
                Form host = new Form();
                try
                {
                    host.Size = new System.Drawing.Size(900, 500);
                    frmSqlAssistCtrl ctl = new frmSqlAssistCtrl();
                    ctl.Dock = DockStyle.Fill;
                    host.Controls.Add(ctl);
                    host.Show();
                    // Pending messages are processed so the control is shown and laid out before
                    // the steps touch it.
                    Application.DoEvents();
                    steps(ctl);
                }
                catch (Exception ex)
                {
                    err = ex;
                }
                host.Close();
            });
            // WinForms controls and dialogs need a single-threaded apartment.
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
            th.Join();
            if (err != null)
                throw new Exception(err.ToString());
        }

        static TreeNode Connect(frmSqlAssistCtrl ctl)
        {
            TreeNode dsn = Node(F<TreeView>(ctl, "tv").Nodes, Dsn);
            // Checking the node connects and adds the data source's table nodes.
            dsn.Checked = true;
            return dsn;
        }

        static TreeNode AddFirstTable(frmSqlAssistCtrl ctl, TreeNode dsn, string table)
        {
            TreeNode t = Node(dsn.Nodes, table);
            // Armed before the check, because checking the first table opens the modal
            // frmSelectType.
            Answer<frmSelectType>(DialogResult.OK, null);
            t.Checked = true;
            return t;
        }

        [Fact]
        public void SelectWithCriterionAndSortBuildsTheQueryAndRunsToTheRows()
        {
            SetLogon("quabevex");
            WithControl(ctl =>
            {
                TreeNode dsn = Connect(ctl);
                Assert.Equal(new[] { "customer", "orders", "product" }, new[] { dsn.Nodes[0].Text, dsn.Nodes[1].Text, dsn.Nodes[2].Text });

                TreeNode customer = AddFirstTable(ctl, dsn, "customer");
                Node(customer.Nodes, "customer.name").Checked = true;
                Node(customer.Nodes, "customer.city").Checked = true;

                ComboBox col = F<ComboBox>(ctl, "cbColumn1");
                col.SelectedIndex = col.Items.IndexOf("customer.city");
                // Column city, cbCond index 0, cbType index 1 and the value 'Leeds' add the
                // criterion WHERE A.city = 'Leeds' expected below.
                F<ComboBox>(ctl, "cbCond").SelectedIndex = 0;
                F<ComboBox>(ctl, "cbType").SelectedIndex = 1;
                F<TextBox>(ctl, "tbTargetValue").Text = "'Leeds'";
                Call(ctl, "pbAdd_Click", null, EventArgs.Empty);

                F<ListBox>(ctl, "lbSelect").SelectedItem = "customer.name";
                // Descending sort on name gives the ORDER BY A.name DESC line and the row order
                // Carver Ltd, then Abbott Tools.
                F<RadioButton>(ctl, "rbDesc").Checked = true;
                Call(ctl, "pbAddSort_Click", null, EventArgs.Empty);

                Assert.Equal(
                    "EXEC SQL\r\n" +
                    "    DECLARE CSR1 CURSOR FOR\r\n" +
                    "    SELECT\r\n" +
                    "           A.name\r\n" +
                    "          ,A.city\r\n" +
                    "      FROM customer A\r\n" +
                    "     WHERE A.city = 'Leeds'\r\n" +
                    "     ORDER BY A.name DESC\r\n" +
                    "END-EXEC\r\n" +
                    "EXEC SQL OPEN CSR1 END-EXEC\r\n" +
                    "EXEC SQL\r\n" +
                    "    FETCH CSR1 INTO\r\n" +
                    "           :CUSTOMER-NAME\r\n" +
                    "          ,:CUSTOMER-CITY\r\n" +
                    "END-EXEC\r\n" +
                    "EXEC SQL CLOSE CSR1 END-EXEC\r\n", F<TextBox>(ctl, "tbQuery").Text);

                // The runner returns 0 when the query runs, and lvResults then holds one item per
                // row.
                Assert.Equal(0, Call(ctl, "ProcessRunQuery", " "));
                ListView rows = F<ListView>(ctl, "lvResults");
                Assert.Equal(2, rows.Items.Count);
                Assert.Equal("Carver Ltd", rows.Items[0].Text);
                Assert.Equal("Abbott Tools", rows.Items[1].Text);
                Assert.Equal("Leeds", rows.Items[1].SubItems[1].Text.TrimEnd());

                // Unchecking disconnects, and the data source node loses its table nodes.
                dsn.Checked = false;
                Assert.Empty(Node(F<TreeView>(ctl, "tv").Nodes, Dsn).Nodes);
            });
        }

        [Fact]
        public void SecondTableProposesItsJoinFromTheForeignKey()
        {
            SetLogon("quabevex");
            WithControl(ctl =>
            {
                TreeNode dsn = Connect(ctl);
                AddFirstTable(ctl, dsn, "customer");
                string proposed = null;
                // Adding a second table opens the join pop-up; the first proposal is captured and
                // accepted with Yes. The second table gets alias B.
                Answer<frmJoinPopUp>(DialogResult.Yes, f => proposed = (string)F<ListBox>(f, "lbJoinInfo").Items[0]);
                TreeNode orders = Node(dsn.Nodes, "orders");
                orders.Checked = true;
                Assert.Equal("B.cust_id = A.cust_id", proposed);
                Node(orders.Nodes, "orders.qty").Checked = true;
                Assert.Contains("      FROM customer A\r\n          ,orders B\r\n     WHERE B.cust_id = A.cust_id\r\n", F<TextBox>(ctl, "tbQuery").Text);

                Assert.Equal(0, Call(ctl, "ProcessRunQuery", " "));
                Assert.Equal(6, F<ListView>(ctl, "lvResults").Items.Count);
                dsn.Checked = false;
            });
        }

        [Fact]
        public void PropertiesListTheSourceInTwoColumnsAndTheLiteralFollowsAPaste()
        {
            SetLogon("quabevex");
            WithControl(ctl =>
            {
                TreeNode dsn = Connect(ctl);
                int columns = 0;
                // The properties dialog is modal, so its column count is read in look before OK
                // closes it.
                Answer<frmDSNProp>(DialogResult.OK, f => columns = F<ListView>(f, "lvProp").Columns.Count);
                Call(ctl, "ctxProp_Click", null, EventArgs.Empty);
                Assert.Equal(2, columns);
                dsn.Checked = false;

                // a paste through the box's context menu changes the text without a key; a
                // character column's literal is quoted
                frmEditLiteral edit = new frmEditLiteral();
                edit.Precision = "20";
                edit.LitPrefix = "'";
                edit.LitSuffix = "'";
                edit.Show();
                // Setting SelectedText inserts text as a paste would; Literal wraps it in the
                // prefix and suffix.
                F<TextBox>(edit, "tbLiteral").SelectedText = "Leeds";
                Assert.Equal("'Leeds'", edit.Literal);
                edit.Close();
            });
        }

        [Fact]
        public void WrongPasswordGivesTheDriversMessageAndAnUnknownTableNoQuery()
        {
            SetLogon("wrong");
            new frmSqlAssistCtrl().Dispose();    // copies the options to the assistant's settings
            IlistDSN engine = new listdsnClass();
            string dsn = Dsn, msg = " ", name = " ", info = " ";
            // ConnectDB returns 1 on a failed logon, and msg carries the driver's message.
            Assert.Equal(1, engine.ConnectDB(ref dsn, ref msg, ref name, ref info));
            Assert.Contains("password authentication failed", msg);

            SetLogon("quabevex");
            new frmSqlAssistCtrl().Dispose();
            // The same engine and ref strings are reused; after SetLogon and a new control, the
            // connection succeeds.
            Assert.Equal(0, engine.ConnectDB(ref dsn, ref msg, ref name, ref info));
            Assert.Equal("DSN=QuabeVexSample;UID=quabevex;PWD=quabevex", info);
            string table = "no_such_table";
            int numCols = 0, type = 1;
            // NewQuery returns 2 for a table name that does not exist.
            Assert.Equal(2, engine.NewQuery(ref table, ref msg, ref numCols, ref type));
            engine.Disconnect();
        }
    }
}
