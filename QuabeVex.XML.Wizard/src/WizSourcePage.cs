/*
 * Shows a wizard page where the user picks a source file, either by typing a path or through a
 * file dialog. When the page becomes visible it puts the stored name back in the text box and sets
 * the dialog filter, headings and label for the chosen operation. Next checks the extension for
 * that operation and that the file exists, stores the full path, and then moves one page ahead for
 * conversions or three for validations. Back and Browse also write the name into the shared data.
 * Every handler reaches that data through the parent FendeTroDlg's UserData as a SharedWizData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

using QuabeVex.FendeTro;

namespace QuabeVex.XML.Wizard
{
	public class WizSourcePage : FendeTroIntPage
	{
		#region -- Local Member Data ---------------------------------------------------
		private System.Windows.Forms.OpenFileDialog	dlgSourceFile;
		private System.Windows.Forms.Button			btnBrowse;
		private System.Windows.Forms.TextBox		txtEditFilename;
		private System.Windows.Forms.Label			lblTextSource;
		/// <summary>
		/// Used for message boxes and per-operation texts; InitializeComponent builds its own local
		/// manager for the same type.
		/// </summary>
		private System.Resources.ResourceManager	resources = new System.Resources.ResourceManager(typeof(WizSourcePage));
		/// <summary>
		/// Captured once at construction, so lookups use the culture of the constructing thread
		/// even if it changes later.
		/// </summary>
		private System.Globalization.CultureInfo	ci = Thread.CurrentThread.CurrentCulture;
		private System.ComponentModel.IContainer	components = null;
		#endregion -----------------------------------------------------------

		#region -- Public Methods ---------------------------------------------------
		public WizSourcePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			HelpID = 131202;
			// The help file is looked up in the folder that FendeTroDlg.GetCOBOLBin returns.
			HelpPath = System.IO.Path.Combine(FendeTroDlg.GetCOBOLBin(), "cbl2xmlwz.hlp");
		}
		#endregion  ---------------------------------------------------------

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed component container is released here; the controls go with the base
			// Dispose.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(WizSourcePage));
			this.dlgSourceFile = new System.Windows.Forms.OpenFileDialog();
			this.txtEditFilename = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblTextSource = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// dlgSourceFile
			// 
			this.dlgSourceFile.DefaultExt = ((string)(resources.GetObject("dlgSourceFile.DefaultExt")));
			this.dlgSourceFile.Filter = resources.GetString("dlgSourceFile.Filter");
			this.dlgSourceFile.Title = resources.GetString("dlgSourceFile.Title");
			// 
			// txtEditFilename
			// 
			this.txtEditFilename.AccessibleDescription = resources.GetString("txtEditFilename.AccessibleDescription");
			this.txtEditFilename.AccessibleName = resources.GetString("txtEditFilename.AccessibleName");
			this.txtEditFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtEditFilename.Anchor")));
			this.txtEditFilename.AutoSize = ((bool)(resources.GetObject("txtEditFilename.AutoSize")));
			this.txtEditFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtEditFilename.BackgroundImage")));
			this.txtEditFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtEditFilename.Dock")));
			this.txtEditFilename.Enabled = ((bool)(resources.GetObject("txtEditFilename.Enabled")));
			this.txtEditFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtEditFilename.Font")));
			this.txtEditFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtEditFilename.ImeMode")));
			this.txtEditFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtEditFilename.Location")));
			this.txtEditFilename.MaxLength = ((int)(resources.GetObject("txtEditFilename.MaxLength")));
			this.txtEditFilename.Multiline = ((bool)(resources.GetObject("txtEditFilename.Multiline")));
			this.txtEditFilename.Name = "txtEditFilename";
			this.txtEditFilename.PasswordChar = ((char)(resources.GetObject("txtEditFilename.PasswordChar")));
			this.txtEditFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtEditFilename.RightToLeft")));
			this.txtEditFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtEditFilename.ScrollBars")));
			this.txtEditFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtEditFilename.Size")));
			this.txtEditFilename.TabIndex = ((int)(resources.GetObject("txtEditFilename.TabIndex")));
			this.txtEditFilename.Text = resources.GetString("txtEditFilename.Text");
			this.txtEditFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtEditFilename.TextAlign")));
			this.txtEditFilename.Visible = ((bool)(resources.GetObject("txtEditFilename.Visible")));
			this.txtEditFilename.WordWrap = ((bool)(resources.GetObject("txtEditFilename.WordWrap")));
			// 
			// btnBrowse
			// 
			this.btnBrowse.AccessibleDescription = resources.GetString("btnBrowse.AccessibleDescription");
			this.btnBrowse.AccessibleName = resources.GetString("btnBrowse.AccessibleName");
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowse.Anchor")));
			this.btnBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowse.BackgroundImage")));
			this.btnBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowse.Dock")));
			this.btnBrowse.Enabled = ((bool)(resources.GetObject("btnBrowse.Enabled")));
			this.btnBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowse.FlatStyle")));
			this.btnBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowse.Font")));
			this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
			this.btnBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.ImageAlign")));
			this.btnBrowse.ImageIndex = ((int)(resources.GetObject("btnBrowse.ImageIndex")));
			this.btnBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowse.ImeMode")));
			this.btnBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowse.Location")));
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowse.RightToLeft")));
			this.btnBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowse.Size")));
			this.btnBrowse.TabIndex = ((int)(resources.GetObject("btnBrowse.TabIndex")));
			this.btnBrowse.Text = resources.GetString("btnBrowse.Text", ci);
			this.btnBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowse.TextAlign")));
			this.btnBrowse.Visible = ((bool)(resources.GetObject("btnBrowse.Visible")));
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblTextSource
			// 
			this.lblTextSource.AccessibleDescription = resources.GetString("lblTextSource.AccessibleDescription");
			this.lblTextSource.AccessibleName = resources.GetString("lblTextSource.AccessibleName");
			this.lblTextSource.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTextSource.Anchor")));
			this.lblTextSource.AutoSize = ((bool)(resources.GetObject("lblTextSource.AutoSize")));
			this.lblTextSource.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTextSource.Dock")));
			this.lblTextSource.Enabled = ((bool)(resources.GetObject("lblTextSource.Enabled")));
			this.lblTextSource.Font = ((System.Drawing.Font)(resources.GetObject("lblTextSource.Font")));
			this.lblTextSource.Image = ((System.Drawing.Image)(resources.GetObject("lblTextSource.Image")));
			this.lblTextSource.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTextSource.ImageAlign")));
			this.lblTextSource.ImageIndex = ((int)(resources.GetObject("lblTextSource.ImageIndex")));
			this.lblTextSource.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTextSource.ImeMode")));
			this.lblTextSource.Location = ((System.Drawing.Point)(resources.GetObject("lblTextSource.Location")));
			this.lblTextSource.Name = "lblTextSource";
			this.lblTextSource.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTextSource.RightToLeft")));
			this.lblTextSource.Size = ((System.Drawing.Size)(resources.GetObject("lblTextSource.Size")));
			this.lblTextSource.TabIndex = ((int)(resources.GetObject("lblTextSource.TabIndex")));
			this.lblTextSource.Text = resources.GetString("lblTextSource.Text");
			this.lblTextSource.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTextSource.TextAlign")));
			this.lblTextSource.Visible = ((bool)(resources.GetObject("lblTextSource.Visible")));
			// 
			// WizSourcePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblTextSource);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtEditFilename);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizSourcePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.WizSourcePage_VisibleChanged);
			this.Controls.SetChildIndex(this.txtEditFilename, 0);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.Controls.SetChildIndex(this.lblTextSource, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This method overrides the OnNext to set the proper next page and save
		/// any input data to the user data structure.
		/// </summary>
		/// <returns>The page to be displayed.</returns>
		public override FendeTroPage OnNextClick()
		{
			// Assumes the page is hosted in an FendeTroDlg whose UserData is a SharedWizData.
			// Otherwise this throws.
			FendeTroDlg di = Parent as FendeTroDlg;
			SharedWizData wd = di.UserData as SharedWizData;
			// Upper-casing makes the check case-insensitive, so "Rec.cpy" gives ".CPY"; a name
			// without an extension gives "".
			String ext = System.IO.Path.GetExtension(txtEditFilename.Text).ToUpper();
			bool fileExtOK = false;

			// for converts the file extension must be .cpy or .cbl for cbl2xml and .xsd for xml2cbl
			// for validations .xml for validate xml and .xsd for validate xsd.
			if (txtEditFilename.Text != "")
			{
				// Each clause is true when the extension does not fit its operation, and the whole
				// test is negated. For example, OP_XML2CBL with "a.xml" makes the second clause
				// true, so fileExtOK stays false. An empty box always fails, and an operation
				// outside these four accepts any extension.
				if (!(wd.Operation == SharedWizData.OP_TYPE.OP_CBL2XML && ext != ".CPY" && ext != ".CBL" ||
					wd.Operation == SharedWizData.OP_TYPE.OP_XML2CBL && ext != ".XSD" ||
					wd.Operation == SharedWizData.OP_TYPE.OP_VALXML && ext != ".XML"  ||
					wd.Operation == SharedWizData.OP_TYPE.OP_VALXSD && ext != ".XSD" ))
				{
					fileExtOK = true;
				}
			}
			if (!fileExtOK)
			{
				// Conversions and validations get different warning texts; the page stays put by
				// returning itself.
				if (wd.Operation == SharedWizData.OP_TYPE.OP_CBL2XML || wd.Operation == SharedWizData.OP_TYPE.OP_XML2CBL)
				{
					MessageBox.Show(resources.GetString("IDS_INVALID_CONVERT_FILENAME_TEXT", ci),
							resources.GetString("IDS_INVALID_FILENAME", ci),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show(resources.GetString("IDS_INVALID_VALIDATE_FILENAME_TEXT", ci),
						resources.GetString("IDS_INVALID_FILENAME", ci),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return this;
			}
			else
			{
				// A name equal to wd.TargetXSDFilename skips the existence check, so that file
				// need not exist yet.
				if ((txtEditFilename.Text != wd.TargetXSDFilename) && (System.IO.File.Exists(txtEditFilename.Text) == false))
				{
					String message = resources.GetString("IDS_ERROR_FILE_NOT_EXIST", ci);
					String caption = resources.GetString("IDS_ERROR", ci);
					MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return this;
				}
			}

			// otherwise, store the full path of the entered file name
			wd.SourceFilename = System.IO.Path.GetFullPath(txtEditFilename.Text);

			// GetFullPath above resolves a relative name against the current directory.
			// Validations skip the two pages after NextPage, so that chain must hold at least
			// three pages.
			switch (wd.Operation)
			{
				case SharedWizData.OP_TYPE.OP_CBL2XML:
				case SharedWizData.OP_TYPE.OP_XML2CBL:
					// just let us go to the next page for conversions
					return NextPage;
				case SharedWizData.OP_TYPE.OP_VALXML:
				case SharedWizData.OP_TYPE.OP_VALXSD:
					// go to the last page for validation
					return NextPage.NextPage.NextPage;
				default:
					return NextPage;
			}
		}

		/// <summary>
		/// This method overrides the OnBack to set the proper next page and save
		/// any input data to the user data structure.
		/// </summary>
		/// <returns>The page to be displayed.</returns>
		public override FendeTroPage OnBackClick()
		{
			FendeTroDlg di = Parent as FendeTroDlg;
			SharedWizData wd = di.UserData as SharedWizData;
			// Going back stores the raw text, unchecked and not made absolute, so VisibleChanged
			// can restore it when the user returns.
			wd.SourceFilename = txtEditFilename.Text;
			return PrevPage;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// With these set, the dialog only returns a file that already exists.
			dlgSourceFile.CheckFileExists = true;
			dlgSourceFile.CheckPathExists = true;

			if (dlgSourceFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				txtEditFilename.Text = dlgSourceFile.FileName;
				FendeTroDlg di = Parent as FendeTroDlg;
				SharedWizData wd = di.UserData as SharedWizData;
				// The choice is stored at once, so it survives even if the user leaves by Back.
				wd.SourceFilename = txtEditFilename.Text;
			}
		}

		private void WizSourcePage_VisibleChanged(object sender, System.EventArgs e)
		{
			// call base class when this page is made visable
			// this will, in turn, cause calls to OnSetActive and other overriden events
			if (this.Visible == true)
			{
				// OnSetActive runs before the stored name and texts are reapplied.
				OnSetActive();

				FendeTroDlg parent = this.Parent as FendeTroDlg;
				// Unlike the click handlers, this path tolerates a missing parent or user data and
				// then changes nothing.
				if (parent != null)
				{
					SharedWizData wd = parent.UserData as SharedWizData;
					if (wd != null)
					{
						// make sure filename that was already entered is in the edit box
						// This fixes the case when the user goes from the output page back to this page
						if (txtEditFilename.Text != wd.SourceFilename)
						{
							// This overwrites whatever was typed, even an empty box, with the
							// stored name.
							txtEditFilename.Text = wd.SourceFilename;
						}

						// For an operation outside these cases, the dialog and texts keep their
						// previous settings. DefaultExt is appended by the dialog when a typed
						// name has no extension.
						switch (wd.Operation)
						{
							case SharedWizData.OP_TYPE.OP_CBL2XML:
								this.dlgSourceFile.DefaultExt = "cpy";
								this.dlgSourceFile.Filter = resources.GetString("IDS_CBL_FILTER", ci);
								this.HeadingText = resources.GetString("IDS_WIZ_PAGE_2_OF_5", ci);
								this.SubHeadingText = resources.GetString("IDS_CBL2XML_DESC", ci);
								this.lblTextSource.Text = resources.GetString("IDS_CBL2XML_SOURCE_TEXT", ci);
								break;
							case SharedWizData.OP_TYPE.OP_XML2CBL:
								this.dlgSourceFile.DefaultExt = "xsd";
								this.dlgSourceFile.Filter = resources.GetString("IDS_XSD_FILTER", ci);
								this.HeadingText = resources.GetString("IDS_WIZ_PAGE_2_OF_5", ci);
								this.SubHeadingText = resources.GetString("IDS_XML2CBL_DESC", ci);
								this.lblTextSource.Text = resources.GetString("IDS_XML2CBL_SOURCE_TEXT", ci);
								break;
							case SharedWizData.OP_TYPE.OP_VALXSD:
								this.dlgSourceFile.DefaultExt = "xsd";
								this.dlgSourceFile.Filter = resources.GetString("IDS_XSD_FILTER", ci);
								// Validations use the page-2-of-3 heading key, while conversions
								// use page-2-of-5.
								this.HeadingText = resources.GetString("IDS_WIZ_PAGE_2_OF_3", ci);
								this.SubHeadingText = resources.GetString("IDS_VALXSD_DESC", ci);
								this.lblTextSource.Text = resources.GetString("IDS_VALXSD_SOURCE_TEXT", ci);
								break;
							case SharedWizData.OP_TYPE.OP_VALXML:
								this.dlgSourceFile.DefaultExt = "xml";
								this.dlgSourceFile.Filter = resources.GetString("IDS_XML_FILTER", ci);
								this.HeadingText = resources.GetString("IDS_WIZ_PAGE_2_OF_3", ci);
								this.SubHeadingText = resources.GetString("IDS_VALXML_DESC", ci);
								this.lblTextSource.Text = resources.GetString("IDS_VALXML_SOURCE_TEXT", ci);
								break;
						}
					}
				}
			}
		}
	}
}
