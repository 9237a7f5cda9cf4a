/*
 * A dialog shows a column's name, type, precision and scale in read-only boxes, takes a typed
 * literal, and copies it into a read-only display box, wrapped in a prefix and suffix when a
 * non-blank prefix is set. The caller sets the write-only properties before the form loads. Load
 * turns the precision into the literal's length limit and fills the display once, and each later
 * edit refreshes it. Literal reads the display box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SqlAssistCtrl
{
	/// <summary>
	/// Summary description for frmEditLiteral.
	/// </summary>
	public class frmEditLiteral : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbPrecision;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbScale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbLiteral;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbDisplay;
        private System.Windows.Forms.Button pbOK;
        private System.Windows.Forms.Button pbCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Both default to a single space, which UpdateText treats as no wrapping. The suffix is
        /// applied only together with a prefix that wraps.
        /// </summary>
        private string litsuffix = " ";
        private string litprefix = " ";

        public frmEditLiteral()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEditLiteral));
            label1 = new System.Windows.Forms.Label();
            tbColumn = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            tbType = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            tbPrecision = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            tbScale = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            tbLiteral = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            tbDisplay = new System.Windows.Forms.TextBox();
            pbOK = new System.Windows.Forms.Button();
            pbCancel = new System.Windows.Forms.Button();

            this.SuspendLayout();

            label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            label1.AccessibleName = resources.GetString("label1.AccessibleName");
            label1.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label1.Anchor")));
            label1.AutoSize = ((System.Boolean) (resources.GetObject("label1.AutoSize")));
            label1.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label1.Dock")));
            label1.Enabled = ((System.Boolean) (resources.GetObject("label1.Enabled")));
            label1.Font = ((System.Drawing.Font) (resources.GetObject("label1.Font")));
            label1.Image = ((System.Drawing.Image) (resources.GetObject("label1.Image")));
            label1.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label1.ImageAlign")));
            label1.ImageIndex = ((System.Int32) (resources.GetObject("label1.ImageIndex")));
            label1.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label1.ImeMode")));
            label1.Location = ((System.Drawing.Point) (resources.GetObject("label1.Location")));
            label1.Name = "label1";
            label1.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label1.RightToLeft")));
            label1.Size = ((System.Drawing.Size) (resources.GetObject("label1.Size")));
            label1.TabIndex = ((System.Int32) (resources.GetObject("label1.TabIndex")));
            label1.Text = resources.GetString("label1.Text");
            label1.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label1.TextAlign")));
            label1.Visible = ((System.Boolean) (resources.GetObject("label1.Visible")));
            tbColumn.AccessibleDescription = resources.GetString("tbColumn.AccessibleDescription");
            tbColumn.AccessibleName = resources.GetString("tbColumn.AccessibleName");
            tbColumn.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbColumn.Anchor")));
            tbColumn.AutoSize = ((System.Boolean) (resources.GetObject("tbColumn.AutoSize")));
            tbColumn.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbColumn.BackgroundImage")));
            tbColumn.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbColumn.Dock")));
            tbColumn.Enabled = ((System.Boolean) (resources.GetObject("tbColumn.Enabled")));
            tbColumn.Font = ((System.Drawing.Font) (resources.GetObject("tbColumn.Font")));
            tbColumn.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbColumn.ImeMode")));
            tbColumn.Location = ((System.Drawing.Point) (resources.GetObject("tbColumn.Location")));
            tbColumn.MaxLength = ((System.Int32) (resources.GetObject("tbColumn.MaxLength")));
            tbColumn.Multiline = ((System.Boolean) (resources.GetObject("tbColumn.Multiline")));
            tbColumn.Name = "tbColumn";
            tbColumn.PasswordChar = ((char) (resources.GetObject("tbColumn.PasswordChar")));
            tbColumn.ReadOnly = true;
            tbColumn.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbColumn.RightToLeft")));
            tbColumn.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbColumn.ScrollBars")));
            tbColumn.Size = ((System.Drawing.Size) (resources.GetObject("tbColumn.Size")));
            tbColumn.TabIndex = ((System.Int32) (resources.GetObject("tbColumn.TabIndex")));
            tbColumn.TabStop = false;
            tbColumn.Text = resources.GetString("tbColumn.Text");
            tbColumn.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbColumn.TextAlign")));
            tbColumn.Visible = ((System.Boolean) (resources.GetObject("tbColumn.Visible")));
            tbColumn.WordWrap = ((System.Boolean) (resources.GetObject("tbColumn.WordWrap")));
            label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
            label2.AccessibleName = resources.GetString("label2.AccessibleName");
            label2.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label2.Anchor")));
            label2.AutoSize = ((System.Boolean) (resources.GetObject("label2.AutoSize")));
            label2.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label2.Dock")));
            label2.Enabled = ((System.Boolean) (resources.GetObject("label2.Enabled")));
            label2.Font = ((System.Drawing.Font) (resources.GetObject("label2.Font")));
            label2.Image = ((System.Drawing.Image) (resources.GetObject("label2.Image")));
            label2.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label2.ImageAlign")));
            label2.ImageIndex = ((System.Int32) (resources.GetObject("label2.ImageIndex")));
            label2.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label2.ImeMode")));
            label2.Location = ((System.Drawing.Point) (resources.GetObject("label2.Location")));
            label2.Name = "label2";
            label2.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label2.RightToLeft")));
            label2.Size = ((System.Drawing.Size) (resources.GetObject("label2.Size")));
            label2.TabIndex = ((System.Int32) (resources.GetObject("label2.TabIndex")));
            label2.Text = resources.GetString("label2.Text");
            label2.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label2.TextAlign")));
            label2.Visible = ((System.Boolean) (resources.GetObject("label2.Visible")));
            tbType.AccessibleDescription = resources.GetString("tbType.AccessibleDescription");
            tbType.AccessibleName = resources.GetString("tbType.AccessibleName");
            tbType.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbType.Anchor")));
            tbType.AutoSize = ((System.Boolean) (resources.GetObject("tbType.AutoSize")));
            tbType.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbType.BackgroundImage")));
            tbType.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbType.Dock")));
            tbType.Enabled = ((System.Boolean) (resources.GetObject("tbType.Enabled")));
            tbType.Font = ((System.Drawing.Font) (resources.GetObject("tbType.Font")));
            tbType.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbType.ImeMode")));
            tbType.Location = ((System.Drawing.Point) (resources.GetObject("tbType.Location")));
            tbType.MaxLength = ((System.Int32) (resources.GetObject("tbType.MaxLength")));
            tbType.Multiline = ((System.Boolean) (resources.GetObject("tbType.Multiline")));
            tbType.Name = "tbType";
            tbType.PasswordChar = ((char) (resources.GetObject("tbType.PasswordChar")));
            tbType.ReadOnly = true;
            tbType.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbType.RightToLeft")));
            tbType.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbType.ScrollBars")));
            tbType.Size = ((System.Drawing.Size) (resources.GetObject("tbType.Size")));
            tbType.TabIndex = ((System.Int32) (resources.GetObject("tbType.TabIndex")));
            tbType.TabStop = false;
            tbType.Text = resources.GetString("tbType.Text");
            tbType.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbType.TextAlign")));
            tbType.Visible = ((System.Boolean) (resources.GetObject("tbType.Visible")));
            tbType.WordWrap = ((System.Boolean) (resources.GetObject("tbType.WordWrap")));
            label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
            label3.AccessibleName = resources.GetString("label3.AccessibleName");
            label3.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label3.Anchor")));
            label3.AutoSize = ((System.Boolean) (resources.GetObject("label3.AutoSize")));
            label3.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label3.Dock")));
            label3.Enabled = ((System.Boolean) (resources.GetObject("label3.Enabled")));
            label3.Font = ((System.Drawing.Font) (resources.GetObject("label3.Font")));
            label3.Image = ((System.Drawing.Image) (resources.GetObject("label3.Image")));
            label3.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label3.ImageAlign")));
            label3.ImageIndex = ((System.Int32) (resources.GetObject("label3.ImageIndex")));
            label3.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label3.ImeMode")));
            label3.Location = ((System.Drawing.Point) (resources.GetObject("label3.Location")));
            label3.Name = "label3";
            label3.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label3.RightToLeft")));
            label3.Size = ((System.Drawing.Size) (resources.GetObject("label3.Size")));
            label3.TabIndex = ((System.Int32) (resources.GetObject("label3.TabIndex")));
            label3.Text = resources.GetString("label3.Text");
            label3.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label3.TextAlign")));
            label3.Visible = ((System.Boolean) (resources.GetObject("label3.Visible")));
            tbPrecision.AccessibleDescription = resources.GetString("tbPrecision.AccessibleDescription");
            tbPrecision.AccessibleName = resources.GetString("tbPrecision.AccessibleName");
            tbPrecision.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbPrecision.Anchor")));
            tbPrecision.AutoSize = ((System.Boolean) (resources.GetObject("tbPrecision.AutoSize")));
            tbPrecision.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbPrecision.BackgroundImage")));
            tbPrecision.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbPrecision.Dock")));
            tbPrecision.Enabled = ((System.Boolean) (resources.GetObject("tbPrecision.Enabled")));
            tbPrecision.Font = ((System.Drawing.Font) (resources.GetObject("tbPrecision.Font")));
            tbPrecision.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbPrecision.ImeMode")));
            tbPrecision.Location = ((System.Drawing.Point) (resources.GetObject("tbPrecision.Location")));
            tbPrecision.MaxLength = ((System.Int32) (resources.GetObject("tbPrecision.MaxLength")));
            tbPrecision.Multiline = ((System.Boolean) (resources.GetObject("tbPrecision.Multiline")));
            tbPrecision.Name = "tbPrecision";
            tbPrecision.PasswordChar = ((char) (resources.GetObject("tbPrecision.PasswordChar")));
            tbPrecision.ReadOnly = true;
            tbPrecision.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbPrecision.RightToLeft")));
            tbPrecision.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbPrecision.ScrollBars")));
            tbPrecision.Size = ((System.Drawing.Size) (resources.GetObject("tbPrecision.Size")));
            tbPrecision.TabIndex = ((System.Int32) (resources.GetObject("tbPrecision.TabIndex")));
            tbPrecision.TabStop = false;
            tbPrecision.Text = resources.GetString("tbPrecision.Text");
            tbPrecision.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbPrecision.TextAlign")));
            tbPrecision.Visible = ((System.Boolean) (resources.GetObject("tbPrecision.Visible")));
            tbPrecision.WordWrap = ((System.Boolean) (resources.GetObject("tbPrecision.WordWrap")));
            label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
            label4.AccessibleName = resources.GetString("label4.AccessibleName");
            label4.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label4.Anchor")));
            label4.AutoSize = ((System.Boolean) (resources.GetObject("label4.AutoSize")));
            label4.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label4.Dock")));
            label4.Enabled = ((System.Boolean) (resources.GetObject("label4.Enabled")));
            label4.Font = ((System.Drawing.Font) (resources.GetObject("label4.Font")));
            label4.Image = ((System.Drawing.Image) (resources.GetObject("label4.Image")));
            label4.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label4.ImageAlign")));
            label4.ImageIndex = ((System.Int32) (resources.GetObject("label4.ImageIndex")));
            label4.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label4.ImeMode")));
            label4.Location = ((System.Drawing.Point) (resources.GetObject("label4.Location")));
            label4.Name = "label4";
            label4.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label4.RightToLeft")));
            label4.Size = ((System.Drawing.Size) (resources.GetObject("label4.Size")));
            label4.TabIndex = ((System.Int32) (resources.GetObject("label4.TabIndex")));
            label4.Text = resources.GetString("label4.Text");
            label4.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label4.TextAlign")));
            label4.Visible = ((System.Boolean) (resources.GetObject("label4.Visible")));
            tbScale.AccessibleDescription = resources.GetString("tbScale.AccessibleDescription");
            tbScale.AccessibleName = resources.GetString("tbScale.AccessibleName");
            tbScale.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbScale.Anchor")));
            tbScale.AutoSize = ((System.Boolean) (resources.GetObject("tbScale.AutoSize")));
            tbScale.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbScale.BackgroundImage")));
            tbScale.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbScale.Dock")));
            tbScale.Enabled = ((System.Boolean) (resources.GetObject("tbScale.Enabled")));
            tbScale.Font = ((System.Drawing.Font) (resources.GetObject("tbScale.Font")));
            tbScale.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbScale.ImeMode")));
            tbScale.Location = ((System.Drawing.Point) (resources.GetObject("tbScale.Location")));
            tbScale.MaxLength = ((System.Int32) (resources.GetObject("tbScale.MaxLength")));
            tbScale.Multiline = ((System.Boolean) (resources.GetObject("tbScale.Multiline")));
            tbScale.Name = "tbScale";
            tbScale.PasswordChar = ((char) (resources.GetObject("tbScale.PasswordChar")));
            tbScale.ReadOnly = true;
            tbScale.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbScale.RightToLeft")));
            tbScale.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbScale.ScrollBars")));
            tbScale.Size = ((System.Drawing.Size) (resources.GetObject("tbScale.Size")));
            tbScale.TabIndex = ((System.Int32) (resources.GetObject("tbScale.TabIndex")));
            tbScale.TabStop = false;
            tbScale.Text = resources.GetString("tbScale.Text");
            tbScale.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbScale.TextAlign")));
            tbScale.Visible = ((System.Boolean) (resources.GetObject("tbScale.Visible")));
            tbScale.WordWrap = ((System.Boolean) (resources.GetObject("tbScale.WordWrap")));
            label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
            label5.AccessibleName = resources.GetString("label5.AccessibleName");
            label5.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label5.Anchor")));
            label5.AutoSize = ((System.Boolean) (resources.GetObject("label5.AutoSize")));
            label5.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label5.Dock")));
            label5.Enabled = ((System.Boolean) (resources.GetObject("label5.Enabled")));
            label5.Font = ((System.Drawing.Font) (resources.GetObject("label5.Font")));
            label5.Image = ((System.Drawing.Image) (resources.GetObject("label5.Image")));
            label5.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label5.ImageAlign")));
            label5.ImageIndex = ((System.Int32) (resources.GetObject("label5.ImageIndex")));
            label5.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label5.ImeMode")));
            label5.Location = ((System.Drawing.Point) (resources.GetObject("label5.Location")));
            label5.Name = "label5";
            label5.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label5.RightToLeft")));
            label5.Size = ((System.Drawing.Size) (resources.GetObject("label5.Size")));
            label5.TabIndex = ((System.Int32) (resources.GetObject("label5.TabIndex")));
            label5.Text = resources.GetString("label5.Text");
            label5.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label5.TextAlign")));
            label5.Visible = ((System.Boolean) (resources.GetObject("label5.Visible")));
            tbLiteral.AccessibleDescription = resources.GetString("tbLiteral.AccessibleDescription");
            tbLiteral.AccessibleName = resources.GetString("tbLiteral.AccessibleName");
            tbLiteral.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbLiteral.Anchor")));
            tbLiteral.AutoSize = ((System.Boolean) (resources.GetObject("tbLiteral.AutoSize")));
            tbLiteral.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbLiteral.BackgroundImage")));
            tbLiteral.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbLiteral.Dock")));
            tbLiteral.Enabled = ((System.Boolean) (resources.GetObject("tbLiteral.Enabled")));
            tbLiteral.Font = ((System.Drawing.Font) (resources.GetObject("tbLiteral.Font")));
            tbLiteral.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbLiteral.ImeMode")));
            tbLiteral.Location = ((System.Drawing.Point) (resources.GetObject("tbLiteral.Location")));
            tbLiteral.MaxLength = ((System.Int32) (resources.GetObject("tbLiteral.MaxLength")));
            tbLiteral.Multiline = ((System.Boolean) (resources.GetObject("tbLiteral.Multiline")));
            tbLiteral.Name = "tbLiteral";
            tbLiteral.PasswordChar = ((char) (resources.GetObject("tbLiteral.PasswordChar")));
            tbLiteral.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbLiteral.RightToLeft")));
            tbLiteral.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbLiteral.ScrollBars")));
            tbLiteral.Size = ((System.Drawing.Size) (resources.GetObject("tbLiteral.Size")));
            tbLiteral.TabIndex = ((System.Int32) (resources.GetObject("tbLiteral.TabIndex")));
            tbLiteral.Text = resources.GetString("tbLiteral.Text");
            tbLiteral.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbLiteral.TextAlign")));
            tbLiteral.Visible = ((System.Boolean) (resources.GetObject("tbLiteral.Visible")));
            tbLiteral.WordWrap = ((System.Boolean) (resources.GetObject("tbLiteral.WordWrap")));
            tbLiteral.TextChanged += new System.EventHandler(this.tbLiteral_TextChanged);
            label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
            label6.AccessibleName = resources.GetString("label6.AccessibleName");
            label6.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("label6.Anchor")));
            label6.AutoSize = ((System.Boolean) (resources.GetObject("label6.AutoSize")));
            label6.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("label6.Dock")));
            label6.Enabled = ((System.Boolean) (resources.GetObject("label6.Enabled")));
            label6.Font = ((System.Drawing.Font) (resources.GetObject("label6.Font")));
            label6.Image = ((System.Drawing.Image) (resources.GetObject("label6.Image")));
            label6.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label6.ImageAlign")));
            label6.ImageIndex = ((System.Int32) (resources.GetObject("label6.ImageIndex")));
            label6.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("label6.ImeMode")));
            label6.Location = ((System.Drawing.Point) (resources.GetObject("label6.Location")));
            label6.Name = "label6";
            label6.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("label6.RightToLeft")));
            label6.Size = ((System.Drawing.Size) (resources.GetObject("label6.Size")));
            label6.TabIndex = ((System.Int32) (resources.GetObject("label6.TabIndex")));
            label6.Text = resources.GetString("label6.Text");
            label6.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("label6.TextAlign")));
            label6.Visible = ((System.Boolean) (resources.GetObject("label6.Visible")));
            tbDisplay.AccessibleDescription = resources.GetString("tbDisplay.AccessibleDescription");
            tbDisplay.AccessibleName = resources.GetString("tbDisplay.AccessibleName");
            tbDisplay.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbDisplay.Anchor")));
            tbDisplay.AutoSize = ((System.Boolean) (resources.GetObject("tbDisplay.AutoSize")));
            tbDisplay.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbDisplay.BackgroundImage")));
            tbDisplay.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbDisplay.Dock")));
            tbDisplay.Enabled = ((System.Boolean) (resources.GetObject("tbDisplay.Enabled")));
            tbDisplay.Font = ((System.Drawing.Font) (resources.GetObject("tbDisplay.Font")));
            tbDisplay.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbDisplay.ImeMode")));
            tbDisplay.Location = ((System.Drawing.Point) (resources.GetObject("tbDisplay.Location")));
            tbDisplay.MaxLength = ((System.Int32) (resources.GetObject("tbDisplay.MaxLength")));
            tbDisplay.Multiline = ((System.Boolean) (resources.GetObject("tbDisplay.Multiline")));
            tbDisplay.Name = "tbDisplay";
            tbDisplay.PasswordChar = ((char) (resources.GetObject("tbDisplay.PasswordChar")));
            tbDisplay.ReadOnly = true;
            tbDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbDisplay.RightToLeft")));
            tbDisplay.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbDisplay.ScrollBars")));
            tbDisplay.Size = ((System.Drawing.Size) (resources.GetObject("tbDisplay.Size")));
            tbDisplay.TabIndex = ((System.Int32) (resources.GetObject("tbDisplay.TabIndex")));
            tbDisplay.TabStop = false;
            tbDisplay.Text = resources.GetString("tbDisplay.Text");
            tbDisplay.TextAlign = ((HorizontalAlignment) (resources.GetObject("tbDisplay.TextAlign")));
            tbDisplay.Visible = ((System.Boolean) (resources.GetObject("tbDisplay.Visible")));
            tbDisplay.WordWrap = ((System.Boolean) (resources.GetObject("tbDisplay.WordWrap")));
            pbOK.AccessibleDescription = resources.GetString("pbOK.AccessibleDescription");
            pbOK.AccessibleName = resources.GetString("pbOK.AccessibleName");
            pbOK.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("pbOK.Anchor")));
            pbOK.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("pbOK.BackgroundImage")));
            pbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            pbOK.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("pbOK.Dock")));
            pbOK.Enabled = ((System.Boolean) (resources.GetObject("pbOK.Enabled")));
            pbOK.FlatStyle = ((System.Windows.Forms.FlatStyle) (resources.GetObject("pbOK.FlatStyle")));
            pbOK.Font = ((System.Drawing.Font) (resources.GetObject("pbOK.Font")));
            pbOK.Image = ((System.Drawing.Image) (resources.GetObject("pbOK.Image")));
            pbOK.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("pbOK.ImageAlign")));
            pbOK.ImageIndex = ((System.Int32) (resources.GetObject("pbOK.ImageIndex")));
            pbOK.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("pbOK.ImeMode")));
            pbOK.Location = ((System.Drawing.Point) (resources.GetObject("pbOK.Location")));
            pbOK.Name = "pbOK";
            pbOK.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("pbOK.RightToLeft")));
            pbOK.Size = ((System.Drawing.Size) (resources.GetObject("pbOK.Size")));
            pbOK.TabIndex = ((System.Int32) (resources.GetObject("pbOK.TabIndex")));
            pbOK.Text = resources.GetString("pbOK.Text");
            pbOK.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("pbOK.TextAlign")));
            pbOK.Visible = ((System.Boolean) (resources.GetObject("pbOK.Visible")));
            pbOK.Click += new System.EventHandler(this.pbOK_Click);
            pbCancel.AccessibleDescription = resources.GetString("pbCancel.AccessibleDescription");
            pbCancel.AccessibleName = resources.GetString("pbCancel.AccessibleName");
            pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("pbCancel.Anchor")));
            pbCancel.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("pbCancel.BackgroundImage")));
            pbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            pbCancel.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("pbCancel.Dock")));
            pbCancel.Enabled = ((System.Boolean) (resources.GetObject("pbCancel.Enabled")));
            pbCancel.FlatStyle = ((System.Windows.Forms.FlatStyle) (resources.GetObject("pbCancel.FlatStyle")));
            pbCancel.Font = ((System.Drawing.Font) (resources.GetObject("pbCancel.Font")));
            pbCancel.Image = ((System.Drawing.Image) (resources.GetObject("pbCancel.Image")));
            pbCancel.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("pbCancel.ImageAlign")));
            pbCancel.ImageIndex = ((System.Int32) (resources.GetObject("pbCancel.ImageIndex")));
            pbCancel.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("pbCancel.ImeMode")));
            pbCancel.Location = ((System.Drawing.Point) (resources.GetObject("pbCancel.Location")));
            pbCancel.Name = "pbCancel";
            pbCancel.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("pbCancel.RightToLeft")));
            pbCancel.Size = ((System.Drawing.Size) (resources.GetObject("pbCancel.Size")));
            pbCancel.TabIndex = ((System.Int32) (resources.GetObject("pbCancel.TabIndex")));
            pbCancel.Text = resources.GetString("pbCancel.Text");
            pbCancel.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("pbCancel.TextAlign")));
            pbCancel.Visible = ((System.Boolean) (resources.GetObject("pbCancel.Visible")));
            pbCancel.Click += new System.EventHandler(this.pbCancel_Click);
            AcceptButton = this.pbOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((System.Boolean) (resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
            CancelButton = this.pbCancel;
            this.ClientSize = ((System.Drawing.Size) (resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.pbCancel);
            this.Controls.Add(this.pbOK);
            this.Controls.Add(this.tbDisplay);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbLiteral);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbScale);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbPrecision);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbColumn);
            this.Controls.Add(this.label1);
            this.Enabled = ((System.Boolean) (resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font) (resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point) (resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size) (resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size) (resources.GetObject("$this.MinimumSize")));
            this.Name = "frmEditLiteral";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition) (resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.EditLiteral_Load);
            this.ResumeLayout(false);
        }
        // End of InitializeComponent() method

        public String ColumnName
        {
            set
            {
                tbColumn.Text = value;
            }
        }
        public String ColumnType
        {
            set
            {
                tbType.Text = value;
            }
        }
        public String Precision
        {
            // Must hold integer text before Load runs, because EditLiteral_Load passes it to
            // Convert.ToInt32, which throws on non-numeric text such as an empty box.
            set
            {
                tbPrecision.Text = value;
            }
        }
        public String ScaleSize
        {
            set
            {
                tbScale.Text = value;
            }
        }
        public String Literal
        {
            // Returns the wrapped display text, not the raw typed text: prefix "N'" and suffix "'"
            // around abc give N'abc'.
            get
            {
                return tbDisplay.Text;
            }
        }
        public String LitPrefix
        {
            set
            {
                litprefix = value;
            }
        }

        private void UpdateText()
        {
            String trimstr = " ";
            char[] char_delim;
            String str;
            int x;

            // Only spaces are trimmed, and only from the end, so prefix "N' " becomes "N'" while
            // leading characters are kept.
            char_delim = trimstr.ToCharArray();

            // A prefix that sorts after a single space, by character code, turns wrapping on; the
            // default " " compares equal, so the bare literal is shown and the suffix is ignored too.
            x = String.CompareOrdinal(litprefix, " ");
            if ( x > 0 )
            {
               str = litprefix.TrimEnd(char_delim);
               str = str + tbLiteral.Text;
               str = str + litsuffix.TrimEnd(char_delim);
            }
            else
            {
               str = tbLiteral.Text;
            }

            tbDisplay.Text = str;
        }

        private void tbLiteral_TextChanged(object sender, System.EventArgs e)
        {
            UpdateText();
        }

        /// <summary>
        /// The OK result and closing come from the DialogResult set on this button in
        /// InitializeComponent.
        /// </summary>
        private void pbOK_Click(object sender, System.EventArgs e)
        {
        }

        private void pbCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void EditLiteral_Load(object sender, System.EventArgs e)
        {
            // Get the length of the Literal
            int x = 0;
            x = Convert.ToInt32(tbPrecision.Text);
            // A precision of 500 gives a limit of 200. A precision of 0 sets MaxLength to 0, which
            // a TextBox treats as no limit.
            if (x > 200) 
                x = 200;
            tbLiteral.MaxLength = x;
            // Fills the display once before the literal is changed.
            UpdateText();
        }
        public String LitSuffix
        {
            // The value is only stored, so it shows at the next UpdateText and only when the
            // prefix wraps.
            set
            {
                litsuffix = value;
            }
        }

    }
}
