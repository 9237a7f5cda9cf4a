using System;
using Extensibility;
using EnvDTE;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.IO ;
using System.Runtime.InteropServices;

namespace QuabeVex.Interop.Wizard
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("4F59EDED-555C-415A-8A30-AF65BF18E7E5"), ProgId("MFInteropWizard.Connect")]
	public class Connect: IDTExtensibility2, IDTCommandTarget
	{
		private EnvDTE._DTE applicationObject ;
		private EnvDTE.AddIn addInInstance ;
        private System.Resources.ResourceManager resources = new System.Resources.ResourceManager
            ("QuabeVex.Interop.Wizard.MFInteropWizard", Assembly.GetExecutingAssembly());
		private System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
		/// <summary>Implements the constructor for the Add-in object.</summary>
		public Connect()
		{
		}
		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface.</summary>
		/// <param term='application'>Root-level Application object.</param>
		/// <param term='connectMode'>The mode in which the add-in is being loaded.</param>
		/// <param term='addInInst'>The current instance of the Add-in.</param>
		/// <seealso class='IDTExtensibility2'/>
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			applicationObject = (EnvDTE._DTE)application;
			addInInstance = (EnvDTE.AddIn)addInInst;
            if (connectMode == ext_ConnectMode.ext_cm_Startup
                || connectMode == ext_ConnectMode.ext_cm_AfterStartup)
            {
                // AddNamedCommand takes this array by ref; leaving it empty registers the command
                // with no context GUIDs.
                object []contextGUIDS = new object[] { };
                Commands commands = applicationObject.Commands ;
                Microsoft.Office.Core._CommandBars commandBars = (Microsoft.Office.Core._CommandBars)applicationObject.CommandBars;	
                try
                {   // at top-level (the menu bar)
                    Microsoft.Office.Core.CommandBar menuBar =
                        commandBars["Tools"];
                    EnvDTE.Command command = null;
                    bool bKept = false;	// the command, and its menu item, kept from an earlier session
                    try
                    {
                        // Adding a command that is already registered from an earlier session
                        // throws, so the catch below looks up the existing command by its full
                        // name instead.
                        command = commands.AddNamedCommand(addInInstance,
                            "MFInteropWizard",
                            resources.GetString("IDS_INTEROP_WIZARD", ci),
                            resources.GetString("IDS_INTEROP_WIZARD_DESC", ci),
                            false, 101, ref contextGUIDS,
                            (int)(vsCommandStatus.vsCommandStatusSupported |
                            vsCommandStatus.vsCommandStatusEnabled));
                    }
                    catch (Exception)
                    {
                        // The full name is the add-in ProgId plus the short name passed to
                        // AddNamedCommand, so this string must change whenever either of them
                        // changes.
                        foreach (EnvDTE.Command tempCommand in commands)
                        {
                            if (tempCommand.Name != null &&
                                tempCommand.Name == "MFInteropWizard.Connect.MFInteropWizard")
                            {
                                command = tempCommand;
                                bKept = true;
                                break;
                            }
                        }
                    }
                    Microsoft.Office.Core.CommandBarControl NetExpressMenu = null;
                    try
                    {   // find the popup menu...
                        // Indexing Controls by a caption that is not present throws rather than
                        // returning null, which is why the popup is created in the catch.
                        NetExpressMenu = menuBar.Controls[resources.GetString("IDS_MENU_ITEM", ci)];
                    }
                    catch (Exception)
                    {   // ...and, if it can't be found, create it...
                        // Always true here, because the assignment above threw before storing
                        // anything.
                        if (NetExpressMenu == null)
                        {
                            NetExpressMenu =
                                menuBar.Controls.Add(
                                    Microsoft.Office.Core.MsoControlType.msoControlPopup, 
                                    System.Type.Missing, System.Type.Missing, 
                                    System.Type.Missing, false);	
                            NetExpressMenu.BeginGroup = true;
                            NetExpressMenu.Caption = resources.GetString("IDS_MENU_ITEM", ci);
                            NetExpressMenu.Visible = true;
                            NetExpressMenu.Priority = 1;
                        }	// ...and add the MF Interop Wizard command to it
                    }
                    try
                    {   
                        // This cast fails if a control with the menu caption exists but is not a
                        // popup; the catch then reports the error instead of losing the whole
                        // connection.
                        Microsoft.Office.Core.CommandBarPopup ExpressMenu = (Microsoft.Office.Core.CommandBarPopup)NetExpressMenu;	
                        // Puts the command at position 1 of the popup, unless it was kept with
                        // its item. If both the lookup and AddNamedCommand failed, command is null
                        // here and the error message below is shown.
                        if (!bKept)
                            command.AddControl(ExpressMenu.CommandBar, 1);
                        try
                        {   // remove any existing 'Empty" main menu item
                            // The "Empty" placeholder is only present when an earlier disconnect
                            // left the popup without entries, so its absence is expected and the
                            // throw is ignored.
                            Microsoft.Office.Core.CommandBarControl EmptyButton = 
                                ExpressMenu.Controls[resources.GetString("IDS_EMPTY", ci)];
                            EmptyButton.Delete(System.Type.Missing);	
                        }	// remove the main menu item
                        catch (Exception) { }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show("An error occurred when setting up the Net Express Menu Items." + 
                            "  Please call QuabeVex customer support.  Exception Message : " + exception.Message,
                            "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception) { }
            }    
        }

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface.</summary>
		/// <param term='disconnectMode'>The mode in which the add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are specific to the containing program.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref Array custom)
		{
			// Menu cleanup runs only when the user unloads the add-in. On host shutdown the
			// command and menu stay registered for the next session.
			if (disconnectMode == Extensibility.ext_DisconnectMode.ext_dm_UserClosed)
			{
				Commands commands = applicationObject.Commands;
			Microsoft.Office.Core._CommandBars commandBars = (Microsoft.Office.Core._CommandBars)applicationObject.CommandBars;
			Microsoft.Office.Core.CommandBar menuBar = commandBars["Tools"];
			EnvDTE.Command command = null;
			foreach (EnvDTE.Command tempCommand in commands)
			{
                if (tempCommand.Name != null &&
                    tempCommand.Name == "MFInteropWizard.Connect.MFInteropWizard")
                {
					// Break after the delete so the loop stops walking the collection it has just
					// changed.
					tempCommand.Delete();
					break;
				}
			}
			// The throw from a missing popup is ignored, so if there is no menu there is nothing
			// to restore.
			try
			{	// NetExpress menu still exists
				Microsoft.Office.Core.CommandBarControl	NetExpressMenu = 
					menuBar.Controls[resources.GetString("IDS_MENU_ITEM", ci)];
				Microsoft.Office.Core.CommandBarPopup	ExpressMenu = 
					(Microsoft.Office.Core.CommandBarPopup) NetExpressMenu;
				// Once the command is deleted the popup can be left with no controls. A
				// placeholder keeps the menu from showing up empty, and the next connect removes
				// it.
				if (ExpressMenu.Controls.Count == 0)
				{	// and has no entries in it, add a default "Empty"
					Microsoft.Office.Core.CommandBarControl EmptyButton = 
							ExpressMenu.Controls.Add(
							Microsoft.Office.Core.MsoControlType.msoControlButton,
							Type.Missing, Type.Missing, Type.Missing, false);
					EmptyButton.BeginGroup = true;
					EmptyButton.Caption = resources.GetString("IDS_EMPTY", ci);
					EmptyButton.Visible = true;
					EmptyButton.Priority = 1;
				}
			}
			catch (Exception) {}
		}
	}
		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface.</summary>
		/// <param term='custom'>Array of parameters that are specific to the containing program.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnAddInsUpdate(ref Array custom)
		{
		}
		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface.</summary>
		/// <param term='custom'>Array of parameters that are specific to the containing program.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom)
		{
		}
		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface.</summary>
		/// <param term='custom'>Array of parameters that are specific to the containing program.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom)
		{
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface.</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			// Only the plain state query is answered; requests for name or status text leave
			// status unchanged.
			if(neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				if(commandName == "MFInteropWizard.Connect.MFInteropWizard")
				{
					// The command is reported as always enabled, with no check on solution state;
					// the wizard pages deal with missing projects.
					status = vsCommandStatus.vsCommandStatusSupported|vsCommandStatus.vsCommandStatusEnabled;
				}
			}
		}

		/// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
		/// <param term='commandName'>The name of the command to execute.</param>
		/// <param term='executeOption'>Describes how the command should be run.</param>
		/// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
		/// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
		/// <param term='handled'>Informs the caller if the command was handled or not.</param>
		/// <seealso class='Exec' />
		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			// Stays false for other command names and non-default options, so the host can route
			// those elsewhere.
			handled = false;
			if(executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if(commandName == "MFInteropWizard.Connect.MFInteropWizard")
				{
					handled = true;
					try
					{	
						CWizConfig wizData = new CWizConfig () ;	// wizard data
						// Pages are shown in the order they are added, so the order of
						// AddFendeTroPage calls is the navigation order.
						QuabeVex.FendeTro.FendeTroDlg dlgWizard = new QuabeVex.FendeTro.FendeTroDlg (ref applicationObject) ;
						dlgWizard.ProgressBar = false;	// no progress bar - default
						dlgWizard.UserData = wizData;	// user data - config info '
						// and create a progress bar dialog - will be shown when proxies are building
						QuabeVex.FendeTro.FendeTroDlg.ProgressBarCtl progDlg = 
							new QuabeVex.FendeTro.FendeTroDlg.ProgressBarCtl () ;
						// assign tp wizard - to be shown in its own context - wizard takes control 
						dlgWizard.ProgressBarDialog = progDlg;
						// create individual wizard pages
						CWizIntroPage wpIntroduction = new CWizIntroPage () ;
						// push them onto wizard
						dlgWizard.AddFendeTroPage (wpIntroduction) ;
						// and add all subsequent pages
						CWizProjectTypePage wpProjectType = new CWizProjectTypePage () ;
						dlgWizard.AddFendeTroPage (wpProjectType) ;
						// and everything else in order
						CWizScreensetPage wpScreenSetType = new CWizScreensetPage () ;
						dlgWizard.AddFendeTroPage (wpScreenSetType) ;
						// These pages take the dialog itself, presumably to reach shared state or
						// other pages while they run.
						CWizProjectSelectPage wpProjectSelect = new CWizProjectSelectPage (ref dlgWizard) ;
						dlgWizard.AddFendeTroPage (wpProjectSelect) ;
						CWizDllSelectPage wpDllSelect = new CWizDllSelectPage (ref dlgWizard) ;
						dlgWizard.AddFendeTroPage (wpDllSelect) ;
						CWizSelectPage wpEntries = new CWizSelectPage (CWizSelectPage.ViewListType.ENTRY) ;
						dlgWizard.AddFendeTroPage (wpEntries) ;
						CWizSelectPage wpCalls = new CWizSelectPage (CWizSelectPage.ViewListType.CALL) ;
						dlgWizard.AddFendeTroPage (wpCalls) ;
					// new page to set up interface discriminators
						CWizDescriminatorPage wpDiscriminator = new CWizDescriminatorPage (dlgWizard);
						dlgWizard.AddFendeTroPage (wpDiscriminator);
						CWizSelectPage wpInvokes = new CWizSelectPage (CWizSelectPage.ViewListType.INVOKE) ;
						dlgWizard.AddFendeTroPage (wpInvokes) ;
						CWizOutputPage wpOutput = new CWizOutputPage (ref dlgWizard) ;
						dlgWizard.AddFendeTroPage (wpOutput) ;
						CWizFinalPage wpFinish = new CWizFinalPage () ;
						dlgWizard.AddFendeTroPage (wpFinish) ;

						DialogResult result = dlgWizard.ShowDialog () ;
						wizData = dlgWizard.UserData as CWizConfig ;	// saved settings loaded on the way replace it
						dlgWizard.Dispose () ;	// and its pages with it
						if (result == DialogResult.OK)
						{	// everything done, progress bar not shown - show it now.
							// Find the calling window (Screen 'Primary' in case of diagnostics).
							progDlg.StartPosition = FormStartPosition.CenterParent;
							progDlg.ProgBar.Step = 1;		// every time we finish a step post this up.
							progDlg.ProgBar.Minimum = 0;	// preset # actions
							// The 32 steps are shared with Generate and BuildProxys, which advance
							// this bar, and with the two cleanup steps in the finally block.
							// Changing the step count in any of them requires changing this
							// maximum.
							progDlg.ProgBar.Maximum = 32;	// wizard final page & 4 phases of generation
							// Shown modeless so the generate and build calls below can run on this
							// thread while the dialog updates.
							progDlg.Show();					// into modeless dialog
							try
							{
								Cursor.Current = Cursors.WaitCursor ;
								// generate everything
								CWizConfig.Generate (ref wizData, ref progDlg);
								// and build the proxies
								CWizConfig.BuildProxys (ref wizData,ref applicationObject, ref progDlg);
								// Reached only if both Generate and BuildProxys return without
								// throwing.
								MessageBox.Show (resources.GetString("IDS_SUCCESS", ci),resources.GetString("IDS_OP_COMPLETE", ci),
								MessageBoxButtons.OK,MessageBoxIcon.Information);
								Cursor.Current = Cursors.Default ;
							}
							catch (Exception topExc)
							{	// some other exceptions not caught by the routine below.
								MessageBox.Show (resources.GetString("IDS_EXCEPTION", ci) + topExc.Message + " : " + topExc.Source,
									resources.GetString("IDS_INTERNAL_ERROR", ci), MessageBoxButtons.OK, MessageBoxIcon.Error);  
							}
							finally
							{	// not done yet - remove temporary files
								// Runs after success or failure, so the temporary files are
								// removed even when generation breaks partway.
								progDlg.ProgBar.PerformStep ();
								progDlg.StatusText.Text = 
									resources.GetString("IDS_DEL_TEMP_FILES", ci);
								wizData.project.IdyFiles.Delete ();
								// Directory.Delete without the recursive flag throws if anything
								// is still inside, so the temporary files must be deleted first.
								if (Directory.Exists (wizData.project.IdyFiles.BasePath))
									Directory.Delete (wizData.project.IdyFiles.BasePath);
								// now removed, so finish the task
								progDlg.ProgBar.PerformStep ();
								// remove progress dialog - now unecessary
								progDlg.Close () ;
							}
						}
						else
						{	// user cancelled - we haven't built anything, so no undo logic necessary.
							// but we have built the proxy info files...
							progDlg.StartPosition = FormStartPosition.CenterParent;
							progDlg.ProgBar.Step = 1;		// every time we finish a step post this up.
							progDlg.ProgBar.Minimum = 0;	// preset # actions
							// A single step covers the cleanup. The second PerformStep below stays
							// clamped at the maximum.
							progDlg.ProgBar.Maximum = 1;	
							progDlg.Show();					// into modeless dialog
							progDlg.ProgBar.PerformStep ();
							progDlg.StatusText.Text = 
								resources.GetString("IDS_DEL_TEMP_FILES", ci);
							// Cancelling can still leave temporary files behind from pages that
							// have already run, so they are removed here too.
							wizData.project.IdyFiles.Delete ();
							if (Directory.Exists (wizData.project.IdyFiles.BasePath))
								Directory.Delete (wizData.project.IdyFiles.BasePath);
							// now removed, so finish the task
							progDlg.ProgBar.PerformStep ();
							// remove progress dialog - now unecessary
							progDlg.Close () ;
						}
					} // end of top-try block
					catch (Exception topExc)
					{	// some other exceptions not caught by the routine below.
						// Catches failures in building the wizard or in the cleanup code itself,
						// which has no try of its own.
						MessageBox.Show (resources.GetString("IDS_EXCEPTION", ci) + topExc.Message + " : " + topExc.Source,
							resources.GetString("IDS_INTERNAL_ERROR", ci), MessageBoxButtons.OK, MessageBoxIcon.Error);  
					}
					// Runs after every invocation of the command, including ones that failed.
					GC.Collect () ;
				}
			}
		}
	}
}
