using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
using System.Threading;

using EnvDTE;
using VSLangProj;

using QuabeVex.FendeTro;
using QuabeVex.Interop.DB;

namespace QuabeVex.Interop.Wizard
{
	/// <summary>
	/// Wizard page that lets the user select the entry points, COBOL calls or COBOL invokes to be proxied.
    /// </summary>
    public class CWizSelectPage : FendeTroIntPage
    {
        #region Designer Generated Code

        System.Windows.Forms.TreeView treeSelect;
        System.Windows.Forms.Label lblEmptyList;

		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizSelectPage));
		System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

		private CWizSelectPage.ViewListType listType = ViewListType.EMPTY;

		/// <summary>
		/// The ListView control that lists the entries or calls or invokes.
		/// </summary>
		protected System.Windows.Forms.ListView listView = new System.Windows.Forms.ListView();

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructs a default CWizSelectPage.
		/// </summary>
		public CWizSelectPage()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Constructs a CWizSelectPage with the specified ListType.
		/// </summary>
		/// <param name="listType">The type of list to display.</param>
		public CWizSelectPage(CWizSelectPage.ViewListType listType)
        {
            InitializeComponent();
			this.listType = listType;
        }

		/// <summary>
		/// Releases all resources used by this CWizSelectPage.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if(components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CWizSelectPage));
			this.treeSelect = new System.Windows.Forms.TreeView();
			this.lblEmptyList = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// treeSelect
			// 
			this.treeSelect.AccessibleDescription = resources.GetString("treeSelect.AccessibleDescription");
			this.treeSelect.AccessibleName = resources.GetString("treeSelect.AccessibleName");
			this.treeSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeSelect.Anchor")));
			this.treeSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeSelect.BackgroundImage")));
			this.treeSelect.CheckBoxes = true;
			this.treeSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeSelect.Dock")));
			this.treeSelect.Enabled = ((bool)(resources.GetObject("treeSelect.Enabled")));
			this.treeSelect.Font = ((System.Drawing.Font)(resources.GetObject("treeSelect.Font")));
			this.treeSelect.ImageIndex = ((int)(resources.GetObject("treeSelect.ImageIndex")));
			this.treeSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeSelect.ImeMode")));
			this.treeSelect.Indent = ((int)(resources.GetObject("treeSelect.Indent")));
			this.treeSelect.ItemHeight = ((int)(resources.GetObject("treeSelect.ItemHeight")));
			this.treeSelect.Location = ((System.Drawing.Point)(resources.GetObject("treeSelect.Location")));
			this.treeSelect.Name = "treeSelect";
			this.treeSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeSelect.RightToLeft")));
			this.treeSelect.SelectedImageIndex = ((int)(resources.GetObject("treeSelect.SelectedImageIndex")));
			this.treeSelect.Size = ((System.Drawing.Size)(resources.GetObject("treeSelect.Size")));
			this.treeSelect.TabIndex = ((int)(resources.GetObject("treeSelect.TabIndex")));
			this.treeSelect.Text = resources.GetString("treeSelect.Text");
			this.treeSelect.Visible = ((bool)(resources.GetObject("treeSelect.Visible")));
			// 
			// lblEmptyList
			// 
			this.lblEmptyList.AccessibleDescription = resources.GetString("lblEmptyList.AccessibleDescription");
			this.lblEmptyList.AccessibleName = resources.GetString("lblEmptyList.AccessibleName");
			this.lblEmptyList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEmptyList.Anchor")));
			this.lblEmptyList.AutoSize = ((bool)(resources.GetObject("lblEmptyList.AutoSize")));
			this.lblEmptyList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEmptyList.Dock")));
			this.lblEmptyList.Enabled = ((bool)(resources.GetObject("lblEmptyList.Enabled")));
			this.lblEmptyList.Font = ((System.Drawing.Font)(resources.GetObject("lblEmptyList.Font")));
			this.lblEmptyList.Image = ((System.Drawing.Image)(resources.GetObject("lblEmptyList.Image")));
			this.lblEmptyList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEmptyList.ImageAlign")));
			this.lblEmptyList.ImageIndex = ((int)(resources.GetObject("lblEmptyList.ImageIndex")));
			this.lblEmptyList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEmptyList.ImeMode")));
			this.lblEmptyList.Location = ((System.Drawing.Point)(resources.GetObject("lblEmptyList.Location")));
			this.lblEmptyList.Name = "lblEmptyList";
			this.lblEmptyList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEmptyList.RightToLeft")));
			this.lblEmptyList.Size = ((System.Drawing.Size)(resources.GetObject("lblEmptyList.Size")));
			this.lblEmptyList.TabIndex = ((int)(resources.GetObject("lblEmptyList.TabIndex")));
			this.lblEmptyList.Text = resources.GetString("lblEmptyList.Text");
			this.lblEmptyList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEmptyList.TextAlign")));
			this.lblEmptyList.Visible = ((bool)(resources.GetObject("lblEmptyList.Visible")));
			// 
			// CWizSelectPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblEmptyList);
			this.Controls.Add(this.treeSelect);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CWizSelectPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.VisibleChanged += new System.EventHandler(this.CWizSelectPage_VisibleChanged);
			this.Controls.SetChildIndex(this.treeSelect, 0);
			this.Controls.SetChildIndex(this.lblEmptyList, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Gets or sets the type of list that will be displayed.
		/// </summary>
		public CWizSelectPage.ViewListType ListType
		{
			get
			{
				return(listType);
			}
			set
			{
				listType = value;
			}
		}

		/// <summary>
		/// The page type.  This affects what is displayed.
		/// </summary>
		public enum ViewListType
		{
			/// <summary>
			/// This page displays entry points.
			/// </summary>
			ENTRY,
			/// <summary>
			/// This page displays COBOL calls.
			/// </summary>
			CALL,
			/// <summary>
			/// This page displays COBOL invokes.
			/// </summary>
			INVOKE,
			/// <summary>
			/// The page displays nothing.  Generally, this is used when no entry points or invokes can be found in the dll.
			/// </summary>
			EMPTY
		};

		/// <summary>
		/// Determines what is placed in the listview used for selection.
		/// </summary>
		private void InitializeList()
		{
			treeSelect.Visible = false;
			// Parent is assumed to be the wizard dialog; any other parent makes pParent null and
			// throws here.
			FendeTroDlg pParent = Parent as FendeTroDlg;
			CWizConfig pCfg = pParent.UserData as CWizConfig;
			if (pCfg == null)
				return;

			listView.Bounds = new Rectangle(new Point(24, 96), new Size(552, 244));
			listView.View = System.Windows.Forms.View.Details;
			listView.CheckBoxes = true;
			listView.LabelEdit = false;
			listView.MultiSelect = true;
			listView.AllowColumnReorder = true;
			listView.FullRowSelect = true;
			listView.GridLines = true;
			listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			// The program column takes one fifth of the width and the name column four fifths,
			// e.g. 110 and 440 for a width of 552.
			listView.Columns.Add(resources.GetString("IDS_PROGRAM", ci), listView.Width/5, System.Windows.Forms.HorizontalAlignment.Left); // program name
			// InitializeList runs on every show: the page clears the columns before it, and the
			// handler is taken off before it is added again.
			listView.DoubleClick -= new EventHandler(listView_DoubleClick);
			listView.DoubleClick += new EventHandler(listView_DoubleClick);

			switch(listType) 
			{
				case ViewListType.ENTRY:
					HeadingText = resources.GetString("IDS_ENTRY_HEADER", ci);
					SubHeadingText = resources.GetString("IDS_ENTRY_SUBHEADER", ci);
					listView.Columns.Add(resources.GetString("IDS_ENTRY_POINT", ci), listView.Width/5*4, System.Windows.Forms.HorizontalAlignment.Left);
					PopulateNodes(pCfg.Application.Assembly.GetEntryPointsEnumerator());
					break;
				case ViewListType.CALL:
					HeadingText = resources.GetString("IDS_CALL_HEADER", ci);
					SubHeadingText = resources.GetString("IDS_CALL_SUBHEADER", ci);
					listView.Columns.Add(resources.GetString("IDS_COBOL_CALL", ci), listView.Width/5*4, System.Windows.Forms.HorizontalAlignment.Left);
					PopulateNodes(pCfg.Application.Assembly.GetCallsEnumerator());
					break;
				case ViewListType.INVOKE:
					HeadingText = resources.GetString("IDS_INVOKE_HEADER", ci);
					SubHeadingText = resources.GetString("IDS_INVOKE_SUBHEADER", ci);
					listView.Columns.Add(resources.GetString("IDS_COBOL_INVOKE", ci), listView.Width/5*4, System.Windows.Forms.HorizontalAlignment.Left);
					PopulateNodes(pCfg.Application.Assembly.GetInvokesEnumerator());
					// Instance and static invokes are merged into one list; an invoke present in
					// both enumerators appears twice.
					PopulateNodes(pCfg.Application.Assembly.GetStaticInvokesEnumerator());
					break;
				case ViewListType.EMPTY:
					break;
			}

			Controls.Add(listView);
		}

		private void PopulateNodes(IEnumerator enumSigs)
		{
			// Only the call list needs calls matched against the DLL; entry and invoke lists are
			// shown as the assembly reports them.
			if(listType == ViewListType.CALL)
			{
				FendeTroDlg pParent = Parent as FendeTroDlg;
				CWizConfig pCfg = pParent.UserData as CWizConfig;
				if (pCfg == null)
					return;
				// Matching runs before the loop so that IsInDll on each CobolCall is current when
				// it sets the initial check state.
				pCfg.Application.Assembly.MatchCalls(pCfg.Application.DLL);
			}
			while(enumSigs.MoveNext()) 
			{
				try 
				{
					CallSignature sig = enumSigs.Current as CallSignature;
					if(sig != null) 
					{
						string theProg = sig.Parent.Name;
						string theEntry = sig.Name;
						ListViewItem theItem = new ListViewItem(theProg, 0);
						theItem.SubItems.Add(theEntry);
						theItem.Tag = sig;
						switch(listType) 
						{
							case ViewListType.ENTRY:
							case ViewListType.INVOKE:
								theItem.Checked = sig.IsProxied;
								break;
							case ViewListType.CALL:
								CobolCall call = sig as CobolCall;
								if( call != null )
								{
									theItem.Checked = call.IsInDll;
								}
								else
								{
									theItem.Checked = sig.IsProxied;
								}
								break;
						}
						listView.Items.Add(theItem);
					}
				}
				catch(Exception e) {
					// A bad signature is reported and skipped, so the rest of the list still
					// loads; the user sees one message box per failing item.
					MessageBox.Show(e.Message);
				}
			}
		}

		/// <summary>
		/// Populates the listview's checkboxes based on the previously persisted configuration.
		/// </summary>
		private void InitializeFromConfig()
		{
			FendeTroDlg pParent = Parent as FendeTroDlg;
			CWizConfig pCfg = pParent.UserData as CWizConfig;

			// With no persist path there is nothing saved, and the checks from PopulateNodes are
			// kept.
			if (pCfg.project.strPersistPath == "") 
				return;

			string [] items = null;
			switch(listType) 
			{
				case ViewListType.ENTRY:
					items = pCfg.project.arrEntries;
					break;
				case ViewListType.CALL:
					items = pCfg.project.arrCalls;
					break;
				case ViewListType.INVOKE:
					items = pCfg.project.arrInvokes;
					break;
			}
			this.listView.BeginUpdate();
			IEnumerator enumItems = this.listView.Items.GetEnumerator();
			while(enumItems.MoveNext()) 
			{
				ListViewItem item = enumItems.Current as ListViewItem;
				// A null saved array means nothing was chosen before, so every item is cleared
				// rather than left at its assembly default.
				if (items == null)
				{
					item.Checked = false;
				}
				else
				{
					// Matching is by exact signature text, as written by UpdateConfig, so any
					// change to Signature.ToString() drops earlier selections.
					string sig = (item.Tag as CallSignature).Signature.ToString();
					item.Checked = false;
					foreach(string s in items)
					{
						if (s == sig)
						{
							item.Checked = true;
							break;
						}
					}
				}
			}
			this.listView.EndUpdate();
		}

		/// <summary>
		/// Updates the configuration with proxy information gathered from the user.
		/// </summary>
		/// <param name="arrItems">string[] containing called entry name strings</param>
		private void UpdateConfig(ref string[] arrItems) 
		{
			// Two passes: the first writes IsProxied back to every signature and counts the
			// checked ones so the second can size the array exactly.
			int iInclude = 0;
			foreach(ListViewItem item in this.listView.Items)
			{
				CallSignature pSig = item.Tag as CallSignature;
				pSig.IsProxied = item.Checked;
				if (item.Checked) 
					++iInclude;
			}
			// With nothing checked the caller's array is cleared, as a saved file without any of
			// these entries reads back.
			if (iInclude > 0)
			{
				arrItems = new string [iInclude];
				int iItem = 0;
				for(int i = 0; i < listView.Items.Count; i++) 
				{
					ListViewItem item = listView.Items[i];
					if( item.Checked ) 
					{
						arrItems[iItem++] = (listView.Items[i].Tag as CallSignature).Signature.ToString();
					}
				}
			}
			else
				arrItems = null;
		}


		/// <summary>
		/// Set the next page that should follow this page.
		/// </summary>
		/// It needs to be called when the page is being displayed, not when the dialog is being drawn
		/// this is because in OK/Next, we're given the ability to skip over pages if the next page was
		/// not applicable for the input
		/// <returns>Pointer to the next page</returns>
		protected FendeTroPage GetNextPage()
		{
			// Only the call page can lead to the discriminator page; it is shown when FindCalls
			// reports calls and skipped otherwise.
			if (ViewListType.CALL == this.ListType)
			{
				try
				{
					CWizDescriminatorPage pNext = (CWizDescriminatorPage)this.NextPage;

					if( pNext.FindCalls() )
					{
						FendeTroDlg pParent = Parent as FendeTroDlg;
						CWizConfig pCfg = pParent.UserData as CWizConfig;
						// Recorded so that OnBackClick on the invoke page knows whether the
						// discriminator page was shown and can be stepped back into.
						pCfg.DisplayDiscriminator = true;//show it
						return this.NextPage;
					}
					else
						return this.NextPage.NextPage;//skip
				}
				catch( InvalidCastException )
				{
					Trace.WriteLine("DSIOP: Invalid cast exception trying to find  Discriminator page");
					return null;
				}
			}
			else
				return this.NextPage;
		}


		/// <summary>
		/// Overrides the default OnNextClick behavior to search for descriminator info during calls
		/// only.  It also updates the config with the selection
		/// from the page. 
		/// </summary>
		/// <returns>The next wizard page.</returns>
		public override FendeTroPage OnNextClick()
		{
			// An empty list leaves the saved arrays untouched and only chooses the next page.
			if (listView.Items.Count == 0) 
				return GetNextPage();

			FendeTroDlg pParent = Parent as FendeTroDlg;
			CWizConfig pCfg = pParent.UserData as CWizConfig;
			switch(listType) 
			{
				case ViewListType.CALL:
					// The project array is passed by ref so UpdateConfig can replace it with a
					// new, exactly sized array.
					UpdateConfig(ref pCfg.project.arrCalls);
					break;
				case ViewListType.INVOKE:
					UpdateConfig(ref pCfg.project.arrInvokes);
					break;
				case ViewListType.ENTRY:
					UpdateConfig(ref pCfg.project.arrEntries);
					break;
			}
			return GetNextPage();
		}

        private void listView_DoubleClick(object sender, System.EventArgs e)
        {

        }

		/// <summary>
		/// Overrides the default OnBackClick behavior to skip the discriminator page.
		/// </summary>
		/// <returns>The previous wizard page.</returns>
		public override FendeTroPage OnBackClick()
		{
			// Mirrors GetNextPage: going back from the invoke page skips the discriminator page
			// unless it was shown on the way forward.
			if(ViewListType.INVOKE == this.ListType)
			{
				//if we dont have cobol dlls, we need to skip to the Create Proxy Page, otherwise
				//just go to the cobol dll page (as specified by us).
				FendeTroDlg pParent = Parent as FendeTroDlg;
				CWizConfig pCfg = pParent.UserData as CWizConfig;
				if( pCfg.DisplayDiscriminator ) return this.PrevPage;
				else return this.PrevPage.PrevPage;
			}
			else return this.PrevPage;//default behavior
		}


		/// <summary>
		/// Handles newly visable events.  It fills the page.
		/// </summary>
		private void CWizSelectPage_VisibleChanged(object sender, System.EventArgs e)
		{
            // Fires on both show and hide; only the show branch rebuilds the page, so every visit
            // re-reads the assembly and the saved settings.
            if(Visible) 
			{
				//setup for the help form.
				if(ListType == ViewListType.CALL) HelpID = 131178;
				else if(ListType == ViewListType.ENTRY) HelpID = 131177;
				else if(listType == ViewListType.INVOKE) HelpID = 131180;
				HelpPath = System.IO.Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");

				// Clearing the items and columns first keeps those of a previous visit from being
				// added twice, since InitializeList appends on each show.
				listView.Clear();
				InitializeList();
				// Must run after InitializeList: it overwrites the Checked state that
				// PopulateNodes set from the assembly, so saved choices win once a persist path
				// exists.
				InitializeFromConfig(); // initialize from persisted config
				if (listView.Items.Count == 0) 
				{
					// empty listing
					string strSourceType = "";
					switch(ListType) 
					{
						case ViewListType.CALL:
							strSourceType = resources.GetString("IDS_CALL_LIST", ci);
							break;
						case ViewListType.ENTRY:
							strSourceType = resources.GetString("IDS_ENTRY_LIST", ci);
							break;
						case ViewListType.INVOKE:
							strSourceType = resources.GetString("IDS_INVOKES_LIST", ci);
							break; 
					}
					lblEmptyList.Text = String.Format(resources.GetString("IDS_EMPTY_MSG", ci), strSourceType);
					lblEmptyList.Visible = true;
					listView.Visible = false;
				} 
				else 
				{
					listView.Visible = true;
					lblEmptyList.Visible = false;
				}
			}
		}
    }
}
