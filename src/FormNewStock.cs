/*
 * A dialog that asks for the length of a new roll in the units named by
 * Settings.Default.CurrentUnits, feet for Imperial and metres otherwise. Load fills the input from
 * the matching default setting. FormClosing writes the entered length back into nStockLength in
 * feet.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CX1200Test.Properties;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace CX1200Test
{
    public class FormNewStock : Office2007Form
    {
        /// <summary>
        /// After Load this holds the default length in the current units. After closing it always
        /// holds feet.
        /// </summary>
        public int nStockLength;
        private IContainer components = null;
        private LabelX labelXMsg;
        private IntegerInput integerInputLength;
        private LabelX labelXUnits;
        private PanelEx panelEx1;
        private ButtonX buttonXOk;
        private ButtonX buttonXCancel;

        /// <summary>
        /// The caller supplies every visible text, so this form holds no fixed wording apart from
        /// the unit label.
        /// </summary>
        public FormNewStock(string sTitle, string sMessage, string sBtn1, string sBtn2)
        {
            this.InitializeComponent();
            this.labelXMsg.Text = sMessage;
            this.Text = sTitle;
            this.buttonXOk.Text = sBtn1;
            this.buttonXCancel.Text = sBtn2;
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void FormNewStock_Load(object sender, EventArgs e)
        {
            if (Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                this.labelXUnits.Text = "ft";
                this.nStockLength = Settings.Default.DefaultNewRollLength;
                this.integerInputLength.Value = Settings.Default.DefaultNewRollLength;
            }
            else
            {
                int value = Settings.Default.DefaultNewRollLengthM;
                this.labelXUnits.Text = "m";
                this.nStockLength = value;
                this.integerInputLength.Value = value;
            }
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// This runs on both Ok and Cancel, so nStockLength is overwritten either way. Check
        /// DialogResult before using it.
        /// </summary>
        private void FormNewStock_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                this.nStockLength = this.integerInputLength.Value;
            }
            else
            {
                // Converts metres to feet by dividing by 0.3048 and truncating. For example, 300 m
                // gives 984.25, which becomes 984.
                this.nStockLength = (int)(this.integerInputLength.Value / 0.3048);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewStock));
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.integerInputLength = new DevComponents.Editors.IntegerInput();
            this.labelXUnits = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLength)).BeginInit();
            this.SuspendLayout();
            // labelXMsg
            this.labelXMsg.BackgroundStyle.Class = "";
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(65, 7);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(335, 53);
            this.labelXMsg.TabIndex = 0;
            this.labelXMsg.Text = "Enter the length of the new roll";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // integerInputLength
            this.integerInputLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputLength.Location = new System.Drawing.Point(174, 66);
            this.integerInputLength.MaxValue = 2000;
            this.integerInputLength.MinValue = 0;
            this.integerInputLength.Name = "integerInputLength";
            this.integerInputLength.ShowUpDown = true;
            this.integerInputLength.Size = new System.Drawing.Size(63, 22);
            this.integerInputLength.TabIndex = 1;
            // labelXUnits
            this.labelXUnits.BackgroundStyle.Class = "";
            this.labelXUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXUnits.Location = new System.Drawing.Point(246, 65);
            this.labelXUnits.Name = "labelXUnits";
            this.labelXUnits.Size = new System.Drawing.Size(75, 23);
            this.labelXUnits.TabIndex = 2;
            this.labelXUnits.Text = "ft";
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Location = new System.Drawing.Point(3, 2);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(55, 45);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackgroundImage = global::CX1200Test.Properties.Resources.labelStock;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 25;
            // buttonXOk
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOk.Location = new System.Drawing.Point(119, 113);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 33);
            this.buttonXOk.TabIndex = 26;
            this.buttonXOk.Text = "Ok";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // buttonXCancel
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXCancel.Location = new System.Drawing.Point(217, 113);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 33);
            this.buttonXCancel.TabIndex = 27;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // FormNewStock
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(411, 158);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.labelXUnits);
            this.Controls.Add(this.integerInputLength);
            this.Controls.Add(this.labelXMsg);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNewStock";
            this.Text = "FormNewStock";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNewStock_FormClosing);
            this.Load += new System.EventHandler(this.FormNewStock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLength)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
