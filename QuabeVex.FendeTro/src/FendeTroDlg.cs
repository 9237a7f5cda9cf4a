using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QuabeVex.FendeTro
{
	/// <summary>
	/// The wizard dialog. Its pages are its direct child controls, shown one at a time, with the
	/// Back, Next, Finish, Cancel and Help buttons below them.
	/// </summary>
	public class FendeTroDlg : Form
	{
		#region Progress Bar Dialog
		/// <summary>Modeless progress dialog shown while a wizard's work runs after Finish.</summary>
		public class ProgressBarCtl : Form
		{
			/// <summary>The progress bar.</summary>
			public System.Windows.Forms.ProgressBar ProgBar;
			/// <summary>The text naming the current step.</summary>
			public System.Windows.Forms.Label StatusText;

			/// <summary>Default constructor.</summary>
			public ProgressBarCtl()
			{
				this.ProgBar = new System.Windows.Forms.ProgressBar();
				this.StatusText = new System.Windows.Forms.Label();
				this.SuspendLayout();
				this.StatusText.Location = new System.Drawing.Point(12, 12);
				this.StatusText.Size = new System.Drawing.Size(376, 20);
				this.StatusText.Name = "StatusText";
				this.ProgBar.Location = new System.Drawing.Point(12, 40);
				this.ProgBar.Size = new System.Drawing.Size(376, 20);
				this.ProgBar.Name = "ProgBar";
				this.ClientSize = new System.Drawing.Size(400, 72);
				this.Controls.Add(this.ProgBar);
				this.Controls.Add(this.StatusText);
				this.ControlBox = false;
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.ShowInTaskbar = false;
				this.Name = "ProgressBarCtl";
				this.ResumeLayout(false);
			}
		}
		#endregion

		#region Private and Protected Variables
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblLine;
		private FendeTroPage ctlCurrentPage=null;
		private FendeTroPage ctlLastPage=null;
		private EnvDTE._DTE applicationObject=null;
		private object objUserData=null;
		private bool bProgressBar=false;
		private bool bDoOpen=true;
		private ProgressBarCtl dlgProgressBar=null;
		#endregion

		#region Constructors
		/// <summary>Default constructor.</summary>
		public FendeTroDlg()
		{
			InitializeComponent();
		}
		/// <summary>Constructor for a wizard run from the development environment.</summary>
		/// <param name="applicationObject">The environment's DTE object.</param>
		public FendeTroDlg(ref EnvDTE._DTE applicationObject) : this()
		{
			this.applicationObject=applicationObject;
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblLine = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLine
			// 
			this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLine.Location = new System.Drawing.Point(0, 350);
			this.lblLine.Name = "lblLine";
			this.lblLine.Size = new System.Drawing.Size(600, 2);
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(8, 362);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 4;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(347, 362);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 23);
			this.btnBack.TabIndex = 0;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(422, 362);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(422, 362);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(75, 23);
			this.btnFinish.TabIndex = 2;
			this.btnFinish.Text = "&Finish";
			this.btnFinish.Visible = false;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(513, 362);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FendeTroDlg
			// 
			this.ClientSize = new System.Drawing.Size(600, 395);
			this.Controls.Add(this.lblLine);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FendeTroDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FendeTroDlg_HelpRequested);
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>Gets or sets the data the pages share.</summary>
		public object UserData
		{
			get {return objUserData;}
			set {objUserData=value;}
		}
		/// <summary>Gets or sets whether the wizard work shows a progress bar.</summary>
		public bool ProgressBar
		{
			get {return bProgressBar;}
			set {bProgressBar=value;}
		}
		/// <summary>Gets or sets the progress dialog that the wizard's caller shows after Finish.</summary>
		public ProgressBarCtl ProgressBarDialog
		{
			get {return dlgProgressBar;}
			set {dlgProgressBar=value;}
		}
		/// <summary>Gets the development environment's DTE object (null when run without it).</summary>
		public EnvDTE._DTE ApplicationObject
		{
			get {return applicationObject;}
		}
		/// <summary>Gets or sets whether the wizard may open; a page clears it when the wizard
		/// cannot run, and ShowDialog then returns Cancel without showing.</summary>
		public bool DoOpen
		{
			get {return bDoOpen;}
			set {bDoOpen=value;}
		}
		/// <summary>Gets the page shown now.</summary>
		public FendeTroPage CurrentPage
		{
			get {return ctlCurrentPage;}
		}
		#endregion

		#region Methods
		/// <summary>Adds a page after the pages added so far; the first one added is shown first.</summary>
		public void AddFendeTroPage(FendeTroPage page)
		{
			page.Visible=false;
			this.Controls.Add(page);
			if (ctlLastPage!=null)
			{
				ctlLastPage.NextPage=page;
				page.PrevPage=ctlLastPage;
			}
			else
			{
				ctlCurrentPage=page;
			}
			ctlLastPage=page;
		}
		/// <summary>Shows the wizard; when <see cref="DoOpen"/> is false it returns Cancel unshown.</summary>
		public new DialogResult ShowDialog()
		{
			if (!bDoOpen)
			{
				this.DialogResult=DialogResult.Cancel;
				return DialogResult.Cancel;
			}
			return base.ShowDialog();
		}
		/// <summary>Enables or disables the Back button.</summary>
		public void UpdateBackButton(bool bEnable)
		{
			btnBack.Enabled=bEnable;
		}
		/// <summary>Enables or disables the Next button; bShow puts it in place of Finish.</summary>
		public void UpdateNextButton(bool bEnable, bool bShow)
		{
			btnNext.Enabled=bEnable;
			if (bShow)
			{
				btnFinish.Visible=false;
				btnNext.Visible=true;
			}
		}
		/// <summary>Enables or disables the Finish button; bShow puts it in place of Next.</summary>
		public void UpdateFinishButton(bool bEnable, bool bShow)
		{
			btnFinish.Enabled=bEnable;
			if (bShow)
			{
				btnNext.Visible=false;
				btnFinish.Visible=true;
			}
		}
		/// <summary>The COBOL install's bin folder, read from its Setup registry key; never null.</summary>
		public static string GetCOBOLBin()
		{
			string rootDir="";
			RegistryKey OurKey = Registry.LocalMachine.OpenSubKey("Software\\QuabeVex\\NetExpress\\4.5\\Setup");
			if (OurKey!=null)
			{
				rootDir=(string)OurKey.GetValue("RootDir", "");
				OurKey.Close();
			}
			return Path.Combine(rootDir, "bin");
		}
		/// <summary>Makes page the current page and shows it; null or the current page stays.</summary>
		private void SetCurrentPage(FendeTroPage page)
		{
			if (page==null || page==ctlCurrentPage)
			{
				return;
			}
			FendeTroPage oldPage=ctlCurrentPage;
			// CurrentPage is set before the new page shows: a page that is not current hides itself.
			ctlCurrentPage=page;
			if (oldPage!=null)
			{
				oldPage.Hide();
			}
			page.OnSetActive();
			page.Show();
		}
		/// <summary>Shows the first page as the dialog opens.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (ctlCurrentPage!=null)
			{
				ctlCurrentPage.OnSetActive();
				ctlCurrentPage.Show();
			}
		}
		#endregion

		#region Event Handlers
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if (ctlCurrentPage!=null)
			{
				SetCurrentPage(ctlCurrentPage.OnBackClick());
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (ctlCurrentPage!=null && ctlCurrentPage.OnKillActive())
			{
				SetCurrentPage(ctlCurrentPage.OnNextClick());
			}
		}

		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			if (ctlCurrentPage!=null && !ctlCurrentPage.OnKillActive())
			{
				return;
			}
			FendeTroPage page=(ctlCurrentPage!=null) ? ctlCurrentPage.OnFinishClick() : null;
			if (page==null)
			{
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
			else
			{
				SetCurrentPage(page);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			FendeTroPage page=(ctlCurrentPage!=null) ? ctlCurrentPage.OnCancelClick() : null;
			if (page==null)
			{
				this.DialogResult=DialogResult.Cancel;
				this.Close();
			}
			else
			{
				SetCurrentPage(page);
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			ShowPageHelp();
		}

		private void FendeTroDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			hlpevent.Handled=true;
			ShowPageHelp();
		}

		/// <summary>Names the current page's help topic; WinHelp files have no viewer here.</summary>
		private void ShowPageHelp()
		{
			if (ctlCurrentPage==null || ctlCurrentPage.HelpPath==null)
			{
				return;
			}
			MessageBox.Show(this, ctlCurrentPage.HelpPath + ", topic " + ctlCurrentPage.HelpID, this.Text);
		}
		#endregion
	}
}
