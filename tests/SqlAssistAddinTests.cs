using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenESQLAssistant;
using SqlAssistCtrl;
using VSHost;
using Xunit;

namespace QuabeVex.Tests
{
    // The SQL assistant add-in (010) in the host stand-in: its tool window and its Options page.
    [Collection("Windows")]
    public class SqlAssistAddinTests
    {
        const string Command = "OpenESQLAssistant.Connect.OpenESQLAssistant";
        const string OptionsKey = "Software\\Microsoft\\VisualStudio\\7.1\\Addins\\OpenESQLAssistant.Connect\\Options";
        const string AssistantKey = "Software\\QuabeVex\\NetExpress\\4.0\\IDE\\SQLAssistant";

        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        // Runs steps with the add-in loaded in the host and its main window shown.
        static void InHost(Action<Host, MainForm> steps)
        {
            Host host = new Host();
            host.LoadAddIns(typeof(Connect).Assembly.Location);
            MainForm form = new MainForm(host, null);
            form.Show();
            try
            {
                steps(host, form);
            }
            finally
            {
                form.Close();
            }
        }

        // The registry values of a key, put back after the test (other tests read them).
        static Hashtable Save(RegistryKey root, string path)
        {
            Hashtable values = new Hashtable();
            RegistryKey key = root.CreateSubKey(path);
            foreach (string name in key.GetValueNames())
                values[name] = key.GetValue(name);
            key.Close();
            return values;
        }

        static void Restore(RegistryKey root, string path, Hashtable values)
        {
            RegistryKey key = root.CreateSubKey(path);
            foreach (DictionaryEntry e in values)
                key.SetValue((string)e.Key, e.Value);
            key.Close();
        }

        [Fact]
        public void ExecDocksTheControlAndASecondExecShowsTheSameWindow()
        {
            Registry.LocalMachine.CreateSubKey(OptionsKey).SetValue("Start Docked", 1);
            InHost((host, form) =>
            {
                Assert.True(host.Run(Command));
                ArrayList windows = ((HostWindows)host.Windows).List;
                HostWindow window = (HostWindow)Assert.Single(windows);
                frmSqlAssistCtrl ctl = Assert.IsType<frmSqlAssistCtrl>(window.Hosted);
                Assert.True(window.Docked);
                Assert.True(window.Visible);
                Assert.Same(form, ctl.FindForm());
                Assert.Equal("QuabeVexSample", F<TreeView>(ctl, "tv").Nodes[0].Text);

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
            Hashtable options = Save(Registry.LocalMachine, OptionsKey);
            Hashtable assistant = Save(Registry.CurrentUser, AssistantKey);
            try
            {
                InHost((host, form) =>
                {
                    HostOptions dlg = new HostOptions(host);
                    dlg.Show();
                    SqlOptions page = Assert.IsType<SqlOptions>(dlg.Page(0));
                    F<CheckBox>(page, "cbPrompt").Checked = true;
                    F<TextBox>(page, "tbMaxRows").Text = "20";
                    F<RadioButton>(page, "rbEXECADO").Checked = true;
                    F<ComboBox>(page, "cbStructName").SelectedIndex = 1;
                    F<ComboBox>(page, "cbIndVars").SelectedIndex = 2;
                    F<TextBox>(page, "tbOwner").Text = "public ";
                    F<TextBox>(page, "tbUserName").Text = "quabevex";
                    dlg.DialogResult = DialogResult.OK;
                    dlg.Close();

                    RegistryKey hkcu = Registry.CurrentUser.OpenSubKey(AssistantKey);
                    Assert.Equal(20, hkcu.GetValue("Maximum Rows per Request"));
                    Assert.Equal(1, hkcu.GetValue("Type generation"));
                    Assert.Equal("&TBL", hkcu.GetValue("Group Name"));
                    Assert.Equal(2, hkcu.GetValue("Generate Indicator Vars"));
                    Assert.Equal("public", hkcu.GetValue("Schema Name"));
                    Assert.Equal(1, hkcu.GetValue("Reload config"));
                    Assert.Equal(1, Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Prompt on Exit"));

                    dlg = new HostOptions(host);
                    dlg.Show();
                    page = (SqlOptions)dlg.Page(0);
                    Assert.True(F<CheckBox>(page, "cbPrompt").Checked);
                    Assert.Equal("20", F<TextBox>(page, "tbMaxRows").Text);
                    Assert.True(F<RadioButton>(page, "rbEXECADO").Checked);
                    Assert.Equal(1, F<ComboBox>(page, "cbStructName").SelectedIndex);
                    Assert.Equal(2, F<ComboBox>(page, "cbIndVars").SelectedIndex);
                    F<TextBox>(page, "tbMaxRows").Text = "99";
                    dlg.Close();
                    Assert.Equal(20, Registry.LocalMachine.OpenSubKey(OptionsKey).GetValue("Maximum Rows per Request"));
                });
            }
            finally
            {
                Restore(Registry.LocalMachine, OptionsKey, options);
                Restore(Registry.CurrentUser, AssistantKey, assistant);
            }
        }
    }
}
