/*
 * Summarises the chosen task and file names from the wizard's SharedWizData each time the page
 * becomes visible, and sends Back past the pages that validation tasks skip. InitializeComponent
 * loads layout and watermark from the page's resources and hooks VisibleChanged, so it must run
 * before the page is shown; the header text comes from the same resources in the current culture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using QuabeVex.FendeTro;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace QuabeVex.XML.Wizard
{
    /// <summary>
    /// Last page of the COBOL/XML wizard: reviews the choices in SharedWizData before Finish runs
    /// the converter.
    /// </summary>
    public class WizFinalPage : QuabeVex.FendeTro.FendeTroExtPage
    {
        //Members
        ResourceManager resources = new ResourceManager(typeof(WizFinalPage));
        /// <summary>
        /// Culture for the IDS_ lookups, taken once from the creating thread.
        /// </summary>
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Never assigned here, so Dispose passes only to the base page.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WizFinalPage()
        {
            InitializeComponent();

            HeaderText = resources.GetString("IDS_HEADER", ci);
        }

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

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuabeVex.XML.Wizard.WizFinalPage));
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
            this.Name = "WizFinalPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.VisibleChanged += new System.EventHandler(this.WizFinalPage_VisibleChanged);

        }

        /// <summary>
        /// The validation tasks skip the Advanced and Output pages, so Back returns to the Source
        /// page for them.
        /// </summary>
        public override FendeTroPage OnBackClick()
        {
            // The wizard's UserData must be a SharedWizData, or the operation check throws.
            FendeTroDlg wizard = Parent as FendeTroDlg;
            SharedWizData wizData = wizard.UserData as SharedWizData;
            // Three steps back skip two pages: for OP_VALXML or OP_VALXSD, Back from here goes to
            // the page three before this one in the chain.
            if (wizData.Operation == SharedWizData.OP_TYPE.OP_VALXML ||
                wizData.Operation == SharedWizData.OP_TYPE.OP_VALXSD)
                return PrevPage.PrevPage.PrevPage;
            return PrevPage;
        }

        /// <summary>
        /// Rebuilds the review of the chosen task and files each time the page is shown.
        /// </summary>
        private void WizFinalPage_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                FendeTroDlg wizard = Parent as FendeTroDlg;
                SharedWizData wizData = wizard.UserData as SharedWizData;
                // The review heading is followed by a blank line; each section below ends with its
                // own line break.
                string msg = resources.GetString("IDS_REVIEW", ci) + "\r\n\r\n";

                // An operation outside these four adds no task line.
                switch (wizData.Operation)
                {
                    case SharedWizData.OP_TYPE.OP_CBL2XML:
                        msg += resources.GetString("IDS_CBL2XML", ci) + "\r\n\r\n";
                        break;
                    case SharedWizData.OP_TYPE.OP_XML2CBL:
                        msg += resources.GetString("IDS_XML2CBL", ci) + "\r\n\r\n";
                        break;
                    case SharedWizData.OP_TYPE.OP_VALXML:
                        msg += resources.GetString("IDS_VALXML", ci) + "\r\n\r\n";
                        break;
                    case SharedWizData.OP_TYPE.OP_VALXSD:
                        msg += resources.GetString("IDS_VALXSD", ci) + "\r\n\r\n";
                        break;
                }
                // The source file is listed for every task.
                msg += resources.GetString("IDS_SOURCE", ci) + "\r\n" + wizData.SourceFilename + "\r\n";

                // Validation tasks stop after the source; the two conversions go on to list their
                // targets and options.
                if (wizData.Operation == SharedWizData.OP_TYPE.OP_CBL2XML ||
                    wizData.Operation == SharedWizData.OP_TYPE.OP_XML2CBL)
                {
                    if (wizData.Operation == SharedWizData.OP_TYPE.OP_CBL2XML)
                    {
                        // Directives and map file appear only when set; CBL2XML alone lists a
                        // target XSD.
                        if (wizData.SourceDIRFilename != "")
                            msg += "\r\n" + resources.GetString("IDS_DIRECTIVES", ci) + "\r\n" + wizData.SourceDIRFilename + "\r\n";
                        if (wizData.MapFilename != "")
                            msg += "\r\n" + resources.GetString("IDS_MAP", ci) + "\r\n" + wizData.MapFilename + "\r\n";
                        msg += "\r\n" + resources.GetString("IDS_TARGET_XSD", ci) + "\r\n" + wizData.TargetXSDFilename + "\r\n";
                    }
                    // For XML2CBL with no prefix the review reads: heading, task, source, target
                    // COBOL and the count line.
                    msg += "\r\n" + resources.GetString("IDS_TARGET_COBOL", ci) + "\r\n" + wizData.TargetCOBOLFilename + "\r\n";
                    if (wizData.Prefix != "")
                        msg += "\r\n" + resources.GetString("IDS_PREFIX", ci) + " " + wizData.Prefix + "\r\n";
                    // One of two fixed lines, chosen by CountIn.
                    msg += "\r\n" + resources.GetString(wizData.CountIn ? "IDS_COUNTIN" : "IDS_NOCOUNTIN", ci) + "\r\n";
                }

                // Replaces the whole text, so nothing accumulates across showings.
                IntroText = msg;
            }
        }

    }//end class
}//end namespace
