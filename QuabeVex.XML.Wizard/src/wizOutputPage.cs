/*
 * Wizard page that collects output file names: a copybook target ending in .cpy and, only for the
 * copybook-to-XML operation, a schema ending in .xsd. It shares state with other pages through the
 * SharedWizData held in the parent FendeTroDlg's UserData. When the page becomes visible, it loads
 * its boxes from that data. The browse buttons write a picked name into it at once. Next checks
 * the extension, passes the absolute path to CBL2XMLWz.UserDeclinesTarget, and stores the path
 * only if the user accepts it. Back stores the raw text and picks the previous page by operation.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Threading;

using QuabeVex.FendeTro;

namespace QuabeVex.XML.Wizard
{
	public class WizOutputPage : QuabeVex.FendeTro.FendeTroIntPage
	{
		private System.Windows.Forms.Label lblCopyfile;
		private System.Windows.Forms.Button btnBrowseCopyfile;
		private System.Windows.Forms.TextBox txtCopyFilename;
		private System.Windows.Forms.Label lblSchema;
		private System.Windows.Forms.Button btnBrowseSchema;
		private System.Windows.Forms.TextBox txtSchemaFilename;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;

		/// <summary>
		/// Every string lookup on this page passes ci, so all text comes from one culture.
		/// </summary>
		ResourceManager resources = new ResourceManager(typeof(WizOutputPage));
		/// <summary>
		/// Read once, when the page is constructed, so later changes to the thread culture do not
		/// affect this page's lookups.
		/// </summary>
		CultureInfo ci = Thread.CurrentThread.CurrentCulture;

		private System.ComponentModel.IContainer components = null;

		public WizOutputPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This runs after InitializeComponent because the labels exist only after that call.
			// It replaces the designer texts with culture-specific strings.
			this.HeadingText = resources.GetString("IDS_WIZ_PAGE_4_OF_5", ci);
			this.SubHeadingText = resources.GetString("IDS_PAGE_HEADING", ci);
			this.lblCopyfile.Text = resources.GetString("lblCopyfile.Text", ci);
			this.lblSchema.Text = resources.GetString("lblSchema.Text", ci);

			this.HelpID = 131209u;
			// The help file is looked up in the folder returned by FendeTroDlg.GetCOBOLBin, not
			// next to this assembly.
			this.HelpPath = Path.Combine(FendeTroDlg.GetCOBOLBin(), "cbl2xmlwz.hlp");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizOutputPage));
			this.lblCopyfile = new System.Windows.Forms.Label();
			this.btnBrowseCopyfile = new System.Windows.Forms.Button();
			this.txtCopyFilename = new System.Windows.Forms.TextBox();
			this.lblSchema = new System.Windows.Forms.Label();
			this.btnBrowseSchema = new System.Windows.Forms.Button();
			this.txtSchemaFilename = new System.Windows.Forms.TextBox();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			//
			// lblCopyfile
			//
			this.lblCopyfile.AccessibleDescription = resources.GetString("lblCopyfile.AccessibleDescription");
			this.lblCopyfile.AccessibleName = resources.GetString("lblCopyfile.AccessibleName");
			this.lblCopyfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCopyfile.Anchor")));
			this.lblCopyfile.AutoSize = ((bool)(resources.GetObject("lblCopyfile.AutoSize")));
			this.lblCopyfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCopyfile.Dock")));
			this.lblCopyfile.Enabled = ((bool)(resources.GetObject("lblCopyfile.Enabled")));
			this.lblCopyfile.Font = ((System.Drawing.Font)(resources.GetObject("lblCopyfile.Font")));
			this.lblCopyfile.Image = ((System.Drawing.Image)(resources.GetObject("lblCopyfile.Image")));
			this.lblCopyfile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyfile.ImageAlign")));
			this.lblCopyfile.ImageIndex = ((int)(resources.GetObject("lblCopyfile.ImageIndex")));
			this.lblCopyfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCopyfile.ImeMode")));
			this.lblCopyfile.Location = ((System.Drawing.Point)(resources.GetObject("lblCopyfile.Location")));
			this.lblCopyfile.Name = "lblCopyfile";
			this.lblCopyfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCopyfile.RightToLeft")));
			this.lblCopyfile.Size = ((System.Drawing.Size)(resources.GetObject("lblCopyfile.Size")));
			this.lblCopyfile.TabIndex = ((int)(resources.GetObject("lblCopyfile.TabIndex")));
			this.lblCopyfile.Text = resources.GetString("lblCopyfile.Text");
			this.lblCopyfile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyfile.TextAlign")));
			this.lblCopyfile.Visible = ((bool)(resources.GetObject("lblCopyfile.Visible")));
			//
			// btnBrowseCopyfile
			//
			this.btnBrowseCopyfile.AccessibleDescription = resources.GetString("btnBrowseCopyfile.AccessibleDescription");
			this.btnBrowseCopyfile.AccessibleName = resources.GetString("btnBrowseCopyfile.AccessibleName");
			this.btnBrowseCopyfile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowseCopyfile.Anchor")));
			this.btnBrowseCopyfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowseCopyfile.BackgroundImage")));
			this.btnBrowseCopyfile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowseCopyfile.Dock")));
			this.btnBrowseCopyfile.Enabled = ((bool)(resources.GetObject("btnBrowseCopyfile.Enabled")));
			this.btnBrowseCopyfile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowseCopyfile.FlatStyle")));
			this.btnBrowseCopyfile.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowseCopyfile.Font")));
			this.btnBrowseCopyfile.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseCopyfile.Image")));
			this.btnBrowseCopyfile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseCopyfile.ImageAlign")));
			this.btnBrowseCopyfile.ImageIndex = ((int)(resources.GetObject("btnBrowseCopyfile.ImageIndex")));
			this.btnBrowseCopyfile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowseCopyfile.ImeMode")));
			this.btnBrowseCopyfile.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowseCopyfile.Location")));
			this.btnBrowseCopyfile.Name = "btnBrowseCopyfile";
			this.btnBrowseCopyfile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowseCopyfile.RightToLeft")));
			this.btnBrowseCopyfile.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowseCopyfile.Size")));
			this.btnBrowseCopyfile.TabIndex = ((int)(resources.GetObject("btnBrowseCopyfile.TabIndex")));
			this.btnBrowseCopyfile.Text = resources.GetString("btnBrowseCopyfile.Text", ci);
			this.btnBrowseCopyfile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseCopyfile.TextAlign")));
			this.btnBrowseCopyfile.Visible = ((bool)(resources.GetObject("btnBrowseCopyfile.Visible")));
			this.btnBrowseCopyfile.Click += new System.EventHandler(this.btnBrowseCopyfile_Click);
			//
			// txtCopyFilename
			//
			this.txtCopyFilename.AccessibleDescription = resources.GetString("txtCopyFilename.AccessibleDescription");
			this.txtCopyFilename.AccessibleName = resources.GetString("txtCopyFilename.AccessibleName");
			this.txtCopyFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCopyFilename.Anchor")));
			this.txtCopyFilename.AutoSize = ((bool)(resources.GetObject("txtCopyFilename.AutoSize")));
			this.txtCopyFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCopyFilename.BackgroundImage")));
			this.txtCopyFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCopyFilename.Dock")));
			this.txtCopyFilename.Enabled = ((bool)(resources.GetObject("txtCopyFilename.Enabled")));
			this.txtCopyFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtCopyFilename.Font")));
			this.txtCopyFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCopyFilename.ImeMode")));
			this.txtCopyFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtCopyFilename.Location")));
			this.txtCopyFilename.MaxLength = ((int)(resources.GetObject("txtCopyFilename.MaxLength")));
			this.txtCopyFilename.Multiline = ((bool)(resources.GetObject("txtCopyFilename.Multiline")));
			this.txtCopyFilename.Name = "txtCopyFilename";
			this.txtCopyFilename.PasswordChar = ((char)(resources.GetObject("txtCopyFilename.PasswordChar")));
			this.txtCopyFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCopyFilename.RightToLeft")));
			this.txtCopyFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCopyFilename.ScrollBars")));
			this.txtCopyFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtCopyFilename.Size")));
			this.txtCopyFilename.TabIndex = ((int)(resources.GetObject("txtCopyFilename.TabIndex")));
			this.txtCopyFilename.Text = resources.GetString("txtCopyFilename.Text");
			this.txtCopyFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCopyFilename.TextAlign")));
			this.txtCopyFilename.Visible = ((bool)(resources.GetObject("txtCopyFilename.Visible")));
			this.txtCopyFilename.WordWrap = ((bool)(resources.GetObject("txtCopyFilename.WordWrap")));
			//
			// lblSchema
			//
			this.lblSchema.AccessibleDescription = resources.GetString("lblSchema.AccessibleDescription");
			this.lblSchema.AccessibleName = resources.GetString("lblSchema.AccessibleName");
			this.lblSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSchema.Anchor")));
			this.lblSchema.AutoSize = ((bool)(resources.GetObject("lblSchema.AutoSize")));
			this.lblSchema.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSchema.Dock")));
			this.lblSchema.Enabled = ((bool)(resources.GetObject("lblSchema.Enabled")));
			this.lblSchema.Font = ((System.Drawing.Font)(resources.GetObject("lblSchema.Font")));
			this.lblSchema.Image = ((System.Drawing.Image)(resources.GetObject("lblSchema.Image")));
			this.lblSchema.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchema.ImageAlign")));
			this.lblSchema.ImageIndex = ((int)(resources.GetObject("lblSchema.ImageIndex")));
			this.lblSchema.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSchema.ImeMode")));
			this.lblSchema.Location = ((System.Drawing.Point)(resources.GetObject("lblSchema.Location")));
			this.lblSchema.Name = "lblSchema";
			this.lblSchema.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSchema.RightToLeft")));
			this.lblSchema.Size = ((System.Drawing.Size)(resources.GetObject("lblSchema.Size")));
			this.lblSchema.TabIndex = ((int)(resources.GetObject("lblSchema.TabIndex")));
			this.lblSchema.Text = resources.GetString("lblSchema.Text");
			this.lblSchema.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchema.TextAlign")));
			this.lblSchema.Visible = ((bool)(resources.GetObject("lblSchema.Visible")));
			//
			// btnBrowseSchema
			//
			this.btnBrowseSchema.AccessibleDescription = resources.GetString("btnBrowseSchema.AccessibleDescription");
			this.btnBrowseSchema.AccessibleName = resources.GetString("btnBrowseSchema.AccessibleName");
			this.btnBrowseSchema.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBrowseSchema.Anchor")));
			this.btnBrowseSchema.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowseSchema.BackgroundImage")));
			this.btnBrowseSchema.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBrowseSchema.Dock")));
			this.btnBrowseSchema.Enabled = ((bool)(resources.GetObject("btnBrowseSchema.Enabled")));
			this.btnBrowseSchema.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBrowseSchema.FlatStyle")));
			this.btnBrowseSchema.Font = ((System.Drawing.Font)(resources.GetObject("btnBrowseSchema.Font")));
			this.btnBrowseSchema.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseSchema.Image")));
			this.btnBrowseSchema.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseSchema.ImageAlign")));
			this.btnBrowseSchema.ImageIndex = ((int)(resources.GetObject("btnBrowseSchema.ImageIndex")));
			this.btnBrowseSchema.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBrowseSchema.ImeMode")));
			this.btnBrowseSchema.Location = ((System.Drawing.Point)(resources.GetObject("btnBrowseSchema.Location")));
			this.btnBrowseSchema.Name = "btnBrowseSchema";
			this.btnBrowseSchema.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBrowseSchema.RightToLeft")));
			this.btnBrowseSchema.Size = ((System.Drawing.Size)(resources.GetObject("btnBrowseSchema.Size")));
			this.btnBrowseSchema.TabIndex = ((int)(resources.GetObject("btnBrowseSchema.TabIndex")));
			this.btnBrowseSchema.Text = resources.GetString("btnBrowseSchema.Text", ci);
			this.btnBrowseSchema.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBrowseSchema.TextAlign")));
			this.btnBrowseSchema.Visible = ((bool)(resources.GetObject("btnBrowseSchema.Visible")));
			this.btnBrowseSchema.Click += new System.EventHandler(this.btnBrowseSchema_Click);
			//
			// txtSchemaFilename
			//
			this.txtSchemaFilename.AccessibleDescription = resources.GetString("txtSchemaFilename.AccessibleDescription");
			this.txtSchemaFilename.AccessibleName = resources.GetString("txtSchemaFilename.AccessibleName");
			this.txtSchemaFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSchemaFilename.Anchor")));
			this.txtSchemaFilename.AutoSize = ((bool)(resources.GetObject("txtSchemaFilename.AutoSize")));
			this.txtSchemaFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSchemaFilename.BackgroundImage")));
			this.txtSchemaFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSchemaFilename.Dock")));
			this.txtSchemaFilename.Enabled = ((bool)(resources.GetObject("txtSchemaFilename.Enabled")));
			this.txtSchemaFilename.Font = ((System.Drawing.Font)(resources.GetObject("txtSchemaFilename.Font")));
			this.txtSchemaFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSchemaFilename.ImeMode")));
			this.txtSchemaFilename.Location = ((System.Drawing.Point)(resources.GetObject("txtSchemaFilename.Location")));
			this.txtSchemaFilename.MaxLength = ((int)(resources.GetObject("txtSchemaFilename.MaxLength")));
			this.txtSchemaFilename.Multiline = ((bool)(resources.GetObject("txtSchemaFilename.Multiline")));
			this.txtSchemaFilename.Name = "txtSchemaFilename";
			this.txtSchemaFilename.PasswordChar = ((char)(resources.GetObject("txtSchemaFilename.PasswordChar")));
			this.txtSchemaFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSchemaFilename.RightToLeft")));
			this.txtSchemaFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSchemaFilename.ScrollBars")));
			this.txtSchemaFilename.Size = ((System.Drawing.Size)(resources.GetObject("txtSchemaFilename.Size")));
			this.txtSchemaFilename.TabIndex = ((int)(resources.GetObject("txtSchemaFilename.TabIndex")));
			this.txtSchemaFilename.Text = resources.GetString("txtSchemaFilename.Text");
			this.txtSchemaFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSchemaFilename.TextAlign")));
			this.txtSchemaFilename.Visible = ((bool)(resources.GetObject("txtSchemaFilename.Visible")));
			this.txtSchemaFilename.WordWrap = ((bool)(resources.GetObject("txtSchemaFilename.WordWrap")));
			//
			// dlgSaveFile
			//
			this.dlgSaveFile.Filter = resources.GetString("dlgSaveFile.Filter");
			this.dlgSaveFile.Title = resources.GetString("dlgSaveFile.Title");
			//
			// WizOutputPage
			//
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblCopyfile);
			this.Controls.Add(this.btnBrowseCopyfile);
			this.Controls.Add(this.txtCopyFilename);
			this.Controls.Add(this.lblSchema);
			this.Controls.Add(this.btnBrowseSchema);
			this.Controls.Add(this.txtSchemaFilename);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WizOutputPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.WizOutputPage_VisibleChanged);
			this.Controls.SetChildIndex(this.txtSchemaFilename, 0);
			this.Controls.SetChildIndex(this.btnBrowseSchema, 0);
			this.Controls.SetChildIndex(this.lblSchema, 0);
			this.Controls.SetChildIndex(this.txtCopyFilename, 0);
			this.Controls.SetChildIndex(this.btnBrowseCopyfile, 0);
			this.Controls.SetChildIndex(this.lblCopyfile, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the page to show next. Returning this keeps the user on this page. This method
		/// assumes Parent is a FendeTroDlg whose UserData is a SharedWizData; only the visibility
		/// handler tests for null.
		/// </summary>
		public override FendeTroPage OnNextClick()
		{
			FendeTroDlg wizardDlg = this.Parent as FendeTroDlg;
			SharedWizData wizData = wizardDlg.UserData as SharedWizData;

			// validate copy file
			if (this.txtCopyFilename.Text == "" || Path.GetExtension(this.txtCopyFilename.Text).ToUpper() != ".CPY")
			{		
				// The extension test is case-insensitive because of ToUpper, so "rec.cpy" and
				// "REC.CPY" both pass; an empty box fails before any path call.
				MessageBox.Show(resources.GetString("IDS_ERROR_INVALID_CPY", ci),
								resources.GetString("IDS_INVALID_FILENAME", ci),
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
				// Returning this page keeps the wizard here until the input is fixed.
				return this;
			}
			// The existence check runs on every Next, since Back stores the name unchecked.
			if (CBL2XMLWz.UserDeclinesTarget(Path.GetFullPath(this.txtCopyFilename.Text), true))
			{
				return this;
			}

			// The stored name is an absolute path, so later steps do not depend on the working
			// directory.
			wizData.TargetCOBOLFilename = Path.GetFullPath(this.txtCopyFilename.Text);

			// validate schema file if converting copyfile to XML (not doing other operations)
			if (wizData.Operation == SharedWizData.OP_TYPE.OP_CBL2XML)
			{
				// A schema name is required only for the copybook-to-XML operation; for any other
				// operation the schema box is ignored and TargetXSDFilename keeps its old value.
				if (this.txtSchemaFilename.Text == "" || Path.GetExtension(this.txtSchemaFilename.Text).ToUpper() != ".XSD")
				{
					// A bad schema name is reported with an error icon and title, while a bad
					// copybook name only gets a warning.
					MessageBox.Show(resources.GetString("IDS_ERROR_INVALID_XSD_FILENAME", ci),
									resources.GetString("IDS_ERROR", ci),
									MessageBoxButtons.OK, MessageBoxIcon.Error);
					return this;
				}
				if (CBL2XMLWz.UserDeclinesTarget(Path.GetFullPath(this.txtSchemaFilename.Text), true))
				{
					return this;
				}

				wizData.TargetXSDFilename = Path.GetFullPath(this.txtSchemaFilename.Text);
			}
			// Reached only when the copybook and, for copybook-to-XML, the schema have both passed
			// the extension and overwrite checks.
			return this.NextPage;
		}

		public override FendeTroPage OnBackClick()
		{
			FendeTroDlg wizardDlg = this.Parent as FendeTroDlg;
			SharedWizData wizData = wizardDlg.UserData as SharedWizData;
			// Going back stores both boxes as typed, with no checks, so partial input is still
			// there when the user returns.
			wizData.TargetCOBOLFilename = this.txtCopyFilename.Text;
			// This is stored even when the schema box is hidden, so it keeps whatever the box last
			// held.
			wizData.TargetXSDFilename = this.txtSchemaFilename.Text;
			switch (wizData.Operation)
			{
				case SharedWizData.OP_TYPE.OP_CBL2XML:
				case SharedWizData.OP_TYPE.OP_XML2CBL:
					return this.PrevPage;
				case SharedWizData.OP_TYPE.OP_VALXML:
				case SharedWizData.OP_TYPE.OP_VALXSD:
					// The validation operations go back two pages instead of one.
					return this.PrevPage.PrevPage;
				// Any operation not listed steps back one page, the same as the conversion
				// operations.
				default:
					return this.PrevPage;
			}
		}
	
		private void btnBrowseCopyfile_Click(object sender, System.EventArgs e)
		{
			// One dialog serves both browse buttons, so the file name and filter are reset each
			// time to avoid carrying over the other file type.
			this.dlgSaveFile.FileName = "";
			this.dlgSaveFile.DefaultExt = "*.cpy";
			this.dlgSaveFile.Filter = resources.GetString("IDS_CBL_FILTER", ci);
			// Cancel leaves both the box and the shared data as they were.
			if (this.dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				this.txtCopyFilename.Text = this.dlgSaveFile.FileName;
				FendeTroDlg wizardDlg = this.Parent as FendeTroDlg;
				SharedWizData wizData = wizardDlg.UserData as SharedWizData;
				// A browsed name is stored right away, before Next validates it.
				wizData.TargetCOBOLFilename = this.txtCopyFilename.Text;
			}
		}

		/// <summary>
		/// Same steps as the copybook browse, but with the .xsd extension, the schema filter, and
		/// TargetXSDFilename.
		/// </summary>
		private void btnBrowseSchema_Click(object sender, System.EventArgs e)
		{
			this.dlgSaveFile.FileName = "";
			this.dlgSaveFile.DefaultExt = "*.xsd";
			this.dlgSaveFile.Filter = resources.GetString("IDS_XSD_FILTER", ci);
			if (this.dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				this.txtSchemaFilename.Text = this.dlgSaveFile.FileName;
				FendeTroDlg wizardDlg = this.Parent as FendeTroDlg;
				SharedWizData wizData = wizardDlg.UserData as SharedWizData;
				wizData.TargetXSDFilename = this.txtSchemaFilename.Text;
			}
		}

		// Copy shared data to controls on becoming visible
		private void WizOutputPage_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible == true)
			{
				FendeTroDlg wizardDlg = this.Parent as FendeTroDlg;
				// The handler can run while the page is not inside a wizard dialog, so missing
				// parent or data is skipped silently here.
				if (wizardDlg != null)
				{
					SharedWizData wizData = wizardDlg.UserData as SharedWizData;
					if (wizData != null)
					{
						// The boxes are reloaded from shared data every time the page is shown, so
						// the stored values override whatever was typed earlier.
						this.txtCopyFilename.Text = wizData.TargetCOBOLFilename;
						if (wizData.Operation == SharedWizData.OP_TYPE.OP_CBL2XML)
						{
							// show the file controls
							this.txtSchemaFilename.Visible = true;
							this.btnBrowseSchema.Visible = true;
							this.lblSchema.Visible = true;
							// The schema box is refilled only for copybook-to-XML. For other
							// operations it keeps its old text while hidden.
							this.txtSchemaFilename.Text = wizData.TargetXSDFilename;
						}
						else
						{
							// Hide the controls
							this.txtSchemaFilename.Visible = false;
							// Hiding the schema controls for other operations matches OnNextClick,
							// which checks the schema only for copybook-to-XML.
							this.btnBrowseSchema.Visible = false;
							this.lblSchema.Visible = false;
						}
					}
				}
			}
		}
	}
}
