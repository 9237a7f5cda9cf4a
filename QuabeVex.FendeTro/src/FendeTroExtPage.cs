/*
 * Shows a wizard start or end page with a header, a watermark picture, an intro shown either as a
 * label or as a read-only text box, and a prompt about moving on. InitializeComponent loads the
 * layout and starting text from resources, and the properties replace the header, intro and
 * watermark at runtime. Changing either intro control's text fires its TextChanged handler, which
 * shows that control and hides the other. When the page becomes visible, the base class's
 * VisibleChanged handler calls OnVisibleChanged, which switches the prompt to the Finish wording
 * if there is no NextPage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace QuabeVex.FendeTro
{
	/// <summary>
	/// This class is the "welcome/finish" type style page that contains &quot;intro&quot; or &quot;summary&quot; info.
	/// This would be the first and last pages of a wizard.
	/// </summary>
	public class FendeTroExtPage : FendeTroPage
	{
		#region Windows Designer generated controls
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblText;
		/// <summary>Watermark image to use for this page.</summary>
		protected System.Windows.Forms.PictureBox picWatermark;
		private System.Windows.Forms.Label lblNextPrompt;
		private System.Windows.Forms.TextBox txtText;
		#endregion

		#region Private and Protected Variables
		/// <summary>
		/// This ResourceManager is kept for runtime lookups such as the IDS_CLICK_FINISH string.
		/// </summary>
		private System.Resources.ResourceManager resources = new 
			System.Resources.ResourceManager(typeof(FendeTroExtPage));
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// WatermarkPath returns this value until a new path loads. The image shown at first comes
		/// from resources, not from this file.
		/// </summary>
		private string strWatermarkPath="c:\\xmlprojs\\cbl2xml\\cbl2xmlwz\\watermark.bmp";
		#endregion

		#region Konstructors
		/// <summary>Default constructor.</summary>
		public FendeTroExtPage()
		{
			InitializeComponent();
		}
		/// <summary>Cleans up any resources being used.</summary>
		/// <param name="disposing"></param>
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
		/// <summary>
		/// Each TextChanged handler is attached only after its control's Text is set here, so the
		/// resource text does not trigger the show/hide swap. Both controls start with their
		/// Visible values from resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FendeTroExtPage));
			this.lblHeader = new System.Windows.Forms.Label();
			this.picWatermark = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.lblNextPrompt = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.AccessibleDescription = ((string)(resources.GetObject("lblHeader.AccessibleDescription")));
			this.lblHeader.AccessibleName = ((string)(resources.GetObject("lblHeader.AccessibleName")));
			this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHeader.Anchor")));
			this.lblHeader.AutoSize = ((bool)(resources.GetObject("lblHeader.AutoSize")));
			this.lblHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHeader.Dock")));
			this.lblHeader.Enabled = ((bool)(resources.GetObject("lblHeader.Enabled")));
			this.lblHeader.Font = ((System.Drawing.Font)(resources.GetObject("lblHeader.Font")));
			this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblHeader.Image = ((System.Drawing.Image)(resources.GetObject("lblHeader.Image")));
			this.lblHeader.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeader.ImageAlign")));
			this.lblHeader.ImageIndex = ((int)(resources.GetObject("lblHeader.ImageIndex")));
			this.lblHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHeader.ImeMode")));
			this.lblHeader.Location = ((System.Drawing.Point)(resources.GetObject("lblHeader.Location")));
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHeader.RightToLeft")));
			this.lblHeader.Size = ((System.Drawing.Size)(resources.GetObject("lblHeader.Size")));
			this.lblHeader.TabIndex = ((int)(resources.GetObject("lblHeader.TabIndex")));
			this.lblHeader.Text = resources.GetString("lblHeader.Text");
			this.lblHeader.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeader.TextAlign")));
			this.lblHeader.Visible = ((bool)(resources.GetObject("lblHeader.Visible")));
			// 
			// picWatermark
			// 
			this.picWatermark.AccessibleDescription = ((string)(resources.GetObject("picWatermark.AccessibleDescription")));
			this.picWatermark.AccessibleName = ((string)(resources.GetObject("picWatermark.AccessibleName")));
			this.picWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picWatermark.Anchor")));
			this.picWatermark.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picWatermark.BackgroundImage")));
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
			this.picWatermark.Text = ((string)(resources.GetObject("picWatermark.Text")));
			this.picWatermark.Visible = ((bool)(resources.GetObject("picWatermark.Visible")));
			// 
			// lblText
			// 
			this.lblText.AccessibleDescription = ((string)(resources.GetObject("lblText.AccessibleDescription")));
			this.lblText.AccessibleName = ((string)(resources.GetObject("lblText.AccessibleName")));
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText.Anchor")));
			this.lblText.AutoSize = ((bool)(resources.GetObject("lblText.AutoSize")));
			this.lblText.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText.Dock")));
			this.lblText.Enabled = ((bool)(resources.GetObject("lblText.Enabled")));
			this.lblText.Font = ((System.Drawing.Font)(resources.GetObject("lblText.Font")));
			this.lblText.Image = ((System.Drawing.Image)(resources.GetObject("lblText.Image")));
			this.lblText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText.ImageAlign")));
			this.lblText.ImageIndex = ((int)(resources.GetObject("lblText.ImageIndex")));
			this.lblText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblText.ImeMode")));
			this.lblText.Location = ((System.Drawing.Point)(resources.GetObject("lblText.Location")));
			this.lblText.Name = "lblText";
			this.lblText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblText.RightToLeft")));
			this.lblText.Size = ((System.Drawing.Size)(resources.GetObject("lblText.Size")));
			this.lblText.TabIndex = ((int)(resources.GetObject("lblText.TabIndex")));
			this.lblText.Text = resources.GetString("lblText.Text");
			this.lblText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText.TextAlign")));
			this.lblText.Visible = ((bool)(resources.GetObject("lblText.Visible")));
			this.lblText.TextChanged += new System.EventHandler(this.lblText_TextChanged);
			// 
			// lblNextPrompt
			// 
			this.lblNextPrompt.AccessibleDescription = ((string)(resources.GetObject("lblNextPrompt.AccessibleDescription")));
			this.lblNextPrompt.AccessibleName = ((string)(resources.GetObject("lblNextPrompt.AccessibleName")));
			this.lblNextPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNextPrompt.Anchor")));
			this.lblNextPrompt.AutoSize = ((bool)(resources.GetObject("lblNextPrompt.AutoSize")));
			this.lblNextPrompt.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblNextPrompt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNextPrompt.Dock")));
			this.lblNextPrompt.Enabled = ((bool)(resources.GetObject("lblNextPrompt.Enabled")));
			this.lblNextPrompt.Font = ((System.Drawing.Font)(resources.GetObject("lblNextPrompt.Font")));
			this.lblNextPrompt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblNextPrompt.Image = ((System.Drawing.Image)(resources.GetObject("lblNextPrompt.Image")));
			this.lblNextPrompt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNextPrompt.ImageAlign")));
			this.lblNextPrompt.ImageIndex = ((int)(resources.GetObject("lblNextPrompt.ImageIndex")));
			this.lblNextPrompt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNextPrompt.ImeMode")));
			this.lblNextPrompt.Location = ((System.Drawing.Point)(resources.GetObject("lblNextPrompt.Location")));
			this.lblNextPrompt.Name = "lblNextPrompt";
			this.lblNextPrompt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNextPrompt.RightToLeft")));
			this.lblNextPrompt.Size = ((System.Drawing.Size)(resources.GetObject("lblNextPrompt.Size")));
			this.lblNextPrompt.TabIndex = ((int)(resources.GetObject("lblNextPrompt.TabIndex")));
			this.lblNextPrompt.Text = resources.GetString("lblNextPrompt.Text");
			this.lblNextPrompt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNextPrompt.TextAlign")));
			this.lblNextPrompt.Visible = ((bool)(resources.GetObject("lblNextPrompt.Visible")));
			// 
			// txtText
			// 
			this.txtText.AccessibleDescription = ((string)(resources.GetObject("txtText.AccessibleDescription")));
			this.txtText.AccessibleName = ((string)(resources.GetObject("txtText.AccessibleName")));
			this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtText.Anchor")));
			this.txtText.AutoSize = ((bool)(resources.GetObject("txtText.AutoSize")));
			this.txtText.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtText.BackgroundImage")));
			this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtText.Dock")));
			this.txtText.Enabled = ((bool)(resources.GetObject("txtText.Enabled")));
			this.txtText.Font = ((System.Drawing.Font)(resources.GetObject("txtText.Font")));
			this.txtText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtText.ImeMode")));
			this.txtText.Location = ((System.Drawing.Point)(resources.GetObject("txtText.Location")));
			this.txtText.MaxLength = ((int)(resources.GetObject("txtText.MaxLength")));
			this.txtText.Multiline = ((bool)(resources.GetObject("txtText.Multiline")));
			this.txtText.Name = "txtText";
			this.txtText.PasswordChar = ((char)(resources.GetObject("txtText.PasswordChar")));
			this.txtText.ReadOnly = true;
			this.txtText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtText.RightToLeft")));
			this.txtText.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtText.ScrollBars")));
			this.txtText.Size = ((System.Drawing.Size)(resources.GetObject("txtText.Size")));
			this.txtText.TabIndex = ((int)(resources.GetObject("txtText.TabIndex")));
			this.txtText.TabStop = false;
			this.txtText.Text = resources.GetString("txtText.Text");
			this.txtText.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtText.TextAlign")));
			this.txtText.Visible = ((bool)(resources.GetObject("txtText.Visible")));
			this.txtText.WordWrap = ((bool)(resources.GetObject("txtText.WordWrap")));
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// FendeTroExtPage
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.lblNextPrompt);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.picWatermark);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FendeTroExtPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary><b>New in 1.1:</b> Sets and returns the file path to the bitmap
		/// image to use for this page's watermark.</summary>
		public virtual string WatermarkPath
		{
			get {return strWatermarkPath;}
			set 
			{
				string strPath=value;
				// Image.FromFile throws when the file is missing or is not a valid image. The
				// exception propagates, and the shown image and stored path both stay unchanged.
				System.Drawing.Image img=Image.FromFile(strPath);
				if (img!=null)
				{
					// The image shown before is released, and with it a file it was loaded from.
					if (picWatermark.Image!=null)
						picWatermark.Image.Dispose();
					picWatermark.Image=img;
					// The path is stored only after the new image is in place, so WatermarkPath
					// names the file currently shown once a set has succeeded.
					strWatermarkPath=strPath;
				}
			}
		}
		/// <summary><b>New in 1.1:</b> Sets and returns the header text to display
		/// on this welcome page.</summary>
		public virtual string HeaderText
		{
			get {return lblHeader.Text;}
			set {lblHeader.Text=value;}
		}
		/// <summary><b>New in 1.1:</b> Sets and returns the introduction label text to
		/// display on this welcome page.</summary>
		public virtual string IntroLabel
		{
			get {return lblText.Text;}
			// Setting a different value fires lblText_TextChanged, which shows the label and hides
			// the text box.
			set {lblText.Text=value;}
		}
		/// <summary><b>New in 1.1:</b> Sets and returns the introduction text to
		/// display on this welcome page.</summary>
		public virtual string IntroText
		{
			get {return txtText.Text;}
			set 
			{
				// A changed value fires txtText_TextChanged, which shows the text box and hides
				// lblText.
				txtText.Text=value;
				// Clearing the selection keeps newly set text from showing up highlighted in the
				// read-only box.
				txtText.HideSelection=true;
				txtText.SelectionLength=0;
			}
		}	
		#endregion

		#region Methods
		/// <summary><b>New in 1.1:</b> Called when the page's <tt>Visibility</tt>
		/// property is set to true. When there is no next page, the prompt tells the
		/// user to click Finish.</summary>
		public override void OnVisibleChanged()
		{
			// Only a page with no next page swaps the prompt for the Finish wording.
			if (this.Visible==true && this.NextPage==null)
			{
				// The prompt keeps this text afterwards, and nothing in this class puts the
				// resource prompt back if a NextPage is assigned later.
				this.lblNextPrompt.Text=resources.GetString("IDS_CLICK_FINISH");
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// The text box and the intro label are exclusive. Whichever text was set last is shown and
		/// the other control is hidden.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			this.txtText.Visible=true;
			this.lblText.Visible=false;
		}

		private void lblText_TextChanged(object sender, System.EventArgs e)
		{
			this.lblText.Visible=true;
			this.txtText.Visible=false;
		}
		#endregion
	}
}
