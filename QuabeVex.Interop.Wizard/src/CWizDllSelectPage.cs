using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using QuabeVex.Interop.Discovery;
using QuabeVex.Interop.DB;
using QuabeVex.Interop.Utility;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;


namespace QuabeVex.Interop.Wizard
{
    /// <summary>
    /// DLLSelectPage - Derived from FendeTroIntPage
    /// </summary>
    public class CWizDllSelectPage : QuabeVex.FendeTro.FendeTroIntPage
    {
        //Members
        ResourceManager resources = new ResourceManager(typeof(CWizDllSelectPage));
        /// <summary>
        /// Captured once when the page is built. Every resource lookup below passes this culture,
        /// so a later culture change on the thread does not affect this page.
        /// </summary>
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Built in code rather than in InitializeComponent, so the constructor configures it and
        /// adds it to Controls itself.
        /// </summary>
        ListView listView = new ListView();

        private QuabeVex.Interop.Wizard.CWizScreensetPage.TextBoxExt txtDllFilename;
        private System.Windows.Forms.Button btnDllAdd;
        private System.Windows.Forms.OpenFileDialog dlgOpenDLL;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDLLFilename;

        /// <summary>
        /// DLLSelectPage - Default Constructor
        /// </summary>
        public CWizDllSelectPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DLLSelectPage - Overloaded Constructor
        /// </summary>
        /// <param name="wizard">FendeTroDlg instance</param>
        public CWizDllSelectPage(ref FendeTroDlg wizard)
        {
            InitializeComponent();

            this.HelpID = 131176u;
            // The help file is looked up in the COBOL bin directory. HelpID selects this page's
            // topic in it.
            this.HelpPath = Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

            //set the wizard
            Parent = wizard;

            HeadingText = resources.GetString("IDS_HEADER", ci);
            SubHeadingText = resources.GetString("IDS_SUBHEADER", ci);

            //setup the dialog structures for browsing through the filesystem.
            dlgOpenDLL.InitialDirectory = "";
            dlgOpenDLL.DefaultExt = "*.dll";
            // Replaces the filter set in InitializeComponent with the IDS_DLL_FILTER string.
            dlgOpenDLL.Filter = resources.GetString("IDS_DLL_FILTER",ci);

            //LISTVIEW CONTROL CODE
            listView.Bounds = new Rectangle(new Point(24, 96), new Size(552, 186));
            listView.Items.Clear();
            listView.View = View.Details;
            listView.LabelEdit = false;
            // Multi-select lets one Delete key press remove several rows in listView_KeyUp.
            listView.MultiSelect = true;
            listView.AllowColumnReorder = false;
            listView.FullRowSelect = true;
            listView.GridLines = true;
            // No sorting keeps rows in the order they were added. OnNextClick copies that order
            // into config.dlls, so the first row whose file exists names the MFDll in BuildApplication.
            listView.Sorting = SortOrder.None;

            // Create columns for the items and subitems.
            //Width of the columns is 1/5 and 3/5 of the total list width.
            listView.Columns.Add(resources.GetString("IDS_DLL_NAME", ci), listView.Width / 5, HorizontalAlignment.Left);
            // The division happens before the multiply. A width of 552 gives columns of 110, 330
            // and 110 pixels.
            listView.Columns.Add(resources.GetString("IDS_DLL_PATH", ci), listView.Width / 5 * 3, HorizontalAlignment.Left);
            listView.Columns.Add(resources.GetString("IDS_DLL_MODIFIED", ci), listView.Width / 5, HorizontalAlignment.Left);
            
            // Looked up again with ci, replacing the text that InitializeComponent resolved with
            // the UI culture.
            this.lblDLLFilename.Text = resources.GetString("lblDLLFilename.Text", ci);


            //KeyDown sink for List View control
            listView.KeyUp += new KeyEventHandler(listView_KeyUp);

            //Finally add the DLL Listview control to the Page after all other controls have been added
            this.Controls.Add(listView);
        }

        /// <summary>
        /// Dispose() - override to dispose of the various member objects
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected override void Dispose(bool disposing)
        {
            // listView is not held in components. It is disposed as a child control by
            // base.Dispose.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuabeVex.Interop.Wizard.CWizDllSelectPage));
            this.txtDllFilename = new QuabeVex.Interop.Wizard.CWizScreensetPage.TextBoxExt();
            this.btnDllAdd = new System.Windows.Forms.Button();
            this.lblDLLFilename = new System.Windows.Forms.Label();
            this.dlgOpenDLL = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // txtDllFilename
            // 
            this.txtDllFilename.AccessibleDescription = resources.GetString("txtDllFilename.AccessibleDescription");
            this.txtDllFilename.AccessibleName = resources.GetString("txtDllFilename.AccessibleName");
            this.txtDllFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDllFilename.Anchor")));
            this.txtDllFilename.AutoSize = ((bool)(resources.GetObject("txtDllFilename.AutoSize")));
            this.txtDllFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDllFilename.BackgroundImage")));
            this.txtDllFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDllFilename.Dock")));
            this.txtDllFilename.Enabled = ((bool)(resources.GetObject("txtDllFilename.Enabled")));
            this.txtDllFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtDllFilename.Font")));
            this.txtDllFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDllFilename.ImeMode")));
            this.txtDllFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtDllFilename.Location")));
            this.txtDllFilename.MaxLength = ((int)(resources.GetObject("txtDllFilename.MaxLength")));
            this.txtDllFilename.Multiline = ((bool)(resources.GetObject("txtDllFilename.Multiline")));
            this.txtDllFilename.Name = "txtDllFilename";
            this.txtDllFilename.PasswordChar = ((char)(resources.GetObject("txtDllFilename.PasswordChar")));
            this.txtDllFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDllFilename.RightToLeft")));
            this.txtDllFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDllFilename.ScrollBars")));
            this.txtDllFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtDllFilename.Size")));
            this.txtDllFilename.TabIndex = ((int)(resources.GetObject("txtDllFilename.TabIndex")));
            this.txtDllFilename.Text = resources.GetString("txtDllFilename.Text");
            this.txtDllFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDllFilename.TextAlign")));
            this.txtDllFilename.Visible = ((bool)(resources.GetObject("txtDllFilename.Visible")));
            this.txtDllFilename.WordWrap = ((bool)(resources.GetObject("txtDllFilename.WordWrap")));
            this.txtDllFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDllFilename_KeyDown);
            // 
            // btnDllAdd
            // 
            this.btnDllAdd.AccessibleDescription = resources.GetString("btnDllAdd.AccessibleDescription");
            this.btnDllAdd.AccessibleName = resources.GetString("btnDllAdd.AccessibleName");
            this.btnDllAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDllAdd.Anchor")));
            this.btnDllAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDllAdd.BackgroundImage")));
            this.btnDllAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDllAdd.Dock")));
            this.btnDllAdd.Enabled = ((bool)(resources.GetObject("btnDllAdd.Enabled")));
            this.btnDllAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDllAdd.FlatStyle")));
            this.btnDllAdd.Font = ((System.Drawing.Font)(resources.GetObject("btnDllAdd.Font")));
            this.btnDllAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnDllAdd.Image")));
            this.btnDllAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDllAdd.ImageAlign")));
            this.btnDllAdd.ImageIndex = ((int)(resources.GetObject("btnDllAdd.ImageIndex")));
            this.btnDllAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDllAdd.ImeMode")));
            this.btnDllAdd.Location = ((System.Drawing.Point)(resources.GetObject("btnDllAdd.Location")));
            this.btnDllAdd.Name = "btnDllAdd";
            this.btnDllAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDllAdd.RightToLeft")));
            this.btnDllAdd.Size = ((System.Drawing.Size)(resources.GetObject("btnDllAdd.Size")));
            this.btnDllAdd.TabIndex = ((int)(resources.GetObject("btnDllAdd.TabIndex")));
            this.btnDllAdd.Text = resources.GetString("btnDllAdd.Text");
            this.btnDllAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDllAdd.TextAlign")));
            this.btnDllAdd.Visible = ((bool)(resources.GetObject("btnDllAdd.Visible")));
            this.btnDllAdd.Click += new System.EventHandler(this.btnDllAdd_Click);
            // 
            // lblDLLFilename
            // 
            this.lblDLLFilename.AccessibleDescription = resources.GetString("lblDLLFilename.AccessibleDescription");
            this.lblDLLFilename.AccessibleName = resources.GetString("lblDLLFilename.AccessibleName");
            this.lblDLLFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDLLFilename.Anchor")));
            this.lblDLLFilename.AutoSize = ((bool)(resources.GetObject("lblDLLFilename.AutoSize")));
            this.lblDLLFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDLLFilename.Dock")));
            this.lblDLLFilename.Enabled = ((bool)(resources.GetObject("lblDLLFilename.Enabled")));
            this.lblDLLFilename.Font = ((System.Drawing.Font)(resources.GetObject("lblDLLFilename.Font")));
            this.lblDLLFilename.Image = ((System.Drawing.Image)(resources.GetObject("lblDLLFilename.Image")));
            this.lblDLLFilename.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDLLFilename.ImageAlign")));
            this.lblDLLFilename.ImageIndex = ((int)(resources.GetObject("lblDLLFilename.ImageIndex")));
            this.lblDLLFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDLLFilename.ImeMode")));
            this.lblDLLFilename.Location = ((System.Drawing.Point)(resources.GetObject("lblDLLFilename.Location")));
            this.lblDLLFilename.Name = "lblDLLFilename";
            this.lblDLLFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDLLFilename.RightToLeft")));
            this.lblDLLFilename.Size = ((System.Drawing.Size)(resources.GetObject("lblDLLFilename.Size")));
            this.lblDLLFilename.TabIndex = ((int)(resources.GetObject("lblDLLFilename.TabIndex")));
            this.lblDLLFilename.Text = resources.GetString("lblDLLFilename.Text");
            this.lblDLLFilename.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDLLFilename.TextAlign")));
            this.lblDLLFilename.Visible = ((bool)(resources.GetObject("lblDLLFilename.Visible")));
            // 
            // dlgOpenDLL
            // 
            this.dlgOpenDLL.DefaultExt = "*.dll";
            this.dlgOpenDLL.Filter = resources.GetString("dlgOpenDLL.Filter");
            this.dlgOpenDLL.Multiselect = true;
            this.dlgOpenDLL.Title = resources.GetString("dlgOpenDLL.Title");
            // 
            // CWizDllSelectPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblDLLFilename);
            this.Controls.Add(this.btnDllAdd);
            this.Controls.Add(this.txtDllFilename);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CWizDllSelectPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.VisibleChanged += new System.EventHandler(this.CWizDllSelectPage_VisibleChanged);
            this.Controls.SetChildIndex(this.txtDllFilename, 0);
            this.Controls.SetChildIndex(this.btnDllAdd, 0);
            this.Controls.SetChildIndex(this.lblDLLFilename, 0);
            this.ResumeLayout(false);

        }

        //Populates the controls if possible from the serialized structures or objects.
        private void InitializeFromConfig()
        {
            FendeTroDlg wizard = Parent as FendeTroDlg;
            //just deal with the local structure if possible, String empty indicates serialization isn't turned on.
            CWizConfig config = wizard.UserData as CWizConfig; //pass as an FendeTroConfig.
            // Returning here keeps the rows already in the list, so entries made earlier in the
            // session remain.
            if ((config.project.strPersistPath == "") || (config.dlls == null))
                return;

            // Cleared before reloading so that showing the page again does not trip the duplicate
            // check in AddDLLItem for every saved entry.
            listView.Items.Clear();

            foreach (CDLLInfo dll in config.dlls)
            {
                // A missing file stays listed with the not-found text as its path and Tag, and an
                // empty date. All missing files share that text, so only the first passes the
                // duplicate check.
                if (File.Exists(dll.strDLLPath))
                    AddDLLItem(System.IO.Path.GetFileName(dll.strDLLPath), dll.strDLLPath, System.IO.File.GetLastWriteTime(dll.strDLLPath).ToShortDateString());
                else
                    AddDLLItem(System.IO.Path.GetFileName(dll.strDLLPath), resources.GetString("IDS_FILE_NO_FOUND", ci), "");
            }
        }

        /// <summary>
        /// AddDLLItem()
        /// </summary>
        /// <param name="strDLLName">String containing the name of the DLL to add</param>
        /// <param name="strDLLFullPath">String containing the full path of the DLL to add</param>
        /// <param name="strModified">String containing the modified date of the DLL file</param>
        private void AddDLLItem(string strDLLName, string strDLLFullPath, string strModified)
        {
            /*check for DLLs in the list already*/
            foreach (ListViewItem listViewItem in listView.Items)
            {
                // Duplicates are matched on the exact path text, so the check is case-sensitive.
                if (listViewItem.SubItems[1].Text == strDLLFullPath)
                {
                    MessageBox.Show(string.Format(resources.GetString("IDS_DLL_ADDED_MSG", ci), strDLLFullPath),
                        resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return; //already added to the list
                }
            }

            ListViewItem item;
            try
            {
                item = new ListViewItem(strDLLName, 0);
                //Placing the Partially qualified and full paths in the listview structure for future use.
                //currently using just the full path, will be useful to use the partially qualified name though. 
                item.SubItems.Add(strDLLFullPath);
                item.SubItems.Add(strModified);
                // OnNextClick reads the path from Tag, not from the second column.
                item.Tag = strDLLFullPath;
                listView.Items.Add(item);
                //The first time we add the listview dims are corrupted.
                if (listView.Items.Count == 1)
                    listView.Refresh();
            }
            catch (Exception e)
            {
                // On any failure the row is not added and the exception message is shown.
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// BuildApplication() - Builds up the Application from the DLLs and Programs
        /// </summary>
        /// <param name="config"></param>
        private void BuildApplication(ref CWizConfig config)
        {
            //Fill it in
            MFDll myDLL = new MFDll(config.dlls[0].strDLLName);

            //Parse the dlls
            foreach(CDLLInfo dll in config.dlls)
                myDLL.Parse(dll.strDLLPath);

            //set the application
            //We don't need to wait till the final button is pressed.
            config.Application.DLL = myDLL;

            //create an assembly and add the programs
            MFAssembly assembly = new MFAssembly("TempName","./bin/Debug");

            // Create our parser
            CobolProgramParser parser = new CobolProgramParser();
            string file;

            // Create our status - this is useful to see any problems with the new code
            Status status = new Status();
            //for some reason IdyFiles are null with C#, so
            //a temp workaround is in place
            CobolProgram prog;
            IEnumerator FilenameEnumerator;
            // IdyFiles is used when present, otherwise arrIdyFiles. One of the two must be
            // non-null or GetEnumerator throws.
            if(config.project.IdyFiles !=null)
                FilenameEnumerator = config.project.IdyFiles.GetEnumerator();
            else FilenameEnumerator = config.project.arrIdyFiles.GetEnumerator();

            while(FilenameEnumerator.MoveNext())
            {
                // use the filenames in this project to parse the code
                file = FilenameEnumerator.Current as string;

                // status is checked after each Parse. A program that fails is left out and the
                // loop moves on without a message.
                prog = parser.Parse(file, ref status);

                // If we are successfull, use this code
                if (status.OK)
                {
                    assembly.AddProgram(prog);
                }
            }
            // Set only after every file is processed. If a parse throws, config.Application.DLL
            // has already been replaced but Assembly has not.
            config.Application.Assembly = assembly;
        }

        /// <summary>
        /// OnNextClick() - Overridden to provide OnNextClick validations.
        /// </summary>
        /// <returns>FendeTroPage object</returns>
        public override FendeTroPage OnNextClick()
        {
            //validation
            if (listView.Items.Count == 0)
            {
                MessageBox.Show(resources.GetString("IDS_VALID_DLL_MSG", ci),
                    resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The wizard stays on this page until at least one library is listed.
                return this;
            }

            FendeTroDlg wizard = Parent as FendeTroDlg;
            CWizConfig config = wizard.UserData as CWizConfig; //pass as an FendeTroConfig.
            // Without a config the page stays put.
            if (config != null)
            {
                try
                {
                    // One entry per row, except a row whose Tag reads "FILE NOT FOUND", in any
                    // case: a saved DLL that is gone is left out.
                    ArrayList dlls = new ArrayList();
                    string path;
                    foreach (ListViewItem item in listView.Items)
                    {
                        path = item.Tag as string;
                        if (path.ToUpper() != "FILE NOT FOUND")
                            dlls.Add(new CDLLInfo(System.IO.Path.GetFileName(path), path));
                    }
                    config.dlls = (CDLLInfo[]) dlls.ToArray(typeof(CDLLInfo));
                    BuildApplication(ref config);
                }
                catch (Exception e)
                {
                    // Any failure while collecting or building is shown, and the wizard stays
                    // on this page.
                    MessageBox.Show(e.Message);
                    return this;
                }

                //return the next page as this operation has been completed.
                return NextPage;
            }

            return this;  //return this, as we should be done.
        }

        /// <summary>
        /// click() - Event handler for the Add DLL button
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void btnDllAdd_Click(object sender, System.EventArgs e)
        {
            // Get the location of the project DLL source to point dlgOpenDLL to that location
            if (dlgOpenDLL.InitialDirectory == "")
            {
                FendeTroDlg wizard = Parent as FendeTroDlg;
                CWizConfig config = wizard.UserData as CWizConfig; //pass as an FendeTroConfig.
                // Set only when no directory is set. VisibleChanged clears it each time the page
                // is shown, so the first browse of each visit starts in the Visual Studio
                // project's folder.
                if (config != null)
                    dlgOpenDLL.InitialDirectory = System.IO.Path.GetDirectoryName(config.VSproject.FileName);
            }

            //Validation
            dlgOpenDLL.CheckFileExists = true;
            dlgOpenDLL.CheckPathExists = true;
            if (dlgOpenDLL.ShowDialog() == DialogResult.OK)
            {
                string msg;
                // Multiselect is on, so several files can come back. Each one is checked and added
                // on its own.
                foreach (string strDLLPath in dlgOpenDLL.FileNames)
                {
                    if (strDLLPath.Length == 0)
                        continue;//weird case.
                    // The extension test ignores case. Any other extension gets one message per
                    // file and is skipped.
                    if (Path.GetExtension(strDLLPath).ToUpper() == ".DLL")
                        AddDLLItem(Path.GetFileName(strDLLPath), strDLLPath, File.GetLastWriteTime(strDLLPath).ToShortDateString());
                    else
                    {
                        msg = string.Format(resources.GetString("IDS_INVALID_DLL", ci), Path.GetFileName(strDLLPath));
                        MessageBox.Show(msg, resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }


        /// <summary>
        /// listView_KeyUp() - sink for removing entries from the Listview
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs object</param>
        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (ListViewItem item in listView.SelectedItems)
                    listView.Items.Remove(item);
            }
            // Marked handled for every key released, not only Delete.
            e.Handled = true;
        }

        /// <summary>
        /// txtDllFilename_KeyDown() - sink for Enter keydown events
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">KeyEventArgs object</param>
        private void txtDllFilename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter is consumed here whether or not the path turns out valid.
                e.Handled = true;
                string strRelativeDLLPath = txtDllFilename.Text;
                // Empty text is ignored without a message.
                if (strRelativeDLLPath.Length == 0)
                    return;

                bool bValidDLL = false;
                // A name without a .dll extension, in any case, falls through with bValidDLL false
                // and gets the invalid-path message.
                if (Path.GetExtension(strRelativeDLLPath).ToUpper() == ".DLL")
                {
                    // A relative name resolves against the process's current directory. With
                    // C:\work current, lib\a.dll becomes C:\work\lib\a.dll.
                    if (Path.IsPathRooted(strRelativeDLLPath) == false)
                        strRelativeDLLPath = Path.Combine(Directory.GetCurrentDirectory(), strRelativeDLLPath);

                    if (File.Exists(strRelativeDLLPath))
                    {
                        // GetFullPath collapses segments such as ".." before the duplicate check
                        // sees the path.
                        AddDLLItem(Path.GetFileName(strRelativeDLLPath), Path.GetFullPath(strRelativeDLLPath), File.GetLastWriteTime(strRelativeDLLPath).ToShortDateString());
                        // The box is cleared only on success. A bad path stays there to be
                        // corrected.
                        txtDllFilename.Text = "";
                        bValidDLL = true;
                    }
                    else
                        bValidDLL = false;
                }

                if (bValidDLL == false)
                {
                    MessageBox.Show(resources.GetString("IDS_INVALID_DLL_PATH", ci),
                        resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// CWizDllSelectPage_VisibleChanged() -
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void CWizDllSelectPage_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                // Reloads the list from config each time the page is shown.
                InitializeFromConfig();
                dlgOpenDLL.InitialDirectory = "";
            }
        }

    }//end class
}//end namespace
