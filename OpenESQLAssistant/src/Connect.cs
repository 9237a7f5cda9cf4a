using System;
using Extensibility;
using EnvDTE;
using Microsoft.Office.Core;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using VSUserControlHostLib;
using SqlAssistCtrl;
using Microsoft.Win32;

namespace OpenESQLAssistant
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[ProgId("OpenESQLAssistant.Connect"), Guid("ECE6B028-0DF9-4947-A36B-1EBDC1B310C3")]
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
		private _DTE applicationObject;
		private AddIn addInInstance;
	    private Window winToolWindow;
        private IVSUserControlHostCtl userControlHost;
        private frmSqlAssistCtrl sqlAssistCtl;
	    private int StartDocked;
        private string txtTools;
        private string txtMFCobol;
        private string txtOESqlAsst;
        private string txtDesc;
        private string txtEmpty;
	    private ResourceManager LocRM;

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
		    applicationObject = (_DTE) application;
			addInInstance = (AddIn) addInInst;
			if(connectMode == ext_ConnectMode.ext_cm_Startup || connectMode == ext_ConnectMode.ext_cm_AfterStartup)
			{
			    object[] contextGUIDS = new object[]{};
			    Commands commands = applicationObject.Commands;
			    _CommandBars commandBars = (_CommandBars)applicationObject.CommandBars;
			    try
			    {
			        // Texts are loaded before any menu work because controls are found again later
			        // by these captions, which change with the locale.
			        txtTools = GetInfo("Lit0001");
			        txtMFCobol = GetInfo("Lit0002");
			        txtOESqlAsst = GetInfo("Lit0004");
			        txtDesc = GetInfo("Lit0005");
			        txtEmpty = GetInfo("Lit0006");

                    //check if command already exists
			        Microsoft.Office.Core.CommandBar toolBar = commandBars["Tools"];
			        Command oesqlCommand = null;
			        try
			        {
			            // AddNamedCommand throws when the command is already registered, e.g. from
			            // an earlier session, so the catch looks up the existing command by its
			            // full name instead.
			            oesqlCommand = commands.AddNamedCommand(addInInstance, "OpenESQLAssistant", txtOESqlAsst, txtDesc, true, 0, ref contextGUIDS, (int)(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled));
			        }
			        catch (Exception)
			        {
			            foreach (Command command in commands)
			            {
			                // The full name is the ProgId plus the short name passed to
			                // AddNamedCommand; it must match the string tested in QueryStatus,
			                // Exec and OnDisconnection.
			                if (command.Name != null && command.Name == "OpenESQLAssistant.Connect.OpenESQLAssistant")
			                {
			                    oesqlCommand = command;
			                    break;
			                }
			            }
			        }

                    CommandBarControl mfCobol = null;
			        try
			        {
			            // Looking up a missing control by caption throws rather than returning
			            // null, so the popup is created in the catch block.
			            mfCobol = toolBar.Controls[txtMFCobol];
			        }
			        catch (Exception)
			        {
			            if (mfCobol == null)
			            {
			                // The last argument false creates the popup as permanent, so it stays
			                // under Tools after the add-in unloads and is found again on the next
			                // load.
			                mfCobol = toolBar.Controls.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, false);
			                mfCobol.BeginGroup = true;
			                mfCobol.Caption = txtMFCobol;
			                mfCobol.Visible = true;
			                mfCobol.Priority = 1;
			            }
			        }

			        try
			        {
			            // Fails when a control with the same caption exists but is not a popup; in
			            // that case oesqlCommand may also be null, and both cases reach the
			            // message box.
			            CommandBarPopup popup = (CommandBarPopup) mfCobol;

			            // Position 1 puts the assistant entry first in the popup.
			            oesqlCommand.AddControl(popup.CommandBar, 1);

			            try
			            {
			                // Removes the placeholder entry left by OnDisconnection; when no
			                // placeholder exists the lookup throws and the empty catch ignores it.
			                popup.Controls[txtEmpty].Delete(Type.Missing);
			            }
			            catch (Exception)
			            {
			            }
			        }
			        catch (Exception ex)
			        {
			            MessageBox.Show(
			                "An error occurred when setting up the Net Express Menu Items.  Please call QuabeVex customer support.  Exception Message : " +
			                ex.Message, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			        }
			    }
			    catch (Exception)
			    {
			    }
			}
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{
            // Only a user unload from the add-in manager removes the command; at host shutdown the
            // command and menu are kept for the next session.
            if (disconnectMode == ext_DisconnectMode.ext_dm_UserClosed)
            {
                Commands commands = applicationObject.Commands;
                _CommandBars commandBars = (_CommandBars)applicationObject.CommandBars;
                Microsoft.Office.Core.CommandBar toolBar = commandBars["Tools"];

                //delete the command
                Command oesqlCommand = null;
                foreach (Command command in commands)
                {
                    if (command.Name != null && command.Name == "OpenESQLAssistant.Connect.OpenESQLAssistant")
                    {
                        oesqlCommand = command;
                        oesqlCommand.Delete();
                        break;
                    }
                }

                //put a placeholder into the popup if it has no entries left
                try
                {
                    CommandBarControl mfCobol = toolBar.Controls[txtMFCobol];
                    CommandBarPopup popup = (CommandBarPopup)mfCobol;
                    // An empty popup would be invisible or unusable, so a placeholder captioned
                    // txtEmpty is added; OnConnection deletes it by that same caption.
                    if (popup.Controls.Count == 0)
                    {
                        CommandBarControl ctrl = popup.Controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, false);
                        ctrl.BeginGroup = true;
                        ctrl.Caption = txtEmpty;
                        ctrl.Visible = true;
                        ctrl.Priority = 1;
                    }
                }
                catch (Exception)
                {
                    // Nothing to do here, the popup does not exist
                }
            }			
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnAddInsUpdate(ref Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom)
		{
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
            // Status is only reported when no text is requested; for other commands status is left
            // as the caller passed it.
            if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
                if (commandName == "OpenESQLAssistant.Connect.OpenESQLAssistant")
                {
                    status = vsCommandStatus.vsCommandStatusEnabled |
                             vsCommandStatus.vsCommandStatusSupported;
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
			handled = false;
            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
                if (commandName == "OpenESQLAssistant.Connect.OpenESQLAssistant")
				{
				    // The tool window is created once per add-in load (again after a failed setup);
				    // afterwards the same window is only made visible again, so the hosted control
				    // keeps its state between uses.
				    if (winToolWindow == null)
				    {
				        Object hostObject = null;

				        try
				        {
                            string SqlAssistWindow = GetInfo("Lit0003");

                            // The window is created with a host control that loads a managed user
                            // control; the host object comes back through hostObject, which must
                            // be set before it is cast.
                            winToolWindow = applicationObject.Windows.CreateToolWindow(addInInstance,
                                "MFUserControlHost.MFUserControlHostCtl", SqlAssistWindow,
                                "{70C07C29-0415-40ed-8144-3DD13E6584CF}", ref hostObject);
                            userControlHost = (IVSUserControlHostCtl) hostObject;
                            string sAssemblyLocation = Assembly.GetExecutingAssembly().Location;
                            // The control assembly is expected beside this add-in's assembly, not
                            // on the probing path.
                            string AssistCtrlPath = Path.GetDirectoryName(sAssemblyLocation) +
                                                    Path.DirectorySeparatorChar + "SqlAssistCtrl.dll";
                            sqlAssistCtl =
                                (frmSqlAssistCtrl)
                                userControlHost.HostUserControl(AssistCtrlPath, "SqlAssistCtrl.frmSqlAssistCtrl");
                            // The control needs the automation root to work with the environment.
                            sqlAssistCtl.SetDTEObject(applicationObject);
                            // Docking must be set up before the window is first shown.
                            AddToMainWindow(winToolWindow);
                            winToolWindow.Visible = true;
                        }
				        catch (Exception ex)
				        {
				            MessageBox.Show(ex.ToString());
				            // A failed setup is tried again on the next execution.
				            winToolWindow = null;
				        }
				    }
				    else
				    {
				        winToolWindow.Visible = true;
				    }

					handled = true;
				}
			}
		}

        public void AddToMainWindow(Window win)
        {
            Window mainWindow = applicationObject.MainWindow;
            Windows appWindows = applicationObject.Windows;
            //Set the default behavoir using the Registry info.
            RegistryKey HK_Configuration = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\VisualStudio\7.1\Addins\OpenESQLAssistant.Connect\Options");
            // A missing key or value defaults to 1, so the window docks unless the registry sets
            // Start Docked to another value.
            StartDocked = HK_Configuration != null ? (int)HK_Configuration.GetValue("Start Docked", 1) : 1;
            if (HK_Configuration != null)
                HK_Configuration.Close();
            LinkedWindows linkedWindows = mainWindow.LinkedWindows;
            // Auto-hiding windows are left out of the linked group.
            if (linkedWindows != null && !win.AutoHides && StartDocked == 1)
            {
                linkedWindows.Add(win);
            }
        }

	    /// <summary>
	    /// Returns the localized string for MsgId from the OpenESQLAssistant.Connect resources; a
	    /// new ResourceManager is made on every call.
	    /// </summary>
	    public string GetInfo(string MsgId)
	    {
            Assembly locAssembly = System.Reflection.Assembly.GetExecutingAssembly();
	        LocRM = new ResourceManager("OpenESQLAssistant.Connect", locAssembly);
            LocRM.IgnoreCase = true;
	        // A single space is returned only if neither assignment runs; a lookup failure returns
	        // the exception message as the text.
	        string TempString = " ";
	        try
	        {
	            // GetString returns null, without throwing, for an id not found in the resources.
	            TempString = LocRM.GetString(MsgId);
	        }
	        catch (Exception ex)
	        {
	            TempString = ex.Message;
	        }
            return TempString;
	    }
    }
}
