/*
 * Sets up the wizard's opening page. It applies the watermark image and page layout from this
 * class's resources, sets the header, and builds the introduction text from five localized
 * strings. The first string stands alone, and the other four follow it as tab-indented items.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using QuabeVex.FendeTro;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace QuabeVex.Interop.Wizard
{
    /// <summary>
    /// Summary description for IntroPage.
    /// </summary>
	public class CWizIntroPage : QuabeVex.FendeTro.FendeTroExtPage
	{

        //Members
        ResourceManager resources = new ResourceManager(typeof(CWizIntroPage));
        /// <summary>
        /// The culture is captured once at construction and is used for every string lookup in the
        /// constructor.
        /// </summary>
        CultureInfo ci = Thread.CurrentThread.CurrentCulture;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// IntroPage()
        /// </summary>
        public CWizIntroPage()
        {
            // InitializeComponent runs first, so the layout from resources is applied before the
            // header and intro text are set.
            InitializeComponent();

            HeaderText = resources.GetString("IDS_HEADER", ci);
            
            string strIntroLabel = resources.GetString("IDS_INTRO_1", ci);
            // Four newlines separate the opening paragraph from the list. Each later item gets two
            // newlines and a tab.
            strIntroLabel = strIntroLabel + "\n\n\n\n\t" + resources.GetString("IDS_INTRO_2", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_3", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_4", ci);
            strIntroLabel = strIntroLabel + "\n\n\t" + resources.GetString("IDS_INTRO_5", ci);

            IntroLabel = strIntroLabel;
        }

        /// <summary>
        /// Dispose()
        /// </summary>
        /// <param name="disposing">Dispose</param>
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

        /// <summary>
        /// picWatermark is not declared here. It comes from FendeTroExtPage.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(CWizIntroPage));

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
            this.Name = "CWizIntroPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }

    }  //end class 
} //end namespace
