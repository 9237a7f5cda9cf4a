/*
 * Welcome page: InitializeComponent loads layout and watermark from resources, then the
 * constructor sets the header and builds the intro text from five resource strings in the current
 * thread's culture.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace QuabeVex.XML.Wizard
{
    /// <summary>
    /// Welcome page of the COBOL/XML wizard.
    /// </summary>
	public class WizIntroPage : QuabeVex.FendeTro.FendeTroExtPage
	{

        //Members
        ResourceManager resources = new ResourceManager(typeof(WizIntroPage));
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Never assigned, so Dispose passes only to the base page.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WizIntroPage()
        {
            InitializeComponent();

            HeaderText = resources.GetString("IDS_HEADER", ci);

            string strIntroLabel = resources.GetString("IDS_INTRO_1", ci);
            // The first string is followed by three blank lines; each later string starts after a
            // blank line and is indented by a tab, e.g. "A\n\n\n\n\tB\n\n\tC".
            strIntroLabel = strIntroLabel + "\n\n\n\n\t" + resources.GetString("IDS_INTRO_2", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_3", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_4", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_5", ci);

            IntroLabel = strIntroLabel;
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
            ResourceManager resources = new ResourceManager(typeof(WizIntroPage));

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
            this.Name = "WizIntroPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }

    }  //end class
} //end namespace
