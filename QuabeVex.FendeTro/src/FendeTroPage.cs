using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace QuabeVex.FendeTro
{
	/// <summary>
	/// This class represents a page in the wizard dialog.
	/// </summary>
	public class FendeTroPage : UserControl 
	{
		#region Event Handling
		/// <summary>Occurs before the <see cref="Show"/> method of this <see cref="FendeTroPage"/> instance
		/// is called.</summary>
		public event EventHandler BeforeVisible;
		
		#endregion
				
		#region Private and Protected Variables
		private FendeTroPage ctlNextPage=null;
		private FendeTroPage ctlPrevPage=null;
		private string	strHelpPath=null;
		private uint	uiHelpID=0;
		private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors
        /// <summary>Default constructor.</summary>
		public FendeTroPage()
		{
			InitializeComponent();
		}
		/// <summary>Secondary constructor.</summary>
		/// <param name="wizard">The wizard dialog parent.</param>
		public FendeTroPage(ref FendeTroDlg wizard)
		{
			InitializeComponent();
			if (wizard!=null)
			{
				this.Parent=wizard;
			}
		}
		/// <summary>Cleans up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FendeTroPage));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FendeTroPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.FendeTroPage_VisibleChanged);

		}
		#endregion

		#region Properties
		/// <summary><b>New in 1.1:</b> Gets or sets the page that should be displayed after this <see cref="FendeTroPage"/>
		/// instance.</summary>
		public virtual FendeTroPage NextPage
		{
			get {return ctlNextPage;}
			set {ctlNextPage=value;}
		}
		/// <summary><b>New in 1.1:</b> Gets or sets the page that should be displayed before this <see cref="FendeTroPage"/>
		/// instance.</summary>
		public virtual FendeTroPage PrevPage
		{
			get {return ctlPrevPage;}
			set {ctlPrevPage=value;}
		}
		/// <summary>Sets and returns the path to the helpfile to use when context help is invoked (i.e. user hit
		/// F1).</summary>
		public virtual string HelpPath
		{
			get {return strHelpPath;}
			set {strHelpPath=value;}
		}
		/// <summary>Sets and returns the resource ID of the help topic to open when context help is invoked (i.e.
		/// user hit F1).</summary>
		public virtual uint HelpID
		{
			get {return uiHelpID;}
			set {uiHelpID=value;}
		}
		#endregion

		#region Methods
		/// <summary>Displays this <see cref="FendeTroPage"/> instance in the wizard dialog.</summary>
		public new void Show()
		{
			// BeforeVisible is raised before base.Show, so subscribers can prepare the page before
			// VisibleChanged fires and the wizard buttons are updated.
			this.OnBeforeVisible(EventArgs.Empty);
			base.Show();			
		}
		/// <summary>Raises the <see cref="BeforeVisible"/> event.</summary>
		/// <param name="e">A standard System.EventArgs that contains the event data.</param>
		protected virtual void OnBeforeVisible(EventArgs e)
		{
			if (BeforeVisible!=null)
			{
				BeforeVisible(this,e);
			}
		}
		/// <summary>Called when the page becomes the current
		/// page.  Potential uses are to initialize page parameters or transfer stored variables to
		/// object variables. The default implementation returns true.</summary>
		public virtual bool OnSetActive()
		{
			return true;
		}
		/// <summary>Called when the page is about to be left.
		/// Subclass must save any changes into an object variable here for use with all wizards or within
		/// their page classes.
		/// Default returns the result of a test to determine if all controls on this page have
		/// passed validation.</summary>
		public virtual bool OnKillActive()
		{
			// Validate returns false when a control on the page fails validation, which keeps the
			// user on this page.
			return base.Validate();
		}
		/// <summary>Called when the Back button is pressed. Returns a pointer to the
		/// dialog to use, based on the selection by the user on the current page. The default implementation
		/// returns the previous page relative to this one.</summary>
		public virtual FendeTroPage OnBackClick()
		{
			return this.PrevPage;
		}
		/// <summary>Called when the Next button is pressed. Returns a pointer to the
		/// dialog to use, based on the selection by the user on the current page. The default implementation
		/// returns the next page relative to this one.</summary>
		public virtual FendeTroPage OnNextClick()
		{
			return this.NextPage;
		}
		/// <summary>Called when the Finish button is pressed. Returns a pointer to the
		/// dialog to use, based on the selection by the user on the current page. The default implementation
		/// returns null, this needs to be overridden in the last page.</summary>
		public virtual FendeTroPage OnFinishClick()
		{
			// Null means no following page; the last page overrides this to finish the wizard.
			return null;
		}
		/// <summary>Called when the Cancel button is pressed. Returns a pointer to the
		/// dialog to use. The default implementation returns null, in which case the wizard will
		/// close without performing any action. If instead this needs to be used to cancel something
		/// and display a certain page, the subclass type must overwrite this.</summary>
		public virtual FendeTroPage OnCancelClick() {return null;}
		/// <summary><b>New in 1.1:</b> Called when the page's <tt>Visibility</tt>
		/// property is set to true. The default implementation does nothing.</summary>
		public virtual void OnVisibleChanged() {}
		
		#endregion

		#region Event Handlers
		/// <summary>Watches for page to become visible.</summary>
		protected void FendeTroPage_VisibleChanged(object sender, EventArgs e)
		{
			// The DesignMode test lets the page be edited in the designer without a wizard parent.
			// Only becoming visible is handled here, not being hidden.
			if (!this.DesignMode && this.Visible==true)
			{
				FendeTroDlg wiz=null;
				wiz=this.Parent as FendeTroDlg;
				// A page that is not the wizard's current page hides itself again, so only
				// CurrentPage can stay shown in the dialog. OnVisibleChanged below still runs in
				// that case, with Visible now false.
				if (wiz!=null && wiz.CurrentPage!=this)
				{
					this.Visible=false;
				}
				else if (wiz!=null)
				{
					// Back is enabled only when a previous page exists, so the first page has Back
					// disabled.
					if (this.PrevPage!=null) 
						wiz.UpdateBackButton(true);
					else wiz.UpdateBackButton(false);
									
					// A page with no NextPage counts as the last page, and Finish takes the place
					// of Next.
					if(this.NextPage!=null)
						wiz.UpdateNextButton(true,true);
					else wiz.UpdateFinishButton(true,true);

                }
                // This also runs when the parent is not a FendeTroDlg; in that case no buttons are
                // touched.
                this.OnVisibleChanged();
			}
		}
		#endregion

	}
}
