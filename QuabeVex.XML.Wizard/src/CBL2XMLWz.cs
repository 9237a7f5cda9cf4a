/*
 * Runs a wizard dialog, then turns the choices it gathered into a command line for the external
 * cbl2xml.exe tool, runs that tool with no window, waits for it and reports the result.
 * SharedWizData is the state shared between the steps: Main creates it and sets its defaults,
 * hands it to the dialog as UserData, and reads its fields back once the dialog closes with OK.
 * ProcessSpaceyFilename quotes each path placed on the command line. UserDeclinesTarget checks a
 * target path, asking the user about an existing file or a missing folder and creating that
 * folder. If the tool fails, the user may open its log in Notepad.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using QuabeVex.FendeTro;


namespace QuabeVex.XML.Wizard
{

    public class CBL2XMLWz
    {
        /// <summary>
        /// Looks up resources by the CBL2XMLWz type; every message and caption below comes from
        /// here, and Connect builds its own manager on the same type.
        /// </summary>
        private static ResourceManager resources = new ResourceManager (typeof (CBL2XMLWz));
        /// <summary>
        /// Captured once, when the type is first initialised, so a later change to the thread
        /// culture is not seen.
        /// </summary>
        private static CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        public CBL2XMLWz ()
        {
        }
        /// <summary>
        /// Strips any quotes out of the filename and then surrounds it
        /// with quotes again if the filename has spaces in it.
        /// </summary>
        public static string ProcessSpaceyFilename (string strFilename)
        {
            
            // Each pass removes one double quote and searches again from the start, so every quote
            // goes: "\"C:\My Dir\a.cbl\"" becomes C:\My Dir\a.cbl before the space check below.
            for (int iIndex = strFilename.IndexOf("\""); iIndex != -1;
                        iIndex = strFilename.IndexOf("\""))
            {
                    strFilename = strFilename.Remove(iIndex, 1);
            }
            // Only the space character triggers quoting: C:\My Dir\a.cbl is returned wrapped in
            // quotes, while a.cbl comes back as it is.
            if (strFilename.IndexOf(' ') != -1)
            {
                // Since there are spaces in the filename escape it.
                strFilename = "\"" + strFilename + "\"";
            }
            return strFilename;
        }

        /// <summary>
        /// Returns true only when the user answers No to one of the two prompts. When bPrompt is
        /// false nothing is shown and a missing folder is created silently; an exception from
        /// CreateDirectory reaches the caller.
        /// </summary>
        public static bool UserDeclinesTarget (string strFilename, 
                                        bool bPrompt)
        {
            bool fileExist = File.Exists(strFilename);
            string strQues;
            if (bPrompt)
            {
                if (fileExist)
                {
                    strQues = string.Format(resources.GetString("IDS_FILE_EXISTS", ci), 
                       strFilename);

                    if (MessageBox.Show (strQues, 
                                        resources.GetString ("IDS_WARNING", ci),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                        return true;
                }
            }
            // For a bare name such as out.xsd the directory part is empty, so the folder check is
            // skipped.
            string path = Path.GetDirectoryName(strFilename);
            if (!string.IsNullOrEmpty (path) && !Directory.Exists (path))
            {
                if (bPrompt)
                {
                    strQues = string.Format (resources.GetString ("IDS_INVALID_DIR", ci), 
                        path);
                    if (MessageBox.Show (strQues, 
                                        resources.GetString ("IDS_WARNING", ci),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                        return true;
                }
                // Reached after a Yes answer, or at once when prompting is off.
                Directory.CreateDirectory (path);
            }
            return false;
        }

        public static void Main ()
        {
            // The dialog carries this object as UserData; after OK its fields are the only input
            // used to build the tool's arguments.
            SharedWizData swd = new SharedWizData ();
            ProcessStartInfo startInfo;
            Process proc;
            FendeTroDlg dlg = new FendeTroDlg ();

            // These are set before the dialog is shown, so they are the starting values:
            // conversion from COBOL to XML, with the count option on.
            swd.Operation = SharedWizData.OP_TYPE.OP_CBL2XML;
            swd.CountIn = true;
            dlg.UserData = swd;

            /* Add our Pages */

            WizIntroPage p1 = new WizIntroPage ();
            dlg.AddFendeTroPage (p1);

            WizSelectPage p2 = new WizSelectPage ();
            dlg.AddFendeTroPage (p2);

            WizSourcePage p3 = new WizSourcePage ();
            dlg.AddFendeTroPage (p3);

            WizAdvancedPage p4 = new WizAdvancedPage();
            dlg.AddFendeTroPage(p4);

            WizOutputPage p5 = new WizOutputPage ();
            dlg.AddFendeTroPage (p5);

            WizFinalPage p6 = new WizFinalPage ();
            dlg.AddFendeTroPage (p6);

            /* Display Wizard */

            DialogResult result = dlg.ShowDialog ();
            // Any other dialog result ends Main without running the tool.
            if (result == DialogResult.OK)
            {
                // The tool is given as a bare file name, so where it is found depends on the
                // current directory and search path. Arguments starts as an empty string.
                startInfo = new ProcessStartInfo ("cbl2xml.exe", "");
                startInfo.CreateNoWindow = true;
                startInfo.ErrorDialog = true;
                startInfo.UseShellExecute = false;
                
                // In each branch the first option that is present assigns Arguments and the later
                // ones append. Example: directory file my.dir, prefix ab, no map or targets,
                // CountIn true gives " -d my.dir -p \"ab\"".
                switch (swd.Operation)
                {
                    case SharedWizData.OP_TYPE.OP_CBL2XML:
                        if (swd.SourceDIRFilename != "")
                            startInfo.Arguments = " -d " + 
                                    ProcessSpaceyFilename (swd.SourceDIRFilename);

                        if (swd.MapFilename != "")
                            startInfo.Arguments += " -m " + 
                                    ProcessSpaceyFilename (swd.MapFilename);

                        // The prefix is always quoted after its own quotes are stripped, so a\"b
                        // becomes "ab".
                        if (swd.Prefix != "")
                            startInfo.Arguments += " -p \"" + swd.Prefix.Replace ("\"", "") + "\"";
                        if (swd.TargetCOBOLFilename != "")
                            startInfo.Arguments += " -c " + 
                                    ProcessSpaceyFilename (swd.TargetCOBOLFilename);

                        if (swd.TargetXSDFilename != "")
                            startInfo.Arguments += " -x " + 
                                ProcessSpaceyFilename (swd.TargetXSDFilename);

                        // The option is added only when CountIn has been cleared, because true is
                        // the default.
                        if (!swd.CountIn)
                            startInfo.Arguments += " -nocountin ";

                        break;

                    case SharedWizData.OP_TYPE.OP_XML2CBL:
                        if (swd.Prefix != "")
                            startInfo.Arguments = " -p \"" + swd.Prefix.Replace ("\"", "") + "\"";

                        if (swd.TargetCOBOLFilename != "")
                            startInfo.Arguments += " -c " + 
                                    ProcessSpaceyFilename (swd.TargetCOBOLFilename);

                        if (!swd.CountIn)
                            startInfo.Arguments += " -nocountin ";

                        break;

                    // Both validation modes pass only -v ahead of the source file.
                    case SharedWizData.OP_TYPE.OP_VALXML:
                    case SharedWizData.OP_TYPE.OP_VALXSD:
                        startInfo.Arguments = " -v ";
                        break;
                }

                // The source file always comes last. Continuing the example with source src.xml: "
                // -d my.dir -p \"ab\" src.xml -noprompt -log". An empty SourceFilename adds only a
                // space.
                startInfo.Arguments = startInfo.Arguments + " " +
                    ProcessSpaceyFilename (swd.SourceFilename) + " -noprompt -log";

                try
                {
                    // WaitForExit blocks this thread until the tool ends, so ExitCode is read only
                    // after it has exited; a failure to start is caught at the end of Main.
                    proc = Process.Start (startInfo);
                    proc.WaitForExit ();

                    string strResult = "";
                    switch (swd.Operation)
                    {
                        case SharedWizData.OP_TYPE.OP_CBL2XML:
                        case SharedWizData.OP_TYPE.OP_XML2CBL:
                            // Any nonzero exit code counts as failure. The conversion error text
                            // takes no file name, while both validation texts do.
                            if (proc.ExitCode != 0)
                                strResult = resources.GetString ("IDS_ERROR_CONVERT", ci);
                            else
                                strResult = string.Format (
                                            resources.GetString ("IDS_SUCCESS_CONVERT", ci),
                                             swd.SourceFilename);
                            break;

                        case SharedWizData.OP_TYPE.OP_VALXML:
                        case SharedWizData.OP_TYPE.OP_VALXSD:
                            if (proc.ExitCode != 0)
                                strResult = string.Format (
                                            resources.GetString ("IDS_ERROR_VALIDATE", ci),
                                             swd.SourceFilename);
                            else
                                strResult = string.Format (
                                            resources.GetString ("IDS_SUCCESS_VALIDATE", ci),
                                             swd.SourceFilename);
                            break;
                    }

                    /* Simple Success or Error Message Box */

                    if (proc.ExitCode == 0)
                    {
                        result = MessageBox.Show
                          (strResult, 
                           resources.GetString ("IDS_SUCCESS", ci),
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // The Yes/No buttons ask whether to view the log.
                        result = MessageBox.Show
                          (strResult, 
                           resources.GetString ("IDS_ERROR", ci),
                           MessageBoxButtons.YesNo, MessageBoxIcon.Error);   
                        if (result == DialogResult.Yes)
                        {
                            // The user wants to see the error.
                            try
                            {
                                // The finished tool process is disposed before startInfo is
                                // reused. Notepad therefore also starts with no shell execution,
                                // and cbl2xml.log is a relative name resolved from the current
                                // directory.
                                proc.Dispose ();
                                startInfo.FileName = "notepad.exe";
                                startInfo.Arguments = "cbl2xml.log";
                                // Notepad is not waited for; proc now refers to it and is disposed
                                // below.
                                proc = Process.Start(startInfo);

                            }
                            catch (Exception e)
                            {
                               MessageBox.Show(e.Message);
                            }
                            
                        }
 
                    }
                    proc.Dispose ();

                }
                catch (Exception e)
                {
                    MessageBox.Show (e.Message);
                }
            }
        }
    }

    /// <summary>
    /// Holds the wizard's choices. Each string starts as "", and Main treats "" as not set; it does
    /// not test for null.
    /// </summary>
    public class SharedWizData
    {
        /// <summary>
        /// Main handles all four values in both of its switches, and the two validation values are
        /// treated alike.
        /// </summary>
        public enum OP_TYPE {OP_CBL2XML, OP_XML2CBL, OP_VALXML, OP_VALXSD};
        private OP_TYPE Op;
        private string strSourceFilename = "";
        private string strSourceDIRFilename = "";
        private string strTargetCOBOLFilename = "";
        private string strTargetXSDFilename = "";
        private string strMAPFilename = "";
        private string strPREFIX = "";
        /// <summary>
        /// Starts true, so -nocountin is passed only when the option is turned off.
        /// </summary>
        private bool bCountIn = true;

        public SharedWizData ()
        {
        }

        public OP_TYPE Operation
        {
            get {return Op;}
            set {Op = value;}
        }

        public string SourceFilename
        {
            get {return strSourceFilename;}
            set {strSourceFilename = value;}
        }

        public string SourceDIRFilename
        {
            get {return strSourceDIRFilename;}
            set {strSourceDIRFilename = value;}
        }

        public string TargetCOBOLFilename
        {
            get {return strTargetCOBOLFilename;}
            set {strTargetCOBOLFilename = value;}
        }

        public string TargetXSDFilename
        {
            get {return strTargetXSDFilename;}
            set {strTargetXSDFilename = value;}
        }

        public string MapFilename
        {
            get {return strMAPFilename;}
            set {strMAPFilename = value;}
        }

        public string Prefix
        {
            get {return strPREFIX;}
            set {strPREFIX = value;}
        }

        public bool CountIn
        {
            get {return bCountIn;}
            set {bCountIn = value;}
        }

    }
}
