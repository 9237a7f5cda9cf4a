/*
 * Builds a wizard interior page whose group box, three labels and watermark picture take almost
 * all their layout, text and visibility from this type's resources at construction. HeadingText
 * and SubHeadingText read and write the two heading labels directly. WatermarkPath loads a picture
 * from disk into the watermark box, disposes the previous image, and records the path only once
 * loading succeeds. Both constructors run InitializeComponent first, since every property reaches
 * controls it creates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EnvDTE;

namespace QuabeVex.FendeTro
{
	/// <summary>
	/// Wizard interior page with a heading, a subheading and a side watermark image, laid out from
	/// the resources of this type.
	/// </summary>
	public class FendeTroIntPage : QuabeVex.FendeTro.FendeTroPage
	{
		private System.Windows.Forms.Label lblBlank;
		private System.Windows.Forms.Label lblHeading;
		private System.Windows.Forms.Label lblSubHeading;
		/// <summary>
		/// This page owns the box's Image: the WatermarkPath setter disposes it before assigning a
		/// replacement.
		/// </summary>
		private System.Windows.Forms.PictureBox picWatermark;
		private System.Windows.Forms.GroupBox grpBox;
		/// <summary>
		/// Returned by WatermarkPath until a new path loads. The initial picture comes from the
		/// resources, not from this file.
		/// </summary>
		private string strWatermarkPath = "c:\\XMProjs\\CBL2XML\\CBL2XMLWz\\Finish.bmp";
		/// <summary>
		/// Nothing here assigns it, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//----------------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------------
		public FendeTroIntPage()
		{
			try
			{
				// A failure while reading the resources is shown to the user and not rethrown.
				InitializeComponent();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		//----------------------------------------------------------------------
		// Constructor
		//----------------------------------------------------------------------
		public FendeTroIntPage(ref FendeTroDlg wizard)
			: base(ref wizard)
		{
			// Unlike the parameterless constructor, a failure while reading the resources
			// propagates to the caller.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true; the base class releases the child controls
			// added in InitializeComponent.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each resource key has the form "control.Property". If a key is missing, GetObject yields
		/// null and the cast to a value type throws. SuspendLayout holds layout until every
		/// property is set.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FendeTroIntPage));
			this.grpBox = new System.Windows.Forms.GroupBox();
			this.lblBlank = new System.Windows.Forms.Label();
			this.lblHeading = new System.Windows.Forms.Label();
			this.lblSubHeading = new System.Windows.Forms.Label();
			this.picWatermark = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// grpBox
			// 
			this.grpBox.AccessibleDescription = resources.GetString("grpBox.AccessibleDescription");
			this.grpBox.AccessibleName = resources.GetString("grpBox.AccessibleName");
			this.grpBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBox.Anchor")));
			this.grpBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBox.BackgroundImage")));
			this.grpBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBox.Dock")));
			this.grpBox.Enabled = ((bool)(resources.GetObject("grpBox.Enabled")));
			this.grpBox.Font = ((System.Drawing.Font)(resources.GetObject("grpBox.Font")));
			this.grpBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBox.ImeMode")));
			this.grpBox.Location = ((System.Drawing.Point)(resources.GetObject("grpBox.Location")));
			this.grpBox.Name = "grpBox";
			this.grpBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBox.RightToLeft")));
			this.grpBox.Size = ((System.Drawing.Size)(resources.GetObject("grpBox.Size")));
			this.grpBox.TabIndex = ((int)(resources.GetObject("grpBox.TabIndex")));
			this.grpBox.TabStop = false;
			this.grpBox.Text = resources.GetString("grpBox.Text");
			this.grpBox.Visible = ((bool)(resources.GetObject("grpBox.Visible")));
			// 
			// lblBlank
			// 
			this.lblBlank.AccessibleDescription = resources.GetString("lblBlank.AccessibleDescription");
			this.lblBlank.AccessibleName = resources.GetString("lblBlank.AccessibleName");
			this.lblBlank.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlank.Anchor")));
			this.lblBlank.AutoSize = ((bool)(resources.GetObject("lblBlank.AutoSize")));
			this.lblBlank.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblBlank.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlank.Dock")));
			this.lblBlank.Enabled = ((bool)(resources.GetObject("lblBlank.Enabled")));
			this.lblBlank.Font = ((System.Drawing.Font)(resources.GetObject("lblBlank.Font")));
			this.lblBlank.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblBlank.Image = ((System.Drawing.Image)(resources.GetObject("lblBlank.Image")));
			this.lblBlank.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlank.ImageAlign")));
			this.lblBlank.ImageIndex = ((int)(resources.GetObject("lblBlank.ImageIndex")));
			this.lblBlank.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlank.ImeMode")));
			this.lblBlank.Location = ((System.Drawing.Point)(resources.GetObject("lblBlank.Location")));
			this.lblBlank.Name = "lblBlank";
			this.lblBlank.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlank.RightToLeft")));
			this.lblBlank.Size = ((System.Drawing.Size)(resources.GetObject("lblBlank.Size")));
			this.lblBlank.TabIndex = ((int)(resources.GetObject("lblBlank.TabIndex")));
			this.lblBlank.Text = resources.GetString("lblBlank.Text");
			this.lblBlank.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlank.TextAlign")));
			this.lblBlank.Visible = ((bool)(resources.GetObject("lblBlank.Visible")));
			// 
			// lblHeading
			// 
			this.lblHeading.AccessibleDescription = resources.GetString("lblHeading.AccessibleDescription");
			this.lblHeading.AccessibleName = resources.GetString("lblHeading.AccessibleName");
			this.lblHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHeading.Anchor")));
			this.lblHeading.AutoSize = ((bool)(resources.GetObject("lblHeading.AutoSize")));
			this.lblHeading.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHeading.Dock")));
			this.lblHeading.Enabled = ((bool)(resources.GetObject("lblHeading.Enabled")));
			this.lblHeading.Font = ((System.Drawing.Font)(resources.GetObject("lblHeading.Font")));
			this.lblHeading.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblHeading.Image = ((System.Drawing.Image)(resources.GetObject("lblHeading.Image")));
			this.lblHeading.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeading.ImageAlign")));
			this.lblHeading.ImageIndex = ((int)(resources.GetObject("lblHeading.ImageIndex")));
			this.lblHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHeading.ImeMode")));
			this.lblHeading.Location = ((System.Drawing.Point)(resources.GetObject("lblHeading.Location")));
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHeading.RightToLeft")));
			this.lblHeading.Size = ((System.Drawing.Size)(resources.GetObject("lblHeading.Size")));
			this.lblHeading.TabIndex = ((int)(resources.GetObject("lblHeading.TabIndex")));
			this.lblHeading.Text = resources.GetString("lblHeading.Text");
			this.lblHeading.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeading.TextAlign")));
			this.lblHeading.Visible = ((bool)(resources.GetObject("lblHeading.Visible")));
			// 
			// lblSubHeading
			// 
			this.lblSubHeading.AccessibleDescription = resources.GetString("lblSubHeading.AccessibleDescription");
			this.lblSubHeading.AccessibleName = resources.GetString("lblSubHeading.AccessibleName");
			this.lblSubHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSubHeading.Anchor")));
			this.lblSubHeading.AutoSize = ((bool)(resources.GetObject("lblSubHeading.AutoSize")));
			this.lblSubHeading.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblSubHeading.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSubHeading.Dock")));
			this.lblSubHeading.Enabled = ((bool)(resources.GetObject("lblSubHeading.Enabled")));
			this.lblSubHeading.Font = ((System.Drawing.Font)(resources.GetObject("lblSubHeading.Font")));
			this.lblSubHeading.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSubHeading.Image = ((System.Drawing.Image)(resources.GetObject("lblSubHeading.Image")));
			this.lblSubHeading.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubHeading.ImageAlign")));
			this.lblSubHeading.ImageIndex = ((int)(resources.GetObject("lblSubHeading.ImageIndex")));
			this.lblSubHeading.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSubHeading.ImeMode")));
			this.lblSubHeading.Location = ((System.Drawing.Point)(resources.GetObject("lblSubHeading.Location")));
			this.lblSubHeading.Name = "lblSubHeading";
			this.lblSubHeading.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSubHeading.RightToLeft")));
			this.lblSubHeading.Size = ((System.Drawing.Size)(resources.GetObject("lblSubHeading.Size")));
			this.lblSubHeading.TabIndex = ((int)(resources.GetObject("lblSubHeading.TabIndex")));
			this.lblSubHeading.Text = resources.GetString("lblSubHeading.Text");
			this.lblSubHeading.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSubHeading.TextAlign")));
			this.lblSubHeading.Visible = ((bool)(resources.GetObject("lblSubHeading.Visible")));
			// 
			// picWatermark
			// 
			this.picWatermark.AccessibleDescription = resources.GetString("picWatermark.AccessibleDescription");
			this.picWatermark.AccessibleName = resources.GetString("picWatermark.AccessibleName");
			this.picWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picWatermark.Anchor")));
			this.picWatermark.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.picWatermark.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picWatermark.BackgroundImage")));
			this.picWatermark.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picWatermark.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picWatermark.Dock")));
			this.picWatermark.Enabled = ((bool)(resources.GetObject("picWatermark.Enabled")));
			this.picWatermark.Font = ((System.Drawing.Font)(resources.GetObject("picWatermark.Font")));
			this.picWatermark.Image = ((System.Drawing.Image)(resources.GetObject("picWatermark.Image")));
			this.picWatermark.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picWatermark.ImeMode")));
			this.picWatermark.Location = ((System.Drawing.Point)(resources.GetObject("picWatermark.Location")));
			this.picWatermark.Name = "picWatermark";
			this.picWatermark.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picWatermark.RightToLeft")));
			this.picWatermark.Size = ((System.Drawing.Size)(resources.GetObject("picWatermark.Size")));
			this.picWatermark.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picWatermark.SizeMode")));
			this.picWatermark.TabIndex = ((int)(resources.GetObject("picWatermark.TabIndex")));
			this.picWatermark.TabStop = false;
			this.picWatermark.Text = resources.GetString("picWatermark.Text");
			this.picWatermark.Visible = ((bool)(resources.GetObject("picWatermark.Visible")));
			// 
			// FendeTroIntPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.picWatermark);
			this.Controls.Add(this.lblSubHeading);
			this.Controls.Add(this.lblHeading);
			this.Controls.Add(this.lblBlank);
			this.Controls.Add(this.grpBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FendeTroIntPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.FendeTroIntPage_Load);
			this.ResumeLayout(false);

		}

		private void FendeTroIntPage_Load(object sender, System.EventArgs e)
		{

		}

		//----------------------------------------------------------------------
		// WatermarkPath Property
		//----------------------------------------------------------------------
		public virtual string WatermarkPath
		{
			get
			{
				return strWatermarkPath;
			}

			set
			{
				string   strTemp = value;
				Image    imgTemp = null;

				// Assign the new watermark image
				try
				{
					// Image.FromFile throws on a missing or unreadable file. The message is shown
					// and the exception rethrown, leaving the image and path unchanged.
					imgTemp = Image.FromFile(strTemp);
				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message);
					// The caller also receives the failure, so a bad path does not pass silently
					// after the message box closes.
					throw e;
				}
				
				if(imgTemp != null)
				{
					// The image shown before is released, and with it a file it was loaded from.
					if(picWatermark.Image != null)
						picWatermark.Image.Dispose();
					picWatermark.Image = imgTemp;
					// The path is stored only after its image loaded, so the getter always names
					// the picture shown.
					strWatermarkPath = strTemp;
				}
			}
		}

		//----------------------------------------------------------------------
		// HeadingText Property
		//----------------------------------------------------------------------
		public virtual string HeadingText
		{
			get
			{
				// The label is the only store for this text, so the getter returns whatever was
				// last set or loaded from the resources.
				return lblHeading.Text;
			}

			set
			{
				lblHeading.Text = value;
			}
		}

		//----------------------------------------------------------------------
		// SubHeadingText Property
		//----------------------------------------------------------------------
		public virtual string SubHeadingText
		{
			get
			{
				return lblSubHeading.Text;
			}

			set
			{
				lblSubHeading.Text = value;
			}
		}

	}
}
