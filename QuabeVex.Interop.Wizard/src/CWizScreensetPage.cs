/*
 * Lets the user build a list of screenset (.gs) files, added through a multi-select open dialog or
 * by typing a path and pressing Enter, and pairs each with a target copybook path that a
 * double-click can change. On Next, each row still marked dirty is backed up to a ".old" copy and
 * then converted by running dswin.exe, found through a registry key, with "/ga" arguments. A
 * CScreenset kept in each row's Tag holds the source path and the dirty flag, so rows already
 * converted are skipped on a later Next. Showing the page again resets the progress display and
 * prompt text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.Diagnostics;

using Microsoft.Win32;
using QuabeVex.FendeTro;


namespace QuabeVex.Interop.Wizard
{
	public class CWizScreensetPage : QuabeVex.FendeTro.FendeTroIntPage
	{
		private System.Windows.Forms.ProgressBar progressBuild;
		private System.Windows.Forms.Label lblBuildProgress;
		private System.Windows.Forms.Button btnGsAdd;
		/// <summary>
		/// Uses TextBoxExt so that Enter reaches txtGsFilename_KeyDown.
		/// </summary>
		private CWizScreensetPage.TextBoxExt txtGsFilename;
		private System.Windows.Forms.OpenFileDialog dlgOpenGS;
		private System.Windows.Forms.SaveFileDialog dlgSaveGS;
		private ResourceManager resources = new ResourceManager(typeof(CWizScreensetPage));
		private CultureInfo ci = Thread.CurrentThread.CurrentCulture;
		/// <summary>
		/// Created in code rather than by the designer, so the constructor sets its bounds, columns
		/// and handlers.
		/// </summary>
		private ListView listView = new ListView();
		
		public class TextBoxExt : TextBox
		{
			/// <summary>
			/// Reporting Enter as an input key makes the text box keep it, so KeyDown sees it
			/// instead of the form treating it as a dialog key.
			/// </summary>
			protected override bool IsInputKey(Keys keyData)
			{
				if (keyData == Keys.Enter) 
				{
					return true; 
				}
				else
				{
					return base.IsInputKey(keyData);
				}
			}
		}

		public class CScreenset
		{
			public string strGSFilename;
			/// <summary>
			/// Starts true so a new row is converted on the first Next; ConvertScreensets clears
			/// it, and a changed target path sets it again.
			/// </summary>
			public bool IsDirty = true;

			public CScreenset(){}
			
			public CScreenset(string strFilename)
			{
				strGSFilename= strFilename;
			}
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CWizScreensetPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.HelpID = 131174;
			this.HelpPath = System.IO.Path.Combine(QuabeVex.FendeTro.FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

			progressBuild.Visible = false;
			lblBuildProgress.Text = resources.GetString("IDS_SELECT_PROMPT", ci);
			HeadingText = resources.GetString("IDS_HEADING", ci);
			SubHeadingText = resources.GetString("IDS_SUBHEADING", ci);

			dlgOpenGS.InitialDirectory = "";
			dlgOpenGS.DefaultExt = "*.gs";
			dlgOpenGS.Filter = resources.GetString("IDS_OPEN_FILTER", ci);
			// Runs after InitializeComponent, so it replaces the designer's "*.gs" default for the
			// save dialog.
			dlgSaveGS.DefaultExt = "*.cpb";
			dlgSaveGS.Filter = resources.GetString("IDS_SAVE_FILTER", ci);

			listView.Bounds = new Rectangle(new Point(24, 96), new Size(552, 186));
			listView.View = System.Windows.Forms.View.Details;
			listView.LabelEdit = false;
			listView.MultiSelect = true;
			listView.AllowColumnReorder = false;
			listView.FullRowSelect = true;
			listView.GridLines = true;
			listView.Sorting = System.Windows.Forms.SortOrder.None;
			// Integer division gives 552 / 5 = 110 for this column and 110 * 4 = 440 for the path
			// column.
			listView.Columns.Add(resources.GetString("IDS_SCREENSET", ci), listView.Width / 5, System.Windows.Forms.HorizontalAlignment.Left);
			listView.Columns.Add(resources.GetString("IDS_CPY_PATH", ci), listView.Width / 5 * 4, System.Windows.Forms.HorizontalAlignment.Left);
			listView.KeyUp += new KeyEventHandler(listView_KeyUp);
			listView.DoubleClick += new EventHandler(listView_DoubleClick);
			this.Controls.Add(listView);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizScreensetPage));
			this.progressBuild = new System.Windows.Forms.ProgressBar();
			this.lblBuildProgress = new System.Windows.Forms.Label();
			this.btnGsAdd = new System.Windows.Forms.Button();
			this.txtGsFilename = new CWizScreensetPage.TextBoxExt();
			this.dlgOpenGS = new System.Windows.Forms.OpenFileDialog();
			this.dlgSaveGS = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// progressBuild
			// 
			this.progressBuild.AccessibleDescription = resources.GetString("progressBuild.AccessibleDescription");
			this.progressBuild.AccessibleName = resources.GetString("progressBuild.AccessibleName");
			this.progressBuild.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("progressBuild.Anchor")));
			this.progressBuild.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("progressBuild.BackgroundImage")));
			this.progressBuild.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("progressBuild.Dock")));
			this.progressBuild.Enabled = ((bool)(resources.GetObject("progressBuild.Enabled")));
			this.progressBuild.Font = ((System.Drawing.Font)(resources.GetObject("progressBuild.Font")));
			this.progressBuild.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("progressBuild.ImeMode")));
			this.progressBuild.Location = ((System.Drawing.Point)(resources.GetObject("progressBuild.Location")));
			this.progressBuild.Maximum = 1;
			this.progressBuild.Name = "progressBuild";
			this.progressBuild.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("progressBuild.RightToLeft")));
			this.progressBuild.Size = ((System.Drawing.Size)(resources.GetObject("progressBuild.Size")));
			this.progressBuild.Step = 1;
			this.progressBuild.TabIndex = ((int)(resources.GetObject("progressBuild.TabIndex")));
			this.progressBuild.Text = resources.GetString("progressBuild.Text");
			this.progressBuild.Visible = ((bool)(resources.GetObject("progressBuild.Visible")));
			// 
			// lblBuildProgress
			// 
			this.lblBuildProgress.AccessibleDescription = resources.GetString("lblBuildProgress.AccessibleDescription");
			this.lblBuildProgress.AccessibleName = resources.GetString("lblBuildProgress.AccessibleName");
			this.lblBuildProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBuildProgress.Anchor")));
			this.lblBuildProgress.AutoSize = ((bool)(resources.GetObject("lblBuildProgress.AutoSize")));
			this.lblBuildProgress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBuildProgress.Dock")));
			this.lblBuildProgress.Enabled = ((bool)(resources.GetObject("lblBuildProgress.Enabled")));
			this.lblBuildProgress.Font = ((System.Drawing.Font)(resources.GetObject("lblBuildProgress.Font")));
			this.lblBuildProgress.Image = ((System.Drawing.Image)(resources.GetObject("lblBuildProgress.Image")));
			this.lblBuildProgress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuildProgress.ImageAlign")));
			this.lblBuildProgress.ImageIndex = ((int)(resources.GetObject("lblBuildProgress.ImageIndex")));
			this.lblBuildProgress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBuildProgress.ImeMode")));
			this.lblBuildProgress.Location = ((System.Drawing.Point)(resources.GetObject("lblBuildProgress.Location")));
			this.lblBuildProgress.Name = "lblBuildProgress";
			this.lblBuildProgress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBuildProgress.RightToLeft")));
			this.lblBuildProgress.Size = ((System.Drawing.Size)(resources.GetObject("lblBuildProgress.Size")));
			this.lblBuildProgress.TabIndex = ((int)(resources.GetObject("lblBuildProgress.TabIndex")));
			this.lblBuildProgress.Text = resources.GetString("lblBuildProgress.Text");
			this.lblBuildProgress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuildProgress.TextAlign")));
			this.lblBuildProgress.Visible = ((bool)(resources.GetObject("lblBuildProgress.Visible")));
			// 
			// btnGsAdd
			// 
			this.btnGsAdd.AccessibleDescription = resources.GetString("btnGsAdd.AccessibleDescription");
			this.btnGsAdd.AccessibleName = resources.GetString("btnGsAdd.AccessibleName");
			this.btnGsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnGsAdd.Anchor")));
			this.btnGsAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGsAdd.BackgroundImage")));
			this.btnGsAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnGsAdd.Dock")));
			this.btnGsAdd.Enabled = ((bool)(resources.GetObject("btnGsAdd.Enabled")));
			this.btnGsAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnGsAdd.FlatStyle")));
			this.btnGsAdd.Font = ((System.Drawing.Font)(resources.GetObject("btnGsAdd.Font")));
			this.btnGsAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnGsAdd.Image")));
			this.btnGsAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGsAdd.ImageAlign")));
			this.btnGsAdd.ImageIndex = ((int)(resources.GetObject("btnGsAdd.ImageIndex")));
			this.btnGsAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnGsAdd.ImeMode")));
			this.btnGsAdd.Location = ((System.Drawing.Point)(resources.GetObject("btnGsAdd.Location")));
			this.btnGsAdd.Name = "btnGsAdd";
			this.btnGsAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnGsAdd.RightToLeft")));
			this.btnGsAdd.Size = ((System.Drawing.Size)(resources.GetObject("btnGsAdd.Size")));
			this.btnGsAdd.TabIndex = ((int)(resources.GetObject("btnGsAdd.TabIndex")));
			this.btnGsAdd.Text = resources.GetString("btnGsAdd.Text");
			this.btnGsAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnGsAdd.TextAlign")));
			this.btnGsAdd.Visible = ((bool)(resources.GetObject("btnGsAdd.Visible")));
			this.btnGsAdd.Click += new System.EventHandler(this.btnGsAdd_Click);
			// 
			// txtGsFilename
			// 
			this.txtGsFilename.AccessibleDescription = resources.GetString("txtGsFilename.AccessibleDescription");
			this.txtGsFilename.AccessibleName = resources.GetString("txtGsFilename.AccessibleName");
			this.txtGsFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtGsFilename.Anchor")));
			this.txtGsFilename.AutoSize = ((bool)(resources.GetObject("txtGsFilename.AutoSize")));
			this.txtGsFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtGsFilename.BackgroundImage")));
			this.txtGsFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtGsFilename.Dock")));
			this.txtGsFilename.Enabled = ((bool)(resources.GetObject("txtGsFilename.Enabled")));
			this.txtGsFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtGsFilename.Font")));
			this.txtGsFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtGsFilename.ImeMode")));
			this.txtGsFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtGsFilename.Location")));
			this.txtGsFilename.MaxLength = ((int)(resources.GetObject("txtGsFilename.MaxLength")));
			this.txtGsFilename.Multiline = ((bool)(resources.GetObject("txtGsFilename.Multiline")));
			this.txtGsFilename.Name = "txtGsFilename";
			this.txtGsFilename.PasswordChar = ((char)(resources.GetObject("txtGsFilename.PasswordChar")));
			this.txtGsFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtGsFilename.RightToLeft")));
			this.txtGsFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtGsFilename.ScrollBars")));
			this.txtGsFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtGsFilename.Size")));
			this.txtGsFilename.TabIndex = ((int)(resources.GetObject("txtGsFilename.TabIndex")));
			this.txtGsFilename.Text = resources.GetString("txtGsFilename.Text");
			this.txtGsFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtGsFilename.TextAlign")));
			this.txtGsFilename.Visible = ((bool)(resources.GetObject("txtGsFilename.Visible")));
			this.txtGsFilename.WordWrap = ((bool)(resources.GetObject("txtGsFilename.WordWrap")));
			this.txtGsFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGsFilename_KeyDown);
			// 
			// dlgOpenGS
			// 
			this.dlgOpenGS.DefaultExt = "*.gs";
			this.dlgOpenGS.Filter = resources.GetString("dlgOpenGS.Filter");
			this.dlgOpenGS.Multiselect = true;
			this.dlgOpenGS.Title = resources.GetString("dlgOpenGS.Title");
			// 
			// dlgSaveGS
			// 
			this.dlgSaveGS.DefaultExt = "*.gs";
			this.dlgSaveGS.Filter = resources.GetString("dlgSaveGS.Filter");
			this.dlgSaveGS.Title = resources.GetString("dlgSaveGS.Title");
			// 
			// CWizScreensetPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btnGsAdd);
			this.Controls.Add(this.txtGsFilename);
			this.Controls.Add(this.progressBuild);
			this.Controls.Add(this.lblBuildProgress);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CWizScreensetPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.CWizScreensetPage_VisibleChanged);
			this.Controls.SetChildIndex(this.lblBuildProgress, 0);
			this.Controls.SetChildIndex(this.progressBuild, 0);
			this.Controls.SetChildIndex(this.txtGsFilename, 0);
			this.Controls.SetChildIndex(this.btnGsAdd, 0);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// The target defaults to a .cpb beside the source; .cpy is used only when no .cpb exists
		/// and a .cpy does, e.g. C:\p\a.gs gives C:\p\a.cpy only if C:\p\a.cpb is absent. The same
		/// path added twice gives two rows.
		/// </summary>
		private void AddGSItem(string strGSFullPath)
		{
			try
			{
				string strGS = Path.GetFileName(strGSFullPath);
				string strCPB = System.IO.Path.ChangeExtension(strGSFullPath, ".cpb");
				if (!System.IO.File.Exists(strCPB) && System.IO.File.Exists(Path.ChangeExtension(strGSFullPath, ".cpy")))
					strCPB = Path.ChangeExtension(strGSFullPath, ".cpy");
				ListViewItem lvi = new ListViewItem(strGS, 0);
				lvi.SubItems.Add(strCPB);
				lvi.Tag = new CScreenset(strGSFullPath);
				listView.Items.Add(lvi);

				if (listView.Items.Count == 1)
					listView.Refresh();
			} 
			catch(Exception exc) 
			{
				MessageBox.Show(exc.Message);
			}	
		}

		/// <summary>
		/// Returns false when the user cancels after a failed backup or when dswin cannot be
		/// started; OnNextClick then keeps the wizard on this page.
		/// </summary>
		private bool ConvertScreensets()
		{
			txtGsFilename.Visible = false;
			progressBuild.Minimum = 0;
			// Two steps per dirty row, one before the backup and one after conversion; e.g. 3 rows
			// give a maximum of 6. Clean rows take no step, so the bar can stop short of the
			// maximum.
			progressBuild.Maximum = listView.Items.Count * 2;
			progressBuild.Step = 1;
			progressBuild.Visible = true;

			string strDswinPath = "";
			// If the key is missing the path stays empty, Process.Start below throws, and the
			// catch reports it and returns false.
			RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\QuabeVex\\NetExpress\\4.0\\Dialog System\\4.0\\Setup");
			if (regkey != null)
			{
				strDswinPath = regkey.GetValue("RootDir") as string;
				strDswinPath = Path.Combine(strDswinPath, @"BIN\dswin.exe");
				regkey.Close();
			}

			ProcessStartInfo procStartInfo = new ProcessStartInfo(strDswinPath, "");
			procStartInfo.CreateNoWindow = true;
			procStartInfo.ErrorDialog = true;
			procStartInfo.UseShellExecute = false;

			foreach (ListViewItem lvi in listView.Items)
			{
				CScreenset screenSet = lvi.Tag as CScreenset;
				
				if (screenSet.IsDirty)
				{
					string strGS = lvi.SubItems[0].Text;
					string strPath = screenSet.strGSFilename;
					string strCPB = lvi.SubItems[1].Text;

					progressBuild.PerformStep();
					lblBuildProgress.Text = resources.GetString("IDS_CONVERTING", ci) + strGS + "...";
					lblBuildProgress.Refresh();

					// Make a copy of the source, if any exist, for safe-keeping
					String strBkupFilename = Path.ChangeExtension(strPath, Path.GetExtension(strPath) + ".old");
					// File.Copy does not overwrite, so an existing ".old" file is kept and the
					// exception is ignored; a.gs backs up to a.gs.old.
					try 
					{
						File.Copy(strPath, strBkupFilename);
					}
					catch (Exception)
					{
					}
					// The check after the copy counts an earlier backup as success. Cancel stops
					// the whole run, leaving rows converted so far marked clean.
					if (!File.Exists(strBkupFilename))
					{
						string strMsg = resources.GetString("IDS_BACKUP_ERROR", ci);
						strMsg = string.Format(strMsg, strPath);

						DialogResult res = MessageBox.Show(strMsg, resources.GetString("IDS_WARNING", ci),
							MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
						if (res == DialogResult.Cancel)
							return false;
					}

					// Convert a .gs file into a .cpy file
					procStartInfo.Arguments = "/ga \"" + strPath + "\" \"" + strCPB + "\"";
					try 
					{
						// WaitForExit blocks the UI thread until the conversion finishes, so files
						// are converted one at a time.
						Process dswinProc = Process.Start(procStartInfo);
						dswinProc.WaitForExit();
						// A nonzero exit code is only reported; the row is still marked clean
						// below and the loop goes on.
						if (dswinProc.ExitCode != 0)
							MessageBox.Show("An error code was returned");						
						dswinProc.Dispose();
						screenSet.IsDirty = false;
					}
					catch (Exception exc) 
					{
						MessageBox.Show(exc.Message);
						return false;
					}
					progressBuild.PerformStep();
				}
			}
			// All done!
			return true;
		}

		/// <summary>
		/// Returning this keeps the wizard on the page; an empty list needs the user's Yes before
		/// moving on.
		/// </summary>
		public override FendeTroPage OnNextClick()
		{
			if (listView.Items.Count > 0) 
			{
				if (!ConvertScreensets())
				{
					return this;
				}
				return NextPage;
			} 
			else 
			{
				string strMsg = resources.GetString("IDS_EMPTY_GS_WARNING", ci);
				if (System.Windows.Forms.MessageBox.Show(strMsg, resources.GetString("IDS_WARNING", ci), 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// User confirmed that the screenset project is expected to be empty
					return NextPage;
				}
				else
					return this;
			}
		}

		private void btnGsAdd_Click(object sender, System.EventArgs e)
		{
			// Get "root" of project
			if (dlgOpenGS.InitialDirectory == "")
			{
				// The open dialog starts in the solution's folder, but only the first time, while
				// InitialDirectory is still empty.
				FendeTroDlg parent = Parent as FendeTroDlg;
				EnvDTE._DTE applicationObject = parent.ApplicationObject;
				dlgOpenGS.InitialDirectory = 
					Path.GetDirectoryName(applicationObject.Solution.FileName);
			}

			dlgOpenGS.CheckFileExists = true;
			dlgOpenGS.CheckPathExists = true;
			if (dlgOpenGS.ShowDialog() == DialogResult.OK)
			{
				// The extension test uses ToUpper, so ".gs" and ".GS" both match; each other file
				// gets its own message and the loop carries on.
				foreach (string strTarget in dlgOpenGS.FileNames)
				{
					// Restrict the user to only screensets
					if (Path.GetExtension(strTarget).ToUpper() == ".GS")
						AddGSItem(strTarget);
					else
					{
						string strMsg = String.Format(resources.GetString("IDS_INVALID_GS", ci), Path.GetFileName(strTarget));
						String strTitle = resources.GetString("IDS_INVALID_FILENAME", ci);
						MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}	
				}
			}
		}

		/// <summary>
		/// Needs exactly one selected row; choosing the same path again leaves the row clean.
		/// </summary>
		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			if (listView.SelectedItems.Count == 1 && 
				dlgSaveGS.ShowDialog() == DialogResult.OK)
			{
				ListViewItem lvi = listView.SelectedItems[0];
				if (lvi.SubItems[1].Text != dlgSaveGS.FileName) 
				{
					lvi.SubItems[1].Text = dlgSaveGS.FileName;
					CScreenset screenSet = lvi.Tag as CScreenset;
					screenSet.IsDirty = true;
					listView.Refresh();
				}
			}
		}
 
		private void listView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Delete) 
			{
				foreach (ListViewItem  lvi in listView.SelectedItems)
				{
					// Before removal, selection moves to the previous item, or to the next item
					// when index 0 is removed and others remain.
					if (lvi.Index != 0)
						listView.Items[lvi.Index - 1].Selected = true;
					else if (listView.Items.Count -1 > 0)
						listView.Items[1].Selected = true;

					listView.Items.Remove(lvi);
				}
			}
			// Marks every key as handled, not only Delete.
			e.Handled = true;
		}

		/// <summary>
		/// Empty text is ignored. A relative path is resolved against the process's current
		/// directory; a non-.gs name or a missing file shows the prompt, and the text is cleared
		/// only on success.
		/// </summary>
		private void txtGsFilename_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter) 
			{
				e.Handled = true;
				string strGSFile = txtGsFilename.Text;
				if (strGSFile.Length > 0)
				{
					bool success = false;
					if (Path.GetExtension(strGSFile).ToUpper() == ".GS") 
					{
						if (!Path.IsPathRooted(strGSFile))
							strGSFile = Path.Combine(Directory.GetCurrentDirectory(), strGSFile);

						if (File.Exists(strGSFile))
						{
							AddGSItem(strGSFile);
							txtGsFilename.Text = "";
							success = true;
						}
						else
						{
							success = false;
						}
					}
					if (!success)
						MessageBox.Show(resources.GetString("IDS_VALID_PATH_PROMPT", ci),
							resources.GetString("IDS_INVALID_FILENAME", ci), 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Runs each time the page is shown, hiding the progress bar from an earlier run; a lone
		/// row is selected for convenience.
		/// </summary>
		private void CWizScreensetPage_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible)
			{
				progressBuild.Visible = false;
				txtGsFilename.Visible = true;
				lblBuildProgress.Text = resources.GetString("IDS_SELECT_PROMPT", ci);
				lblBuildProgress.Refresh();
				if (listView.Items.Count == 1)
					listView.Items[0].Selected = true;
				progressBuild.Value = progressBuild.Minimum;
			}
		}
	}
}
