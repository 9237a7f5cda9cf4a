/*
 * Builds the Interop Wizard's configuration as its pages would and checks what the wizard does
 * with it. The inputs are the Billing solution opened in a VSHost.Host, sources compiled to .idy
 * dictionaries, and the parsed taxcalc.dll. The tests cover generation, saving and loading
 * settings, and the DLL, entry point and discriminator pages. Discover must run first in each test
 * that uses the host, because it sets the host field the later page and build steps read. Each
 * test has its own work directory, created by the constructor and deleted by Dispose, for the
 * dictionaries, the generated proxies and any settings file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Discovery;
using QuabeVex.Interop.Utility;
using QuabeVex.Interop.Wizard;
using VSHost;
using Xunit;

namespace QuabeVex.Tests
{
	// The Interop Wizard's data and actions (CWizConfig) and its discriminator page, over the sample
	// solution examples/InteropWizard compiled by the compiler stand-in.
	public class InteropWizardTests : IDisposable
	{
		/// <summary>
		/// The sample is found from the test assembly's own location, four directories up.
		/// </summary>
		static readonly string Sample = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(
			new Uri(typeof(InteropWizardTests).Assembly.CodeBase).LocalPath), "../../../../examples/InteropWizard"));
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own GUID-named
		/// directory.
		/// </summary>
		readonly string work = Path.Combine(Path.GetTempPath(), "iwtest" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Set by Discover and null until it has run.
		/// </summary>
		VSHost.Host host;

		public InteropWizardTests()
		{
			Directory.CreateDirectory(work);
		}

		public void Dispose()
		{
			Directory.Delete(work, true);
		}

		// The project as the Project Select page takes it from the host, and the model the DLL
		// Select page builds from the compiled sources and the DLL.
		CWizConfig Discover(params string[] sources)
		{
			host = new VSHost.Host();
			host.Solution.Open(Path.Combine(Sample, "Billing.sln"));
			CWizConfig config = new CWizConfig();
			// DTE collections are 1-based, so Item(1) is the solution's first project.
			config.VSproject = host.Solution.Item(1);
			MFAssembly assembly = new MFAssembly("TempName", "./bin/Debug");
			foreach (string source in sources)
			{
				string output = "";
				// COBIDY sends the dictionary into work; the last argument is the copybook
				// directory.
				int exit = CWizConfig.CallCompiler(Path.Combine(Sample, "Billing", source) + " COBIDY\"" + work + "\" ANIM NOINT NOOBJ;",
					ref output, Path.Combine(Sample, "Billing", "copy"));
				Assert.True(exit == 0, output);
				Status status = new Status();
				assembly.AddProgram(new CobolProgramParser().Parse(Path.Combine(work, Path.ChangeExtension(source, ".idy")), ref status));
				Assert.True(status.OK);
			}
			MFDll dll = new MFDll("taxcalc.dll");
			dll.Parse(Path.Combine(Sample, "Tax", "taxcalc.dll"));
			config.Application.DLL = dll;
			config.Application.Assembly = assembly;
			// The DLL and the assembly are stored in the configuration first; matching then marks
			// calls in that same assembly object.
			assembly.MatchCalls(dll);
			string output2 = Path.Combine(work, "out");
			// All five proxy paths lie under work/out, so Dispose removes them.
			config.project.strMIBPath = Path.Combine(output2, "MIBProxy/MIBProxy.cbl");
			config.project.strMOBPath = Path.Combine(output2, "MOBProxy/MOBProxy.cbl");
			config.project.strMGDTriggerPath = Path.Combine(output2, "Trigger/Trigger.cbl");
			config.project.strUIBPath = Path.Combine(output2, "UnmanagedProxy/UIBProxy.cbl");
			config.project.strUOBPath = Path.Combine(output2, "UnmanagedProxy/UOBProxy.cbl");
			return config;
		}

		static void Generate(CWizConfig config)
		{
			FendeTroDlg.ProgressBarCtl progress = new FendeTroDlg.ProgressBarCtl();
			progress.ProgBar.Maximum = 32;
			progress.ProgBar.Step = 1;
			CWizConfig.Generate(ref config, ref progress);
			// Generating is expected to advance the bar ten single steps from 0.
			Assert.Equal(10, progress.ProgBar.Value);
			progress.Close();
		}

		[Fact]
		public void GenerateWritesTheFiveProxySources()
		{
			CWizConfig config = Discover("invoice.cbl");
			Generate(config);
			string mib = File.ReadAllText(config.project.strMIBPath);
			Assert.Contains("\"Billing.INVOICE\"", mib);
			Assert.Contains("\"REPRINT\"", mib);
			Assert.Contains("method-id. CALCTAX", File.ReadAllText(config.project.strMOBPath));
			Assert.Contains("Call \"INVOICE\"", File.ReadAllText(config.project.strMGDTriggerPath));
			Assert.Contains("CALL \"CALCTAX\"", File.ReadAllText(config.project.strUIBPath));
			Assert.Contains("ENTRY \"INVOICE\"", File.ReadAllText(config.project.strUOBPath));
		}

		// Next on the Project Select page as the wizard joins it, with a settings name typed and Save
		// ticked or not: "does not exist" is answered Yes and the build warning Cancel, so the page
		// stays and the wizard's data is what Next left in UserData.
		CWizConfig NextOnProjectSelect(CWizConfig config, string file, bool save)
		{
			// The host goes to the dialog as its development environment object, so the page can
			// reach the open solution.
			EnvDTE._DTE app = host;
			FendeTroDlg dlg = new FendeTroDlg(ref app);
			dlg.UserData = config;
			CWizProjectSelectPage page = new CWizProjectSelectPage(ref dlg);
			dlg.AddFendeTroPage(page);
			// The page's private controls are set through reflection, as a user would type and
			// tick.
			Field<TextBox>(page, "txtWizConfigFilename").Text = file;
			Field<CheckBox>(page, "chkOverwriteSettings").Checked = save;
			// An existing settings file raises only the build warning; a new one first asks about
			// the file that does not exist.
			System.Collections.Generic.Queue<DialogResult> answers = File.Exists(file)
				? ConnectionsEditorTests.AnswerMessage(DialogResult.Cancel)
				: ConnectionsEditorTests.AnswerMessage(DialogResult.Yes, DialogResult.Cancel);
			// Returning the page itself means the wizard stays on it, and an empty queue shows
			// every expected box appeared.
			Assert.Same(page, page.OnNextClick());
			Assert.Empty(answers);
			dlg.Dispose();
			// The result is read back from UserData, because Next may have put a different
			// configuration there.
			return dlg.UserData as CWizConfig;
		}

		[Fact]
		public void SavedSettingsLoadBackForTheirProject()
		{
			string file = Path.Combine(work, "settings.xml");
			CWizConfig config = NextOnProjectSelect(Discover("invoice.cbl"), file, true);
			// Fills in what later pages would set: the project's name and file, the chosen DLL and
			// the calls.
			config.project.strCOBOLProjectName = config.VSproject.Name;
			config.project.strCOBOLProjectPath = config.VSproject.FileName;
			config.dlls = new CDLLInfo[] { new CDLLInfo("taxcalc.dll", Path.Combine(Sample, "Tax", "taxcalc.dll")) };
			config.project.arrCalls = new string[] { "CALCTAX@X2" };
			Generate(config);
			EnvDTE._DTE app = host;	// the proxy projects, then the save after Finish
			FendeTroDlg.ProgressBarCtl progress = new FendeTroDlg.ProgressBarCtl();
			progress.ProgBar.Maximum = 32;
			// BuildProxys makes the proxy projects and then writes the settings file chosen above.
			CWizConfig.BuildProxys(ref config, ref app, ref progress);
			progress.Close();

			// A fresh configuration with Save unticked, so Next loads the settings from the file.
			CWizConfig loaded = NextOnProjectSelect(new CWizConfig(), file, false);
			Assert.Equal(file, loaded.project.strPersistPath);
			Assert.False(loaded.project.bOverWritePersistFile);
			Assert.Equal(config.dlls[0].strDLLPath, loaded.dlls[0].strDLLPath);
			Assert.Equal(config.project.arrCalls, loaded.project.arrCalls);
			// The loaded settings match their project only while the stored project name agrees
			// with it.
			Assert.True(loaded.VerifyConfigProject(config.VSproject));
			loaded.project.strCOBOLProjectName = "Other";
			Assert.False(loaded.VerifyConfigProject(config.VSproject));
			File.WriteAllText(file, "<settings/>");
			// A file that is XML but holds no settings gives null.
			Assert.Null(CWizConfig.DeSerialize(file, true));
		}

		// Next on the DLL page over saved settings: a saved DLL that is gone is left out and the
		// application is built from the rest; with none left the page reports it and stays.
		[Fact]
		public void DllPageBuildsFromTheSavedDllsStillThere()
		{
			CWizConfig config = Discover("invoice.cbl");
			string tax = Path.Combine(Sample, "Tax", "taxcalc.dll");
			// The dictionary and settings paths a saved run would have left.
			config.project.arrIdyFiles = new string[] { Path.Combine(work, "invoice.idy") };
			config.project.strPersistPath = Path.Combine(work, "settings.xml");
			config.dlls = new CDLLInfo[] { new CDLLInfo("gone.dll", Path.Combine(work, "gone.dll")), new CDLLInfo("taxcalc.dll", tax) };
			EnvDTE._DTE app = host;
			FendeTroDlg dlg = new FendeTroDlg(ref app);
			dlg.UserData = config;
			CWizDllSelectPage page = new CWizDllSelectPage(ref dlg);
			dlg.AddFendeTroPage(page);
			FendeTroPage next = new FendeTroPage();
			dlg.AddFendeTroPage(next);
			// One OK is queued for the report that the second Next should raise.
			Queue<DialogResult> answers = ConnectionsEditorTests.AnswerMessage(DialogResult.OK);
			try
			{
				dlg.Show();
				Assert.Same(next, page.OnNextClick());
				// The OK still unused shows that the first Next raised no box, although gone.dll
				// was missing.
				Assert.Single(answers);
				Assert.Equal(tax, Assert.Single(config.dlls).strDLLPath);
				Assert.Equal("taxcalc.dll", config.Application.DLL.DllName);
				Assert.Equal(1, config.Application.DLL.NumberOfDlls);

				config.dlls = new CDLLInfo[] { new CDLLInfo("gone.dll", Path.Combine(work, "gone.dll")) };
				// Hiding and showing the page again puts it back in its shown state, now with only
				// the missing DLL in the list.
				page.Visible = false;
				page.Visible = true;
				// With no DLL left, the page reports it, using the queued OK, and stays.
				Assert.Same(page, page.OnNextClick());
				Assert.Empty(answers);
			}
			finally
			{
				dlg.Dispose();
			}
		}

		// The entry point page shown a second time (Back, then Next) and its saved choices.
		[Fact]
		public void SelectPageShownAgainKeepsItsColumnsAndSavesAnEmptyChoice()
		{
			CWizConfig config = Discover("invoice.cbl");
			FendeTroDlg dlg = new FendeTroDlg();
			dlg.UserData = config;
			CWizSelectPage page = new CWizSelectPage(CWizSelectPage.ViewListType.ENTRY);
			dlg.AddFendeTroPage(page);
			dlg.Show();
			ListView list = Field<ListView>(page, "listView");
			Assert.Equal(2, list.Columns.Count);
			foreach (ListViewItem item in list.Items)
				item.Checked = true;
			page.OnNextClick();
			// Every checked item becomes one entry.
			Assert.Equal(list.Items.Count, config.project.arrEntries.Length);

			// With a settings path set, showing the page again goes through its saved choices.
			config.project.strPersistPath = Path.Combine(work, "settings.xml");
			page.Visible = false;
			page.Visible = true;
			// Showing the page again adds no columns or subitems and keeps the checks.
			Assert.Equal(2, list.Columns.Count);
			Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.Equal(2, item.SubItems.Count));
			Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.True(item.Checked));
			foreach (ListViewItem item in list.Items)
				item.Checked = false;
			page.OnNextClick();
			// An empty choice is stored as null, and showing the page afterward leaves every item
			// unchecked.
			Assert.Null(config.project.arrEntries);
			page.Visible = false;
			page.Visible = true;
			Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.False(item.Checked));
			dlg.Dispose();
		}

		// Started again after a normal shutdown that kept its command and menu.
		[Fact]
		public void StartupAfterANormalShutdownShowsTheCommandOnce()
		{
			// A single path is expected, with the wizard's command under the QuabeVex COBOL menu.
			Assert.Equal("QuabeVex COBOL>Interop Wizard", XmlWizardTests.MenuAfterRestart(typeof(Connect).Assembly.Location));
		}

		static T Field<T>(object page, string name)
		{
			// Finds only non-public instance fields declared on the page's own runtime type.
			return (T) page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
		}

		[Fact]
		public void DiscriminatorChosenOnThePageReachesTheEvaluate()
		{
			// Both programs are compiled so that the same call has two forms and an alias.
			CWizConfig config = Discover("invoice.cbl", "refund.cbl");
			FendeTroDlg dlg = new FendeTroDlg();
			dlg.UserData = config;
			CWizDescriminatorPage page = new CWizDescriminatorPage(dlg);
			dlg.AddFendeTroPage(page);
			Assert.True(page.FindCalls());
			dlg.Show();
			ComboBox field = Field<ComboBox>(page, "comboField");
			ListBox forms = Field<ListBox>(page, "lstForms");
			TextBox value = Field<TextBox>(page, "txtValue");
			// The discriminator is the field whose entry begins with CUST-KIND; if several do, the
			// last one is chosen.
			foreach (object item in field.Items)
				if (item.ToString().StartsWith("CUST-KIND"))
					field.SelectedItem = item;
			// One form of the call from each program.
			Assert.Equal(2, forms.Items.Count);
			forms.SelectedIndex = 0;
			// Each value is typed while its form is selected, so it is stored for that form.
			value.Text = "IN";
			forms.SelectedIndex = 1;
			value.Text = "RF";
			// With a value for every form, Next moves on to another page.
			Assert.NotSame(page, page.OnNextClick());

			Generate(config);
			string mob = File.ReadAllText(config.project.strMOBPath);
			// The outbound proxy tests the first two bytes of CUST-REC and branches on the values
			// typed.
			Assert.Contains("EVALUATE CUST-REC(1:2)", mob);
			Assert.Contains("when \"IN\"", mob);
			Assert.Contains("when \"RF\"", mob);
			dlg.Dispose();
		}

		[Fact]
		public void FindCallsIsFalseWithoutAliases()
		{
			FendeTroDlg dlg = new FendeTroDlg();
			dlg.UserData = Discover("invoice.cbl");
			CWizDescriminatorPage page = new CWizDescriminatorPage(dlg);
			// With one program there is no alias, so FindCalls has nothing to offer.
			Assert.False(page.FindCalls());
			dlg.Dispose();
		}
	}
}
