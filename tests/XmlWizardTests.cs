/*
 * Runs the COBOL/XML wizard in-process through its dialog pages and checks the files it writes,
 * the boxes it raises and how the host's menu shows its command. RunWizard starts CBL2XMLWz.Main,
 * which blocks, and a WinForms timer on the same thread drives everything inside it. On the first
 * tick that finds the dialog visible, the timer posts the test's step script once. It also clicks
 * through any other visible form with a matching button and records that form's caption. The
 * current folder and PATH are changed for the run and restored afterwards, so tests in this
 * collection must not overlap.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using QuabeVex.XML.Wizard;
using VSHost;
using Xunit;

namespace QuabeVex.Tests
{
    /// <summary>
    /// This named collection, together with the assembly-wide setting that turns off parallel runs,
    /// keeps window tests from running at the same time.
    /// </summary>
    [Collection("Windows")]
    public class XmlWizardTests
    {
        const string Command = "MFXmlWizard.Connect.MFXmlWizard";
        /// <summary>
        /// The ORDERS group repeats 5 times, which is why the conversion test looks for a
        /// W-ORDERS-COUNT field and a COUNT IN clause in the output.
        /// </summary>
        const string Copybook =
            "       01 CUSTOMER-REC.\n" +
            "          05 CUST-ID      PIC 9(6).\n" +
            "          05 CUST-NAME    PIC X(30).\n" +
            "          05 ORDERS OCCURS 5 TIMES.\n" +
            "             10 ORDER-NO  PIC 9(8).\n";

        /// <summary>
        /// Single throws if the dialog has none or more than one direct child of type T, so each
        /// page class must appear exactly once.
        /// </summary>
        static T Page<T>(FendeTroDlg dlg) where T : Control
        {
            return dlg.Controls.OfType<T>().Single();
        }

        /// <summary>
        /// The control is looked up by its Name. A missing name gives null and fails at the cast or
        /// the call.
        /// </summary>
        static void Click(Control parent, string name)
        {
            ((IButtonControl)parent.Controls[name]).PerformClick();
        }

        /// <summary>
        /// Sets Text directly, with no keystrokes; the box is found by control name like the
        /// buttons.
        /// </summary>
        static void Type(Control page, string box, string text)
        {
            page.Controls[box].Text = text;
        }

        /// <summary>Runs the wizard as the host's command does; steps walks the dialog once it is
        /// shown, and every message box is answered with answer (its caption is recorded).</summary>
        static string RunWizard(string dir, Action<FendeTroDlg> steps, string answer)
        {
            // Each answered box adds "caption;", so tests can compare the whole sequence, for
            // example "Error;Warning;".
            string captions = "";
            // Stays true once set, so the steps are posted only once even though the dialog
            // remains visible across many ticks.
            bool walked = false;
            // A Forms timer ticks through the UI thread's message loop, which keeps running under
            // the modal dialog and its message boxes. That lets the handler touch forms directly.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // ToArray takes a snapshot because clicking a button can close a form and change
                // OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Strips mnemonic ampersands, so "&No" matches "No". An "OK" button matches
                    // whatever the answer is.
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == answer || x.Text == "OK");
                    // Answers at most one box per tick and returns. A box raised by that click is
                    // handled on a later tick, 100 ms apart.
                    if (!(f is FendeTroDlg) && b != null && f.Visible)
                    {
                        captions += f.Text + ";";
                        b.PerformClick();
                        return;
                    }
                    if (f is FendeTroDlg && f.Visible && !walked)
                    {
                        // Posted, so the timer is free to answer the boxes the steps raise.
                        walked = true;
                        f.BeginInvoke(steps, f);
                    }
                }
            };
            // Saved before the try so that the finally can put back these process-wide settings
            // even if the wizard throws.
            string cwd = Environment.CurrentDirectory;
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                // The wizard runs cbl2xml.exe by name, found on PATH as the README's start command
                // puts it there; the tool writes its log in the current folder.
                Environment.CurrentDirectory = dir;
                // The toolchain folder is found four levels above the test binaries and placed
                // ahead of the existing PATH entries, so it is searched first.
                Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory, "../../../../toolchain/bin")) + Path.PathSeparator + path);
                timer.Start();
                // Returns only when the wizard closes. All steps and answers run inside this call.
                CBL2XMLWz.Main();
            }
            finally
            {
                timer.Stop();
                Environment.CurrentDirectory = cwd;
                Environment.SetEnvironmentVariable("PATH", path);
            }
            return captions;
        }

        static string NewDir()
        {
            // The "N" format gives 32 hex digits with no hyphens. The result is a fresh folder per
            // test, so outputs and the tool's log never collide.
            string dir = Path.Combine(Path.GetTempPath(), "xmlwizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void HostShowsTheCommandAndUnloadReloadFollowIt()
        {
            Host host = new Host();
            host.LoadAddIns(typeof(Connect).Assembly.Location);
            // Expects the wizard's add-in to be the first and only one loaded from its assembly.
            HostAddIn addIn = (HostAddIn)host.AddInList[0];
            Func<string> menu = () =>
            {
                // A new MainForm is built on each call, so the menu reflects the command's state
                // at that moment. Items[1] is Tools and its first item is the popup.
                ToolStripMenuItem tools = (ToolStripMenuItem)new MainForm(host, null).Menu.Items[1];
                ToolStripMenuItem popup = (ToolStripMenuItem)tools.DropDownItems[0];
                return tools.Text + ">" + popup.Text + ">" + string.Join(",", popup.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text + (i.Enabled ? "" : "(off)")));
            };
            Assert.Equal("MFXmlWizard.Connect", addIn.ProgID);
            Assert.Equal("Tools>QuabeVex COBOL>XML Wizard", menu());
            addIn.Connected = false;
            // When disconnected, the popup keeps a disabled "(empty)" placeholder and the host
            // holds no commands.
            Assert.Equal("Tools>QuabeVex COBOL>(empty)(off)", menu());
            Assert.Equal(0, host.Commands.Count);
            addIn.Connected = true;
            Assert.Equal("Tools>QuabeVex COBOL>XML Wizard", menu());
            // Closing a main window that was shown disconnects the add-in, as the last assertion
            // checks.
            MainForm window = new MainForm(host, null);
            window.Show();
            window.Close();
            Assert.False(addIn.Connected);
        }

        // A host that keeps the command and its menu over a normal shutdown, as the development
        // environment does, starts the add-in again: its popup and the items under it.
        internal static string MenuAfterRestart(string addInPath)
        {
            Host host = new Host();
            host.LoadAddIns(addInPath);
            HostAddIn addIn = (HostAddIn)host.AddInList[0];
            // Disconnecting in HostShutdown mode and then connecting in Startup mode is the path
            // on which a kept command must not be added a second time.
            addIn.Disconnect(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown);
            addIn.Connect(Extensibility.ext_ConnectMode.ext_cm_Startup);
            ToolStripMenuItem tools = (ToolStripMenuItem)new MainForm(host, null).Menu.Items[1];
            ToolStripMenuItem popup = (ToolStripMenuItem)tools.DropDownItems[0];
            return popup.Text + ">" + string.Join(",", popup.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void StartupAfterANormalShutdownShowsTheCommandOnce()
        {
            Assert.Equal("QuabeVex COBOL>XML Wizard", MenuAfterRestart(typeof(Connect).Assembly.Location));
        }

        // Back stores the boxes unchecked; Next after coming back checks them again: a missing
        // directives file, and an output copybook that exists (the overwrite question, answered No).
        [Fact]
        public void NextAfterBackChecksTheDirectivesAndOutputFilesAgain()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "cust.cpy"), Copybook);
            // A file already at the output name triggers the overwrite question that comes later.
            File.WriteAllText(Path.Combine(dir, "out.cpy"), "old");
            FendeTroPage afterDirectives = null, afterOutput = null;
            string captions = RunWizard(dir, dlg =>
            {
                // The first two Nexts pass the opening page and the selection page, keeping the
                // default conversion.
                Click(dlg, "btnNext");
                Click(dlg, "btnNext");
                Type(Page<WizSourcePage>(dlg), "txtEditFilename", Path.Combine(dir, "cust.cpy"));
                Click(dlg, "btnNext");
                // This directives file does not exist. Going Back right away runs no check.
                Type(Page<WizAdvancedPage>(dlg), "txtDirectivesFilename", Path.Combine(dir, "none.dir"));
                Click(dlg, "btnBack");
                Click(dlg, "btnNext");
                // Returning through Source to Advanced and leaving it runs the check now: an Error
                // box appears and the page stays.
                Click(dlg, "btnNext");
                afterDirectives = dlg.CurrentPage;
                // Any existing file passes the directives check, so out.cpy is reused just to get
                // past this page.
                Type(Page<WizAdvancedPage>(dlg), "txtDirectivesFilename", Path.Combine(dir, "out.cpy"));
                Click(dlg, "btnNext");
                Type(Page<WizOutputPage>(dlg), "txtCopyFilename", Path.Combine(dir, "out.cpy"));
                Type(Page<WizOutputPage>(dlg), "txtSchemaFilename", Path.Combine(dir, "out.xsd"));
                Click(dlg, "btnBack");
                Click(dlg, "btnNext");
                // Leaving Output raises the overwrite Warning, and answering No keeps the dialog
                // on that page.
                Click(dlg, "btnNext");
                afterOutput = dlg.CurrentPage;
                // Cancel closes the dialog, so Main returns and RunWizard can finish.
                Click(dlg, "btnCancel");
            }, "No");
            Assert.IsType<WizAdvancedPage>(afterDirectives);
            Assert.IsType<WizOutputPage>(afterOutput);
            // Exactly two boxes appear, so the Nexts before each Back raised nothing.
            Assert.Equal("Error;Warning;", captions);
            // The No answer left the existing copybook unchanged.
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "out.cpy")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CopybookConvertsToSchemaCopybookAndMap()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "cust.cpy"), Copybook);
            string captions = RunWizard(dir, dlg =>
            {
                Click(dlg, "btnNext");
                Click(dlg, "btnNext");
                Type(Page<WizSourcePage>(dlg), "txtEditFilename", Path.Combine(dir, "cust.cpy"));
                Click(dlg, "btnNext");
                // The prefix goes on generated COBOL names, for example CUST-NAME becomes
                // W-CUST-NAME and the ORDERS counter becomes W-ORDERS-COUNT.
                Type(Page<WizAdvancedPage>(dlg), "txtPrefix", "W-");
                Type(Page<WizAdvancedPage>(dlg), "txtMappingFilename", Path.Combine(dir, "cust-map.xml"));
                Click(dlg, "btnNext");
                Type(Page<WizOutputPage>(dlg), "txtCopyFilename", Path.Combine(dir, "out.cpy"));
                Type(Page<WizOutputPage>(dlg), "txtSchemaFilename", Path.Combine(dir, "out.xsd"));
                Click(dlg, "btnNext");
                Assert.Same(Page<WizFinalPage>(dlg), dlg.CurrentPage);
                Click(dlg, "btnFinish");
            }, "OK");
            // A successful run raises only the wizard's own completion box.
            Assert.Equal("COBOL/XML Wizard;", captions);
            // XML names are lowercase COBOL names, for example ORDER-NO becomes order-no.
            Assert.Contains("<xs:element name=\"order-no\">", File.ReadAllText(Path.Combine(dir, "out.xsd")));
            string cpy = File.ReadAllText(Path.Combine(dir, "out.cpy"));
            Assert.Contains("05 W-ORDERS-COUNT PIC 9(4) COMP-5.", cpy);
            Assert.Contains("OCCURS 5 COUNT IN W-ORDERS-COUNT", cpy);
            Assert.Contains("cobol=\"W-CUST-NAME\" xml=\"cust-name\"", File.ReadAllText(Path.Combine(dir, "cust-map.xml")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SchemaConvertsToCopybookWithoutCountIn()
        {
            string dir = NewDir();
            // One record, rec, holds a string element code that repeats up to 3 times with at most
            // 4 characters.
            File.WriteAllText(Path.Combine(dir, "rec.xsd"),
                "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"rec\"><xs:complexType><xs:sequence>" +
                "<xs:element name=\"code\" maxOccurs=\"3\"><xs:simpleType><xs:restriction base=\"xs:string\"><xs:maxLength value=\"4\"/></xs:restriction></xs:simpleType></xs:element>" +
                "</xs:sequence></xs:complexType></xs:element></xs:schema>");
            RunWizard(dir, dlg =>
            {
                Click(dlg, "btnNext");
                ((RadioButton)Page<WizSelectPage>(dlg).Controls["radioXML2CBL"]).PerformClick();
                Click(dlg, "btnNext");
                Type(Page<WizSourcePage>(dlg), "txtEditFilename", Path.Combine(dir, "rec.xsd"));
                Click(dlg, "btnNext");
                ((CheckBox)Page<WizAdvancedPage>(dlg).Controls["checkCountIn"]).Checked = false;
                Click(dlg, "btnNext");
                Type(Page<WizOutputPage>(dlg), "txtCopyFilename", Path.Combine(dir, "rec.cpy"));
                Click(dlg, "btnNext");
                Click(dlg, "btnFinish");
            }, "OK");
            // maxOccurs 3 becomes OCCURS 3 and maxLength 4 becomes PIC X(4). Names are uppercased
            // and keep their XML names in IDENTIFIED BY.
            Assert.Equal("       01 REC\n           IDENTIFIED BY \"rec\".\n          05 CODE\n              OCCURS 3 PIC X(4)\n" +
                "              IDENTIFIED BY \"code\".\n", File.ReadAllText(Path.Combine(dir, "rec.cpy")));
            Directory.Delete(dir, true);
        }

        // A wrong source extension keeps the Source page; Back from the Final page of a validation
        // returns to it; a broken document fails and the error box offers the log.
        [Fact]
        public void ValidationRefusesWrongSourceAndReportsABrokenDocument()
        {
            string dir = NewDir();
            // The element b is never closed before </a>, so the document is malformed.
            File.WriteAllText(Path.Combine(dir, "bad.xml"), "<a><b></a>");
            FendeTroPage afterWrongName = null, afterBack = null;
            string captions = RunWizard(dir, dlg =>
            {
                Click(dlg, "btnNext");
                ((RadioButton)Page<WizSelectPage>(dlg).Controls["radioVALXML"]).PerformClick();
                Click(dlg, "btnNext");
                Type(Page<WizSourcePage>(dlg), "txtEditFilename", Path.Combine(dir, "bad.xsd"));
                Click(dlg, "btnNext");
                afterWrongName = dlg.CurrentPage;
                Type(Page<WizSourcePage>(dlg), "txtEditFilename", Path.Combine(dir, "bad.xml"));
                Click(dlg, "btnNext");
                // For a validation, Next from Source goes straight to the Final page, skipping
                // Advanced and Output.
                Assert.Same(Page<WizFinalPage>(dlg), dlg.CurrentPage);
                Click(dlg, "btnBack");
                afterBack = dlg.CurrentPage;
                Click(dlg, "btnNext");
                // Finish runs the validation. The error box is answered No, so the log is not
                // opened.
                Click(dlg, "btnFinish");
            }, "No");
            Assert.IsType<WizSourcePage>(afterWrongName);
            Assert.IsType<WizSourcePage>(afterBack);
            // The first box is the refusal of the wrong file name, and the second is the
            // validation failure.
            Assert.Equal("Invalid file name;COBOL/XML Wizard - Error;", captions);
            // The tool writes its log to dir, because RunWizard made dir the current folder.
            Assert.Contains("does not match the end tag", File.ReadAllText(Path.Combine(dir, "cbl2xml.log")));
            Directory.Delete(dir, true);
        }
    }
}
