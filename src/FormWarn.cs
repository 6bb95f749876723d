/*
 * Shows a modal warning with a title, a message and either three choice buttons or a single Ok
 * button. The constructor only stores the texts and the mode. The Load handler copies them into
 * the controls and picks which buttons are visible, so field changes made after loading are never
 * shown. Each click handler just closes the form, and the clicked button's DialogResult tells the
 * caller which choice was made.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace CX1200Test {
    /// <summary>
    /// The caller learns the choice from the button's DialogResult: Yes means print the original
    /// amount, No means cancel the job, Ignore means print the reduced amount, and OK comes from
    /// the single Ok button. The window's close box gives No or Cancel, which cancel the job.
    /// </summary>
    public class FormWarn : DevComponents.DotNetBar.Office2007Form {

        private string sTitle;
        private string sMsg;
        private bool onlyOK = false;
        /// <summary>
        /// Captions for the Yes, No and reduced-amount buttons, in that order; Load copies them in
        /// even when Ok-only mode hides those buttons.
        /// </summary>
        private string button1;
        private string button2;
        private string button3;

        #region Constructors and Destructors
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private DevComponents.DotNetBar.ButtonX buttonXYes;
        private DevComponents.DotNetBar.ButtonX buttonXNo;
        private DevComponents.DotNetBar.LabelX labelXMsg;
        private DevComponents.DotNetBar.LabelX labelXTitle;
        private PanelEx panelEx1;
        private ButtonX buttonXOk;
        private ButtonX buttonXReduced;

        /// <summary>
        /// Only the Ok button keeps its designer caption, since Load replaces the other three
        /// captions along with the title and message.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWarn));
            this.buttonXYes = new DevComponents.DotNetBar.ButtonX();
            this.buttonXNo = new DevComponents.DotNetBar.ButtonX();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonXReduced = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // buttonXYes
            // 
            this.buttonXYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXYes.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonXYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXYes.Location = new System.Drawing.Point(103, 337);
            this.buttonXYes.Name = "buttonXYes";
            this.buttonXYes.Size = new System.Drawing.Size(197, 39);
            this.buttonXYes.TabIndex = 0;
            this.buttonXYes.Text = "Print Original Amount";
            this.buttonXYes.Click += new System.EventHandler(this.buttonXYes_Click);
            // 
            // buttonXNo
            // 
            this.buttonXNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXNo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonXNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXNo.Location = new System.Drawing.Point(322, 337);
            this.buttonXNo.Name = "buttonXNo";
            this.buttonXNo.Size = new System.Drawing.Size(197, 39);
            this.buttonXNo.TabIndex = 1;
            this.buttonXNo.Text = "Cancel Job";
            this.buttonXNo.Click += new System.EventHandler(this.buttonXNo_Click);
            // 
            // labelXMsg
            // 
            // 
            // 
            // 
            this.labelXMsg.BackgroundStyle.Class = "";
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(87, 53);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(741, 277);
            this.labelXMsg.TabIndex = 2;
            this.labelXMsg.Text = "Warning Message";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // 
            // labelXTitle
            // 
            // 
            // 
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.Location = new System.Drawing.Point(70, 12);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(636, 35);
            this.labelXTitle.TabIndex = 3;
            this.labelXTitle.Text = "Warning";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Location = new System.Drawing.Point(3, -2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(61, 49);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackgroundImage = global::CX1200Test.Properties.Resources.SymbolWarning1;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Left;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.FormBackground;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 25;
            // 
            // buttonXOk
            // 
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOk.Location = new System.Drawing.Point(383, 336);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 39);
            this.buttonXOk.TabIndex = 26;
            this.buttonXOk.Text = "Ok";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // 
            // buttonXReduced
            // 
            this.buttonXReduced.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXReduced.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXReduced.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXReduced.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonXReduced.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXReduced.Location = new System.Drawing.Point(541, 337);
            this.buttonXReduced.Name = "buttonXReduced";
            this.buttonXReduced.Size = new System.Drawing.Size(197, 39);
            this.buttonXReduced.TabIndex = 27;
            this.buttonXReduced.Text = "Print Reduced Amount";
            this.buttonXReduced.Click += new System.EventHandler(this.buttonXReduced_Click);
            // 
            // FormWarn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(840, 388);
            this.Controls.Add(this.buttonXReduced);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.labelXTitle);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.buttonXNo);
            this.Controls.Add(this.buttonXYes);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormWarn";
            this.Text = "Warning";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormWarn_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #region Constructors and Destructors
        public FormWarn(string sTitleIn, string sMsgIn, bool onlyOKIn, string button1In, string button2In, string button3In) {
            InitializeComponent();
            sTitle = sTitleIn;
            sMsg = sMsgIn;
            onlyOK = onlyOKIn;
            button1 = button1In;
            button2 = button2In;
            button3 = button3In;
            this.DialogResult = DialogResult.No;
        }
        #endregion
        #region Public Methods
        private void FormWarn_Load(object sender, EventArgs e) {
            labelXTitle.Text = sTitle;
            labelXMsg.Text = sMsg;
            buttonXYes.Text = button1;
            buttonXNo.Text = button2;
            buttonXReduced.Text = button3;

            // Picks the three-button set or the lone Ok button; the reduced-amount button's
            // visibility is decided again just below.
            if (onlyOK) {
                buttonXNo.Visible = false;
                buttonXYes.Visible = false;
                this.buttonXReduced.Visible = false;
                buttonXOk.Visible = true;
            } else {
                buttonXNo.Visible = true;
                buttonXYes.Visible = true;
                this.buttonXReduced.Visible = true;
                buttonXOk.Visible = false;
            }

            // Runs after the mode choice, so the caption alone decides this button. With onlyOK
            // true and button3 set to "Reduce", Ok and the reduced button both show. A null or
            // empty button3 hides it even in three-button mode.
            if (!string.IsNullOrEmpty(button3)) {
                this.buttonXReduced.Visible = true;
            } else {
                this.buttonXReduced.Visible = false;
            }
            UpdateStrings();
        }

        private void UpdateStrings() {
        }
        /// <summary>
        /// Closing is enough here, because the button's DialogResult is what ends ShowDialog with
        /// the chosen value.
        /// </summary>
        private void buttonXYes_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void buttonXNo_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void buttonXOk_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void buttonXReduced_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion
    }
}
