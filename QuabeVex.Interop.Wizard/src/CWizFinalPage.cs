/*
 * Each time it becomes visible, this last wizard page builds a review text for the user: the
 * project name, a numbered list of the chosen DLLs, and where the generated proxy and trigger
 * projects will be placed. While doing so it writes the MIB, MOB, trigger, UIB and UOB source
 * paths into the shared CWizConfig project structure, so those fields are filled in as a side
 * effect of showing the page. All visible text is read from this class's resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using QuabeVex.FendeTro;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;

namespace QuabeVex.Interop.Wizard
{
    /// <summary>
    /// FinalPage class - Extends the FendeTroExtPage class
    /// </summary>
    public class CWizFinalPage : QuabeVex.FendeTro.FendeTroExtPage
    {
        //Members
        ResourceManager resources = new ResourceManager(typeof(CWizFinalPage));
        /// <summary>
        /// The culture is read once, when the page is constructed, so a later change to the
        /// thread's culture does not reach these lookups.
        /// </summary>
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FinalPage - ctor
        /// </summary>
        public CWizFinalPage()
        {
            InitializeComponent();

            this.HelpID = 131182u;
            this.HelpPath = Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

            HeaderText = resources.GetString("IDS_HEADER", ci);
        }

        /// <summary>
        /// Dispose() - Override to manage member disposal
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent()
        /// </summary>
        /// <remarks>This method is called from the constructor to initialize the items on the page.</remarks>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuabeVex.Interop.Wizard.CWizFinalPage));
            this.picWatermark.Image = ((System.Drawing.Image)(resources.GetObject("picWatermark.Image")));
            this.picWatermark.Name = "picWatermark";
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CWizFinalPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.VisibleChanged += new System.EventHandler(this.CWizFinalPage_VisibleChanged);

        }

        private void CWizFinalPage_VisibleChanged(object sender, System.EventArgs e)
        {
            // VisibleChanged also fires when the page is hidden. The summary is rebuilt only on
            // becoming visible, so it always reflects the config as it was left by the earlier
            // pages.
            if (Visible)
            {
                // Parent must be the wizard dialog and its UserData a CWizConfig; if not, wizard
                // or config is null and the member accesses below throw.
                FendeTroDlg wizard = Parent as FendeTroDlg;
                CWizConfig config = wizard.UserData as CWizConfig; //pass as an FendeTroConfig.
                string msg;

                //We can do this because C# uses Visible instead of VB's Active state.
                msg = resources.GetString("IDS_REVIEW", ci) + "\r\n\r\n";

                string tmp = resources.GetString("IDS_NX_PROJ", ci) + "\r\n";
                tmp += config.project.strCOBOLProjectName + "\r\n\r\n";

                msg += tmp;

                tmp = resources.GetString("IDS_DLLS", ci) + "\r\n";
                int count = 1;
                // Numbering starts at 1. For two entries a.dll and b.dll this adds the lines "1.
                // a.dll" and "2. b.dll" under the DLL heading.
                foreach (CDLLInfo dllInfo in config.dlls)
                {
                    tmp = tmp + count.ToString() + ". " + dllInfo.strDLLName + "\r\n";
                    count++;
                }
                msg += tmp;

                // Subfolders are appended with a leading backslash, so a location of C:\out gives
                // C:\out\MIBProxy\MIBProxy.cbl.
                string strPath = config.project.strOutputLocation; //where our files are located.
                string strPath_MIBProxy;
                string strPath_MOBProxy;
                string strPath_Trigger;
                string strUnmanagedProxy;

                // The stored paths name the .cbl source files, while the summary shows the
                // .cblproj project files in the same folders.
                config.project.strMIBPath = strPath + "\\MIBProxy\\MIBProxy.cbl";
                config.project.strMOBPath = strPath + "\\MOBProxy\\MOBProxy.cbl";
                {
                    strPath_MIBProxy = "\r\n" + resources.GetString("IDS_MIBPROXY", ci) + "\r\n" + strPath + "\\MIBProxy\\MIBProxy.cblproj\r\n";
                    strPath_MOBProxy = "\r\n" + resources.GetString("IDS_MOBPROXY", ci) + "\r\n" + strPath + "\\MOBProxy\\MOBProxy.cblproj\r\n";
                    msg += strPath_MIBProxy + strPath_MOBProxy;
                }

                config.project.strMGDTriggerPath = strPath + "\\Trigger\\Trigger.cbl";
                {
                    strPath_Trigger = "\r\n" + resources.GetString("IDS_TRIGGER", ci) + "\r\n" + strPath + "\\Trigger\\Trigger.cblproj\r\n";
                    msg += strPath_Trigger;
                }
                
                // Both unmanaged sources share one UnmanagedProxy folder. For this entry the
                // summary lists only the folder, not a project file.
                config.project.strUIBPath = strPath + "\\UnmanagedProxy\\UIBProxy.cbl";
                config.project.strUOBPath = strPath + "\\UnmanagedProxy\\UOBProxy.cbl";
                {
                    strUnmanagedProxy = "\r\n" + resources.GetString("IDS_UMPROXY", ci) + "\r\n" + strPath + "\\UnmanagedProxy";
                    msg += strUnmanagedProxy;
                }

                // The text is assigned only after every section has been appended, so the page
                // shows the complete summary in one step.
                IntroText = msg;
            }
        }

    }//end class
}//end namespace
