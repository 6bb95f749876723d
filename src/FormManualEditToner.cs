/*
 * A dialog for viewing and editing four toner usage figures (cyan, magenta, yellow and black),
 * each limited by its input to 0 through 100. The caller sets the four public value fields before
 * showing the form. Load copies them into the inputs, and only the Ok click copies the edited
 * inputs back, so Cancel leaves the fields unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace CX1200Test
{
    public class FormManualEditToner : Office2007Form
    {
        private IContainer components = null;
        private IntegerInput integerInputCyan;
        private IntegerInput integerInputMagenta;
        private IntegerInput integerInputYellow;
        private IntegerInput integerInputBlack;
        private LabelX labelXCyan;
        private LabelX labelXMagenta;
        private LabelX labelXYellow;
        private LabelX labelXBlack;
        private LabelX labelXMsg;
        private ButtonX buttonXCancel;
        private ButtonX buttonXOk;
        /// <summary>
        /// Set these before showing the form, and read them back after it returns DialogResult.OK.
        /// </summary>
        public int cyanValue;
        public int magentaValue;
        public int yellowValue;
        public int blackValue;
        private StringHandlerST myStringHandler;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManualEditToner));
            this.integerInputCyan = new DevComponents.Editors.IntegerInput();
            this.integerInputMagenta = new DevComponents.Editors.IntegerInput();
            this.integerInputYellow = new DevComponents.Editors.IntegerInput();
            this.integerInputBlack = new DevComponents.Editors.IntegerInput();
            this.labelXCyan = new DevComponents.DotNetBar.LabelX();
            this.labelXMagenta = new DevComponents.DotNetBar.LabelX();
            this.labelXYellow = new DevComponents.DotNetBar.LabelX();
            this.labelXBlack = new DevComponents.DotNetBar.LabelX();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCyan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputMagenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputYellow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputBlack)).BeginInit();
            this.SuspendLayout();
            // integerInputCyan
            this.integerInputCyan.AllowEmptyState = false;
            this.integerInputCyan.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCyan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCyan.Location = new System.Drawing.Point(209, 52);
            this.integerInputCyan.MaxValue = 100;
            this.integerInputCyan.MinValue = 0;
            this.integerInputCyan.Name = "integerInputCyan";
            this.integerInputCyan.ShowUpDown = true;
            this.integerInputCyan.Size = new System.Drawing.Size(80, 20);
            this.integerInputCyan.TabIndex = 0;
            // integerInputMagenta
            this.integerInputMagenta.AllowEmptyState = false;
            this.integerInputMagenta.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputMagenta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputMagenta.Location = new System.Drawing.Point(209, 78);
            this.integerInputMagenta.MaxValue = 100;
            this.integerInputMagenta.MinValue = 0;
            this.integerInputMagenta.Name = "integerInputMagenta";
            this.integerInputMagenta.ShowUpDown = true;
            this.integerInputMagenta.Size = new System.Drawing.Size(80, 20);
            this.integerInputMagenta.TabIndex = 1;
            // integerInputYellow
            this.integerInputYellow.AllowEmptyState = false;
            this.integerInputYellow.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputYellow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputYellow.Location = new System.Drawing.Point(209, 104);
            this.integerInputYellow.MaxValue = 100;
            this.integerInputYellow.MinValue = 0;
            this.integerInputYellow.Name = "integerInputYellow";
            this.integerInputYellow.ShowUpDown = true;
            this.integerInputYellow.Size = new System.Drawing.Size(80, 20);
            this.integerInputYellow.TabIndex = 2;
            // integerInputBlack
            this.integerInputBlack.AllowEmptyState = false;
            this.integerInputBlack.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputBlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputBlack.Location = new System.Drawing.Point(209, 130);
            this.integerInputBlack.MaxValue = 100;
            this.integerInputBlack.MinValue = 0;
            this.integerInputBlack.Name = "integerInputBlack";
            this.integerInputBlack.ShowUpDown = true;
            this.integerInputBlack.Size = new System.Drawing.Size(80, 20);
            this.integerInputBlack.TabIndex = 3;
            // labelXCyan
            this.labelXCyan.BackgroundStyle.Class = "";
            this.labelXCyan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCyan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCyan.Location = new System.Drawing.Point(115, 52);
            this.labelXCyan.Name = "labelXCyan";
            this.labelXCyan.Size = new System.Drawing.Size(88, 23);
            this.labelXCyan.TabIndex = 4;
            this.labelXCyan.Text = "Cyan";
            this.labelXCyan.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelXMagenta
            this.labelXMagenta.BackgroundStyle.Class = "";
            this.labelXMagenta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMagenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMagenta.Location = new System.Drawing.Point(115, 78);
            this.labelXMagenta.Name = "labelXMagenta";
            this.labelXMagenta.Size = new System.Drawing.Size(88, 23);
            this.labelXMagenta.TabIndex = 5;
            this.labelXMagenta.Text = "Magenta";
            this.labelXMagenta.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelXYellow
            this.labelXYellow.BackgroundStyle.Class = "";
            this.labelXYellow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXYellow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXYellow.Location = new System.Drawing.Point(115, 104);
            this.labelXYellow.Name = "labelXYellow";
            this.labelXYellow.Size = new System.Drawing.Size(88, 23);
            this.labelXYellow.TabIndex = 6;
            this.labelXYellow.Text = "Yellow";
            this.labelXYellow.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelXBlack
            this.labelXBlack.BackgroundStyle.Class = "";
            this.labelXBlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXBlack.Location = new System.Drawing.Point(115, 130);
            this.labelXBlack.Name = "labelXBlack";
            this.labelXBlack.Size = new System.Drawing.Size(88, 23);
            this.labelXBlack.TabIndex = 7;
            this.labelXBlack.Text = "Black";
            this.labelXBlack.TextAlignment = System.Drawing.StringAlignment.Far;
            // labelXMsg
            this.labelXMsg.BackgroundStyle.Class = "";
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(12, 12);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(411, 23);
            this.labelXMsg.TabIndex = 8;
            this.labelXMsg.Text = "Enter Toner Usage from Saved Job";
            // buttonXCancel
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXCancel.Location = new System.Drawing.Point(115, 169);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 9;
            this.buttonXCancel.Text = "Cancel";
            // buttonXOk
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonXOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOk.Location = new System.Drawing.Point(255, 169);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 10;
            this.buttonXOk.Text = "Ok";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // FormManualEditToner
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 201);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.buttonXCancel);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.labelXBlack);
            this.Controls.Add(this.labelXYellow);
            this.Controls.Add(this.labelXMagenta);
            this.Controls.Add(this.labelXCyan);
            this.Controls.Add(this.integerInputBlack);
            this.Controls.Add(this.integerInputYellow);
            this.Controls.Add(this.integerInputMagenta);
            this.Controls.Add(this.integerInputCyan);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormManualEditToner";
            this.Text = "Enter Toner Info";
            this.Load += new System.EventHandler(this.FormManualEditToner_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCyan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputMagenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputYellow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputBlack)).EndInit();
            this.ResumeLayout(false);

        }

        public FormManualEditToner()
        {
            this.InitializeComponent();
            // Kept so that UpdateStrings can look up the label, title and button texts by key.
            this.myStringHandler = StringHandlerST.Instance;
        }

        private void UpdateStrings()
        {
            this.labelXMsg.Text = this.myStringHandler.GetString("NEW_EnterTonerUsage");
            this.labelXBlack.Text = this.myStringHandler.GetString("Black");
            this.labelXCyan.Text = this.myStringHandler.GetString("NEW_Cyan");
            this.labelXMagenta.Text = this.myStringHandler.GetString("NEW_Magenta");
            this.labelXYellow.Text = this.myStringHandler.GetString("NEW_Yellow");
            this.Text = this.myStringHandler.GetString("NEW_EnterTonerInfo");
            this.buttonXOk.Text = this.myStringHandler.GetString("Ok");
            this.buttonXCancel.Text = this.myStringHandler.GetString("Cancel");
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            // The Ok button's DialogResult is OK, so the form closes after this handler runs and
            // the caller can read these fields.
            this.cyanValue = this.integerInputCyan.Value;
            this.magentaValue = this.integerInputMagenta.Value;
            this.yellowValue = this.integerInputYellow.Value;
            this.blackValue = this.integerInputBlack.Value;
        }

        private void FormManualEditToner_Load(object sender, EventArgs e)
        {
            // This runs on Load, after the constructor, so values the caller assigns after
            // constructing the form but before showing it still appear in the inputs.
            this.integerInputBlack.Value = this.blackValue;
            this.integerInputCyan.Value = this.cyanValue;
            this.integerInputMagenta.Value = this.magentaValue;
            this.integerInputYellow.Value = this.yellowValue;
        }
    }
}
