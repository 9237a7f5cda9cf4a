/*
 * Runs the first wizard page, where the user picks one of four operations with radio buttons and
 * the choice is kept in the SharedWizData held as the parent FendeTroDlg's UserData. When the page
 * becomes visible, it reads the stored operation, checks the matching button and sets the
 * headings. Clicking a button changes only the checked state and the headings. The choice is
 * written to the shared data only in OnNextClick, which first clears the stored filenames and
 * prefix if the operation changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;

/*
    Wizard page 1, Page 1 select operation page
*/
namespace QuabeVex.XML.Wizard {
    public class WizSelectPage : QuabeVex.FendeTro.FendeTroIntPage {
        private System.Windows.Forms.RadioButton radioCBL2XML;
        private System.Windows.Forms.RadioButton radioXML2CBL;
        private System.Windows.Forms.RadioButton radioVALXSD;
        private System.Windows.Forms.RadioButton radioVALXML;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both statics are set once, when the class is first used, so ci keeps the culture of the
        /// thread current at that moment and later culture changes are not seen here.
        /// </summary>
        private static System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizSelectPage));
        private static System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;

        public WizSelectPage() {
           
            InitializeComponent();

            // This runs after InitializeComponent so these culture-specific strings replace the
            // texts the designer code loaded; swapping the order would let the designer texts win.
            this.radioCBL2XML.Text = resources.GetString("IDS_CBL2XML", ci);
            this.radioXML2CBL.Text = resources.GetString("IDS_XML2CBL", ci);
            this.radioVALXML.Text = resources.GetString("IDS_VALXML", ci);
            this.radioVALXSD.Text = resources.GetString("IDS_VALXSD", ci);
            this.HelpID=131204;
            // The help file is expected in the directory returned by FendeTroDlg.GetCOBOLBin().
            this.HelpPath = System.IO.Path.Combine(FendeTroDlg.GetCOBOLBin(),"cbl2xmlwz.hlp");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer, before the base control cleans up.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizSelectPage));
            this.radioCBL2XML = new System.Windows.Forms.RadioButton();
            this.radioXML2CBL = new System.Windows.Forms.RadioButton();
            this.radioVALXSD = new System.Windows.Forms.RadioButton();
            this.radioVALXML = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioCBL2XML
            // 
            this.radioCBL2XML.AccessibleDescription = resources.GetString("radioCBL2XML.AccessibleDescription");
            this.radioCBL2XML.AccessibleName = resources.GetString("radioCBL2XML.AccessibleName");
            this.radioCBL2XML.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioCBL2XML.Anchor")));
            this.radioCBL2XML.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioCBL2XML.Appearance")));
            this.radioCBL2XML.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioCBL2XML.BackgroundImage")));
            this.radioCBL2XML.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCBL2XML.CheckAlign")));
            this.radioCBL2XML.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioCBL2XML.Dock")));
            this.radioCBL2XML.Enabled = ((bool)(resources.GetObject("radioCBL2XML.Enabled")));
            this.radioCBL2XML.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioCBL2XML.FlatStyle")));
            this.radioCBL2XML.Font = ((System.Drawing.Font)(resources.GetObject("radioCBL2XML.Font")));
            this.radioCBL2XML.Image = ((System.Drawing.Image)(resources.GetObject("radioCBL2XML.Image")));
            this.radioCBL2XML.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCBL2XML.ImageAlign")));
            this.radioCBL2XML.ImageIndex = ((int)(resources.GetObject("radioCBL2XML.ImageIndex")));
            this.radioCBL2XML.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioCBL2XML.ImeMode")));
            this.radioCBL2XML.Location = ((System.Drawing.Point)(resources.GetObject("radioCBL2XML.Location")));
            this.radioCBL2XML.Name = "radioCBL2XML";
            this.radioCBL2XML.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioCBL2XML.RightToLeft")));
            this.radioCBL2XML.Size = ((System.Drawing.Size)(resources.GetObject("radioCBL2XML.Size")));
            this.radioCBL2XML.TabIndex = ((int)(resources.GetObject("radioCBL2XML.TabIndex")));
            this.radioCBL2XML.TabStop = true;
            this.radioCBL2XML.Text = resources.GetString("radioCBL2XML.Text");
            this.radioCBL2XML.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioCBL2XML.TextAlign")));
            this.radioCBL2XML.Visible = ((bool)(resources.GetObject("radioCBL2XML.Visible")));
            this.radioCBL2XML.Click += new System.EventHandler(this.OnRadioCBL2XML);
            // 
            // radioXML2CBL
            // 
            this.radioXML2CBL.AccessibleDescription = resources.GetString("radioXML2CBL.AccessibleDescription");
            this.radioXML2CBL.AccessibleName = resources.GetString("radioXML2CBL.AccessibleName");
            this.radioXML2CBL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioXML2CBL.Anchor")));
            this.radioXML2CBL.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioXML2CBL.Appearance")));
            this.radioXML2CBL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioXML2CBL.BackgroundImage")));
            this.radioXML2CBL.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioXML2CBL.CheckAlign")));
            this.radioXML2CBL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioXML2CBL.Dock")));
            this.radioXML2CBL.Enabled = ((bool)(resources.GetObject("radioXML2CBL.Enabled")));
            this.radioXML2CBL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioXML2CBL.FlatStyle")));
            this.radioXML2CBL.Font = ((System.Drawing.Font)(resources.GetObject("radioXML2CBL.Font")));
            this.radioXML2CBL.Image = ((System.Drawing.Image)(resources.GetObject("radioXML2CBL.Image")));
            this.radioXML2CBL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioXML2CBL.ImageAlign")));
            this.radioXML2CBL.ImageIndex = ((int)(resources.GetObject("radioXML2CBL.ImageIndex")));
            this.radioXML2CBL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioXML2CBL.ImeMode")));
            this.radioXML2CBL.Location = ((System.Drawing.Point)(resources.GetObject("radioXML2CBL.Location")));
            this.radioXML2CBL.Name = "radioXML2CBL";
            this.radioXML2CBL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioXML2CBL.RightToLeft")));
            this.radioXML2CBL.Size = ((System.Drawing.Size)(resources.GetObject("radioXML2CBL.Size")));
            this.radioXML2CBL.TabIndex = ((int)(resources.GetObject("radioXML2CBL.TabIndex")));
            this.radioXML2CBL.Text = resources.GetString("radioXML2CBL.Text");
            this.radioXML2CBL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioXML2CBL.TextAlign")));
            this.radioXML2CBL.Visible = ((bool)(resources.GetObject("radioXML2CBL.Visible")));
            this.radioXML2CBL.Click += new System.EventHandler(this.OnRadioXML2CBL);
            // 
            // radioVALXSD
            // 
            this.radioVALXSD.AccessibleDescription = resources.GetString("radioVALXSD.AccessibleDescription");
            this.radioVALXSD.AccessibleName = resources.GetString("radioVALXSD.AccessibleName");
            this.radioVALXSD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioVALXSD.Anchor")));
            this.radioVALXSD.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioVALXSD.Appearance")));
            this.radioVALXSD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioVALXSD.BackgroundImage")));
            this.radioVALXSD.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXSD.CheckAlign")));
            this.radioVALXSD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioVALXSD.Dock")));
            this.radioVALXSD.Enabled = ((bool)(resources.GetObject("radioVALXSD.Enabled")));
            this.radioVALXSD.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioVALXSD.FlatStyle")));
            this.radioVALXSD.Font = ((System.Drawing.Font)(resources.GetObject("radioVALXSD.Font")));
            this.radioVALXSD.Image = ((System.Drawing.Image)(resources.GetObject("radioVALXSD.Image")));
            this.radioVALXSD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXSD.ImageAlign")));
            this.radioVALXSD.ImageIndex = ((int)(resources.GetObject("radioVALXSD.ImageIndex")));
            this.radioVALXSD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioVALXSD.ImeMode")));
            this.radioVALXSD.Location = ((System.Drawing.Point)(resources.GetObject("radioVALXSD.Location")));
            this.radioVALXSD.Name = "radioVALXSD";
            this.radioVALXSD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioVALXSD.RightToLeft")));
            this.radioVALXSD.Size = ((System.Drawing.Size)(resources.GetObject("radioVALXSD.Size")));
            this.radioVALXSD.TabIndex = ((int)(resources.GetObject("radioVALXSD.TabIndex")));
            this.radioVALXSD.Text = resources.GetString("radioVALXSD.Text");
            this.radioVALXSD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXSD.TextAlign")));
            this.radioVALXSD.Visible = ((bool)(resources.GetObject("radioVALXSD.Visible")));
            this.radioVALXSD.Click += new System.EventHandler(this.OnRadioValxsd);
            // 
            // radioVALXML
            // 
            this.radioVALXML.AccessibleDescription = resources.GetString("radioVALXML.AccessibleDescription");
            this.radioVALXML.AccessibleName = resources.GetString("radioVALXML.AccessibleName");
            this.radioVALXML.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioVALXML.Anchor")));
            this.radioVALXML.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioVALXML.Appearance")));
            this.radioVALXML.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioVALXML.BackgroundImage")));
            this.radioVALXML.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXML.CheckAlign")));
            this.radioVALXML.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioVALXML.Dock")));
            this.radioVALXML.Enabled = ((bool)(resources.GetObject("radioVALXML.Enabled")));
            this.radioVALXML.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioVALXML.FlatStyle")));
            this.radioVALXML.Font = ((System.Drawing.Font)(resources.GetObject("radioVALXML.Font")));
            this.radioVALXML.Image = ((System.Drawing.Image)(resources.GetObject("radioVALXML.Image")));
            this.radioVALXML.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXML.ImageAlign")));
            this.radioVALXML.ImageIndex = ((int)(resources.GetObject("radioVALXML.ImageIndex")));
            this.radioVALXML.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioVALXML.ImeMode")));
            this.radioVALXML.Location = ((System.Drawing.Point)(resources.GetObject("radioVALXML.Location")));
            this.radioVALXML.Name = "radioVALXML";
            this.radioVALXML.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioVALXML.RightToLeft")));
            this.radioVALXML.Size = ((System.Drawing.Size)(resources.GetObject("radioVALXML.Size")));
            this.radioVALXML.TabIndex = ((int)(resources.GetObject("radioVALXML.TabIndex")));
            this.radioVALXML.Text = resources.GetString("radioVALXML.Text");
            this.radioVALXML.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioVALXML.TextAlign")));
            this.radioVALXML.Visible = ((bool)(resources.GetObject("radioVALXML.Visible")));
            this.radioVALXML.Click += new System.EventHandler(this.OnRadioValxml);
            // 
            // WizSelectPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.radioVALXML);
            this.Controls.Add(this.radioVALXSD);
            this.Controls.Add(this.radioXML2CBL);
            this.Controls.Add(this.radioCBL2XML);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizSelectPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.VisibleChanged += new System.EventHandler(this.WizSelectPage_VisibleChanged);
            this.Controls.SetChildIndex(this.radioCBL2XML, 0);
            this.Controls.SetChildIndex(this.radioXML2CBL, 0);
            this.Controls.SetChildIndex(this.radioVALXSD, 0);
            this.Controls.SetChildIndex(this.radioVALXML, 0);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Both conversion operations share one heading string and both validation operations share
        /// another. A value outside these four cases leaves HeadingText as it was, while
        /// SubHeadingText is set in every case.
        /// </summary>
        private void UpdateHeaders(SharedWizData.OP_TYPE Operation) {
            switch(Operation) {
            case SharedWizData.OP_TYPE.OP_CBL2XML: 
            case SharedWizData.OP_TYPE.OP_XML2CBL:
                HeadingText = resources.GetString("IDS_WIZ_PAGE_1_OF_5", ci);
                break;
            case SharedWizData.OP_TYPE.OP_VALXML:
            case SharedWizData.OP_TYPE.OP_VALXSD:
                HeadingText = resources.GetString("IDS_WIZ_PAGE_1_OF_3", ci);
                break;
            }
            SubHeadingText = resources.GetString("IDS_SELECT_OP", ci);
        }


        /// <summary>
        /// Each click handler sets all four Checked states explicitly so exactly one stays checked,
        /// then refreshes the headings for the clicked operation.
        /// </summary>
        private void OnRadioCBL2XML(object sender, System.EventArgs e) {
            this.radioCBL2XML.Checked = true;
            this.radioVALXML.Checked = false;
            this.radioVALXSD.Checked = false;
            this.radioXML2CBL.Checked = false;
            UpdateHeaders(SharedWizData.OP_TYPE.OP_CBL2XML);
        }

        private void OnRadioXML2CBL(object sender, System.EventArgs e) {
            this.radioCBL2XML.Checked = false;
            this.radioVALXML.Checked = false;
            this.radioVALXSD.Checked = false;
            this.radioXML2CBL.Checked = true;
            UpdateHeaders(SharedWizData.OP_TYPE.OP_XML2CBL);
        }

        private void OnRadioValxsd(object sender, System.EventArgs e) {
            this.radioCBL2XML.Checked = false;
            this.radioVALXML.Checked = false;
            this.radioVALXSD.Checked = true;
            this.radioXML2CBL.Checked = false;
            UpdateHeaders(SharedWizData.OP_TYPE.OP_VALXSD);
        }

        private void OnRadioValxml(object sender, System.EventArgs e) {
            this.radioCBL2XML.Checked = false;
            this.radioVALXML.Checked = true;
            this.radioVALXSD.Checked = false;
            this.radioXML2CBL.Checked = false;
            UpdateHeaders(SharedWizData.OP_TYPE.OP_VALXML);
        }

        /// <summary>
        /// Returns null, so no page is offered, when the parent is not a FendeTroDlg, when UserData
        /// is not a SharedWizData, or when no button is checked. Otherwise it stores the operation
        /// and returns NextPage.
        /// </summary>
        public override FendeTroPage OnNextClick() {
            SharedWizData sd;
            FendeTroDlg wizdlg = this.Parent as FendeTroDlg;
            if (wizdlg != null) {
                sd = wizdlg.UserData as SharedWizData;
                if (sd == null) {
                    return null;
                }
                // True only when the checked button matches the stored operation. For example,
                // stored OP_CBL2XML with radioXML2CBL checked gives false.
                bool sameOperation =
                    (sd.Operation == SharedWizData.OP_TYPE.OP_CBL2XML && radioCBL2XML.Checked == true) ||
                    (sd.Operation == SharedWizData.OP_TYPE.OP_XML2CBL && radioXML2CBL.Checked == true) ||
                    (sd.Operation == SharedWizData.OP_TYPE.OP_VALXSD && radioVALXSD.Checked == true) ||
                    (sd.Operation == SharedWizData.OP_TYPE.OP_VALXML && radioVALXML.Checked == true);
                // A changed operation resets the map, prefix, source and target names to empty
                // strings and CountIn to true. This way later pages start fresh rather than
                // reusing values entered for the previous operation.
                if (!sameOperation) {
                    sd.MapFilename = "";
                    sd.Prefix = "";
                    sd.SourceDIRFilename = "";
                    sd.SourceFilename = "";
                    sd.TargetCOBOLFilename = "";
                    sd.TargetXSDFilename = "";
                    sd.CountIn = true;
                }
                // Buttons are tested in this order and the first checked one wins. The click
                // handlers keep only one checked, so the order matters only if several were set
                // some other way.
                if (radioCBL2XML.Checked == true) {
                    sd.Operation = SharedWizData.OP_TYPE.OP_CBL2XML;
                    return NextPage;
                }
                if (radioXML2CBL.Checked == true) {
                    sd.Operation = SharedWizData.OP_TYPE.OP_XML2CBL;
                    return NextPage;
                }
                if (radioVALXML.Checked == true) {
                    sd.Operation = SharedWizData.OP_TYPE.OP_VALXML;
                    return NextPage;
                }
                if (radioVALXSD.Checked == true) {
                    sd.Operation = SharedWizData.OP_TYPE.OP_VALXSD;
                    return NextPage;
                }
            }
            return null;
        }

        /// <summary>
        /// VisibleChanged also fires when the page is hidden, so the work is done only when it
        /// becomes visible.
        /// </summary>
        private void WizSelectPage_VisibleChanged(object sender, System.EventArgs e) {
            if (this.Visible == true) {
                SharedWizData sd;
                FendeTroDlg wizdlg = this.Parent as FendeTroDlg;
                if (wizdlg != null) {
                    sd = wizdlg.UserData as SharedWizData;
                    UpdateHeaders(sd.Operation);
                    // Restores the button matching the stored operation, so returning to this page
                    // shows the earlier choice. An operation outside the four cases leaves the
                    // buttons untouched.
                    switch(sd.Operation) {
                    case SharedWizData.OP_TYPE.OP_CBL2XML: 
                        radioCBL2XML.Checked = true;
                        radioVALXML.Checked=false;
                        radioVALXSD.Checked=false;
                        radioXML2CBL.Checked=false;
                        break;
                    case SharedWizData.OP_TYPE.OP_XML2CBL: 
                        radioCBL2XML.Checked=false;
                        radioXML2CBL.Checked=true;
                        radioVALXML.Checked=false;
                        radioVALXSD.Checked=false;
                        break;
                    case SharedWizData.OP_TYPE.OP_VALXML: 
                        radioCBL2XML.Checked=false;
                        radioXML2CBL.Checked=false;
                        radioVALXML.Checked=true;
                        radioVALXSD.Checked=false;
                        break;
                    case SharedWizData.OP_TYPE.OP_VALXSD: 
                        radioCBL2XML.Checked=false;
                        radioXML2CBL.Checked=false;
                        radioVALXML.Checked=false;
                        radioVALXSD.Checked=true;
                        break;
                    }
                    // Called whenever the page is shown under a FendeTroDlg, whichever operation
                    // is stored.
                    wizdlg.UpdateNextButton(true, true);
                }
            }
        }
    }
}
