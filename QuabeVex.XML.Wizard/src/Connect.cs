using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Extensibility;
using EnvDTE;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace QuabeVex.XML.Wizard
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("3DB39435-1298-489D-BCC6-10F3DD14575E"), ProgId("MFXmlWizard.Connect")]
	public class Connect : IDTExtensibility2, IDTCommandTarget
	{
		/// <summary>
		/// Set in OnConnection and used again in OnDisconnection to remove the command and tidy the
		/// menu.
		/// </summary>
		private _DTE applicationObject;
		private AddIn addInInstance;
		private ResourceManager resources = new ResourceManager(typeof(CBL2XMLWz));
        private CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

		/// <summary>Implements the constructor for the Add-in object.</summary>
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
			// The command and menu are built at UI setup, at startup and when the add-in is loaded
			// again after startup (OnDisconnection deleted them); other connect modes just store
			// the host references.
			if(connectMode == ext_ConnectMode.ext_cm_UISetup || connectMode == ext_ConnectMode.ext_cm_Startup
				|| connectMode == ext_ConnectMode.ext_cm_AfterStartup)
			{
				object []contextGUIDS = new object[] { };

				Commands commands = applicationObject.Commands;
				_CommandBars commandBars = (_CommandBars) applicationObject.CommandBars;

                /* Get Tools Menu */
                try
                {
                    CommandBar toolsMenuBar = commandBars["Tools"];
                    Command command = null;       
                    bool bKept = false;     // the command, and its menu item, kept from an earlier load
                             
                    //give the command a name that can appear in the macro's sheet.
                    try
                    {
                        // Registering fails if the command already exists from an earlier load, so
                        // the catch looks up the existing command by its full name instead.
                        command = commands.AddNamedCommand (addInInstance, "MFXmlWizard", 
                                    resources.GetString("IDS_XML_WIZARD", ci),
                                    resources.GetString ("IDS_XML_WIZARD_DESC"), false, 
                                    101, ref contextGUIDS, 
                                    (int) (vsCommandStatus.vsCommandStatusEnabled | 
                                    vsCommandStatus.vsCommandStatusSupported));
                    }
                    catch(Exception)
                    {
                        //The command probably already exists, so we can ignore this exception.
                        foreach (Command c in commands)
                        {
                            // The full name is the ProgId followed by the short name given to
                            // AddNamedCommand; QueryStatus and Exec compare against the same
                            // string.
                            if (c.Name != null && c.Name == "MFXmlWizard.Connect.MFXmlWizard")
                            {
                                command = c;
                                bKept = true;
                                break;
                            }
                        }
                    }

                    /* Determine if the submenu already exists */
                    CommandBarControl wizardMenu = null;
                    try {
                        // Indexing a missing control throws, and the throw is what leads to
                        // creating the popup; if the popup is found, the catch body never runs.
                        wizardMenu = toolsMenuBar.Controls [resources.GetString ("IDS_MENU_ITEM", ci)];
                    }
                    catch (Exception) {

                        if (wizardMenu == null) {
                            wizardMenu = toolsMenuBar.Controls.Add(
                                MsoControlType.msoControlPopup, 
                                Type.Missing, Type.Missing, Type.Missing,false);

                            wizardMenu.BeginGroup = true;
                            /* set up the popup */ 
                            wizardMenu.Caption = resources.GetString ("IDS_MENU_ITEM", ci);
                            wizardMenu.Visible = true;
                            wizardMenu.Priority = 1;
                        }
                    }

                    /* Now add the Wizard Item to the Sub Menu */

                    try {
                        // If the command is still null here, or the control is not a popup, this
                        // throws and the error box below is shown. A command kept from an earlier
                        // load keeps its item.
                        CommandBarPopup commandsPopup = (CommandBarPopup) wizardMenu; 
                        if (!bKept)
                            command.AddControl (commandsPopup.CommandBar, 1);
                        
                        /* Can delete the empty item now */
                        try {
                            // A placeholder left by OnDisconnection is removed once a real item is
                            // in the submenu; if there is no placeholder, the lookup throws and is
                            // ignored.
                            CommandBarControl emptyItem = 
                                commandsPopup.Controls [resources.GetString ("IDS_EMPTY", ci)];
                            emptyItem.Delete (Type.Missing);
                        }
                        catch (Exception) {
                        }
                    }
                    catch (Exception e) 
                    {
                        MessageBox.Show ("An error occurred when setting up " +
                            "the Net Express Menu Items. " +
                            " Please call QuabeVex customer support. " +
                            " Exception Message : " + e.Message, "Fatal Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                } 
                catch (Exception e) {
                    MessageBox.Show ("An error occurred when setting up " +
                        "the Net Express Menu Items. " +
                        " Please call QuabeVex customer support. " +
                        " Exception Message : " + e.Message, "Fatal Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

			}
		}
		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
		{

			// Cleanup runs only when the user unloads the add-in; on host shutdown the command and
			// menu are kept for the next session.
			if(disconnectMode == ext_DisconnectMode.ext_dm_UserClosed)
			{
                /* Ref to the Net Express Project Menu and Dev Studio */
                Commands commands = applicationObject.Commands;
                _CommandBars commandBars = (_CommandBars) applicationObject.CommandBars;
                CommandBar toolsMenuBar = commandBars ["Tools"];
                
                // Only the first command with the matching name is deleted.
                foreach (Command c in commands)
                {
                    if (c.Name != null && c.Name == "MFXmlWizard.Connect.MFXmlWizard")
                    {
                        c.Delete();
                        break;
                    }
                }

                /* Remove the Sub Menu as well */
                try
                {
                    /* We first find the Menu */
                    CommandBarControl CBWizardMenu = toolsMenuBar.Controls [resources.GetString ("IDS_MENU_ITEM", ci)];
                    CommandBarPopup CBWizardPop = (CommandBarPopup) CBWizardMenu;

                    /* Make an Empty Menu Item as Net Express doesn't like empty sub menus */
                    if (CBWizardPop.Controls.Count == 0)
                    {
                        CommandBarControl EmptyMenuItem = CBWizardPop.Controls.Add(
                            MsoControlType.msoControlButton, 
                            Type.Missing, Type.Missing, Type.Missing,false);

                        EmptyMenuItem.BeginGroup = true;
                        /* set up the button */ 
                        EmptyMenuItem.Caption = resources.GetString ("IDS_EMPTY", ci);
                        EmptyMenuItem.Visible = true;
                        EmptyMenuItem.Priority = 1;

                    }
                }
                catch (Exception) {}

			}
		}		
		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref Array custom){
		}
		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref Array custom){
		}
		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref Array custom){
		}
		
		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			// Only status queries that want no text are answered; other queries leave status as it
			// is.
			if(neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				if(commandName == "MFXmlWizard.Connect.MFXmlWizard")
				{
					// The wizard command is always reported as enabled and supported, whatever the
					// host is doing.
					status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
					return;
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
			// Default to not handled, so the host can route any other command elsewhere.
			handled = false;
			if(executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if(commandName == "MFXmlWizard.Connect.MFXmlWizard")
				{ 
                    handled = true;
                    try {
                        // Runs the whole wizard and the converter on the calling thread; the host
                        // stays blocked until Main returns.
                        CBL2XMLWz.Main ();
                    }
                    catch (Exception e) {
                        MessageBox.Show ("An error has occured : " + e.Message, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
				}
			}
		}
	}
}
