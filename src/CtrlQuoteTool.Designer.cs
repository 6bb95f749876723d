namespace CX1200Test
{
    partial class CtrlQuoteTool
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlQuoteTool));
            this.panelExQuoteTool = new DevComponents.DotNetBar.PanelEx();
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.labelXInkDetails = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelXRollLengthUnits = new DevComponents.DotNetBar.LabelX();
            this.doubleInputRollLength = new DevComponents.Editors.DoubleInput();
            this.labelXRollLength = new DevComponents.DotNetBar.LabelX();
            this.labelXInkCosts = new DevComponents.DotNetBar.LabelX();
            this.doubleInputBlackToner = new DevComponents.Editors.DoubleInput();
            this.doubleInputColorToner = new DevComponents.Editors.DoubleInput();
            this.labelXBlack = new DevComponents.DotNetBar.LabelX();
            this.labelXPerCart2 = new DevComponents.DotNetBar.LabelX();
            this.labelXColor = new DevComponents.DotNetBar.LabelX();
            this.labelXPerCart1 = new DevComponents.DotNetBar.LabelX();
            this.doubleInputLabelStock = new DevComponents.Editors.DoubleInput();
            this.labelXStockCostPer = new DevComponents.DotNetBar.LabelX();
            this.labelXLabelsPerPage = new DevComponents.DotNetBar.LabelX();
            this.integerInputLabelsPerPage = new DevComponents.Editors.IntegerInput();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXSaveReport = new DevComponents.DotNetBar.ButtonX();
            this.buttonXPrintQuote = new DevComponents.DotNetBar.ButtonX();
            this.labelXTotalCost = new DevComponents.DotNetBar.LabelX();
            this.labelXDisclaimer = new DevComponents.DotNetBar.LabelX();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.timerUpdateCosts = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelExQuoteTool.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRollLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackToner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorToner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputLabelStock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLabelsPerPage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelExQuoteTool
            // 
            this.panelExQuoteTool.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExQuoteTool.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExQuoteTool.Controls.Add(this.labelXTitle);
            this.panelExQuoteTool.Controls.Add(this.labelXInkDetails);
            this.panelExQuoteTool.Controls.Add(this.panelEx1);
            this.panelExQuoteTool.Controls.Add(this.textBoxX1);
            this.panelExQuoteTool.Controls.Add(this.buttonXSaveReport);
            this.panelExQuoteTool.Controls.Add(this.buttonXPrintQuote);
            this.panelExQuoteTool.Controls.Add(this.labelXTotalCost);
            this.panelExQuoteTool.Controls.Add(this.labelXDisclaimer);
            this.panelExQuoteTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExQuoteTool.Location = new System.Drawing.Point(0, 0);
            this.panelExQuoteTool.Name = "panelExQuoteTool";
            this.panelExQuoteTool.Size = new System.Drawing.Size(735, 345);
            this.panelExQuoteTool.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExQuoteTool.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExQuoteTool.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExQuoteTool.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExQuoteTool.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExQuoteTool.Style.GradientAngle = 90;
            this.panelExQuoteTool.TabIndex = 9;
            // 
            // labelXTitle
            // 
            // 
            // 
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.Location = new System.Drawing.Point(0, 6);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(462, 35);
            this.labelXTitle.TabIndex = 36;
            this.labelXTitle.Text = "Total Cost <b>$0.??</b> per Label *";
            // 
            // labelXInkDetails
            // 
            // 
            // 
            // 
            this.labelXInkDetails.BackgroundStyle.Class = "";
            this.labelXInkDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXInkDetails.Location = new System.Drawing.Point(22, 54);
            this.labelXInkDetails.Name = "labelXInkDetails";
            this.labelXInkDetails.Size = new System.Drawing.Size(440, 116);
            this.labelXInkDetails.TabIndex = 35;
            this.labelXInkDetails.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXInkDetails.WordWrap = true;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelXRollLengthUnits);
            this.panelEx1.Controls.Add(this.doubleInputRollLength);
            this.panelEx1.Controls.Add(this.labelXRollLength);
            this.panelEx1.Controls.Add(this.labelXInkCosts);
            this.panelEx1.Controls.Add(this.doubleInputBlackToner);
            this.panelEx1.Controls.Add(this.doubleInputColorToner);
            this.panelEx1.Controls.Add(this.labelXBlack);
            this.panelEx1.Controls.Add(this.labelXPerCart2);
            this.panelEx1.Controls.Add(this.labelXColor);
            this.panelEx1.Controls.Add(this.labelXPerCart1);
            this.panelEx1.Controls.Add(this.doubleInputLabelStock);
            this.panelEx1.Controls.Add(this.labelXStockCostPer);
            this.panelEx1.Controls.Add(this.labelXLabelsPerPage);
            this.panelEx1.Controls.Add(this.integerInputLabelsPerPage);
            this.panelEx1.Location = new System.Drawing.Point(471, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(258, 167);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 34;
            // 
            // labelXRollLengthUnits
            // 
            // 
            // 
            // 
            this.labelXRollLengthUnits.BackgroundStyle.Class = "";
            this.labelXRollLengthUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXRollLengthUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXRollLengthUnits.Location = new System.Drawing.Point(185, 113);
            this.labelXRollLengthUnits.Name = "labelXRollLengthUnits";
            this.labelXRollLengthUnits.Size = new System.Drawing.Size(60, 11);
            this.labelXRollLengthUnits.TabIndex = 21;
            this.labelXRollLengthUnits.Text = "ft";
            this.labelXRollLengthUnits.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXRollLengthUnits.WordWrap = true;
            // 
            // doubleInputRollLength
            // 
            // 
            // 
            // 
            this.doubleInputRollLength.AllowEmptyState = false;
            this.doubleInputRollLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputRollLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputRollLength.DisplayFormat = "N2";
            this.doubleInputRollLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputRollLength.Increment = 1;
            this.doubleInputRollLength.Location = new System.Drawing.Point(121, 109);
            this.doubleInputRollLength.MaxValue = 200000;
            this.doubleInputRollLength.MinValue = 0;
            this.doubleInputRollLength.Name = "doubleInputRollLength";
            this.doubleInputRollLength.Size = new System.Drawing.Size(58, 22);
            this.doubleInputRollLength.TabIndex = 20;
            this.doubleInputRollLength.ValueChanged += new System.EventHandler(this.doubleInputRollLength_ValueChanged);
            // 
            // labelXRollLength
            // 
            // 
            // 
            // 
            this.labelXRollLength.BackgroundStyle.Class = "";
            this.labelXRollLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXRollLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXRollLength.Location = new System.Drawing.Point(3, 108);
            this.labelXRollLength.Name = "labelXRollLength";
            this.labelXRollLength.Size = new System.Drawing.Size(115, 23);
            this.labelXRollLength.TabIndex = 19;
            this.labelXRollLength.Text = "Roll Length";
            this.labelXRollLength.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXInkCosts
            // 
            // 
            // 
            // 
            this.labelXInkCosts.BackgroundStyle.Class = "";
            this.labelXInkCosts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkCosts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkCosts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXInkCosts.Location = new System.Drawing.Point(3, 3);
            this.labelXInkCosts.Name = "labelXInkCosts";
            this.labelXInkCosts.Size = new System.Drawing.Size(103, 17);
            this.labelXInkCosts.TabIndex = 12;
            this.labelXInkCosts.Text = "Costs";
            this.labelXInkCosts.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // doubleInputBlackToner
            // 
            // 
            // 
            // 
            this.doubleInputBlackToner.AllowEmptyState = false;
            this.doubleInputBlackToner.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBlackToner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBlackToner.DisplayFormat = "N2";
            this.doubleInputBlackToner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputBlackToner.Increment = 1;
            this.doubleInputBlackToner.Location = new System.Drawing.Point(121, 53);
            this.doubleInputBlackToner.MinValue = 0;
            this.doubleInputBlackToner.Name = "doubleInputBlackToner";
            this.doubleInputBlackToner.ShowUpDown = true;
            this.doubleInputBlackToner.Size = new System.Drawing.Size(75, 22);
            this.doubleInputBlackToner.TabIndex = 10;
            this.doubleInputBlackToner.ValueChanged += new System.EventHandler(this.doubleInputBlackToner_ValueChanged);
            // 
            // doubleInputColorToner
            // 
            // 
            // 
            // 
            this.doubleInputColorToner.AllowEmptyState = false;
            this.doubleInputColorToner.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputColorToner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputColorToner.DisplayFormat = "N2";
            this.doubleInputColorToner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputColorToner.Increment = 1;
            this.doubleInputColorToner.Location = new System.Drawing.Point(121, 21);
            this.doubleInputColorToner.MinValue = 0;
            this.doubleInputColorToner.Name = "doubleInputColorToner";
            this.doubleInputColorToner.ShowUpDown = true;
            this.doubleInputColorToner.Size = new System.Drawing.Size(75, 22);
            this.doubleInputColorToner.TabIndex = 9;
            this.doubleInputColorToner.ValueChanged += new System.EventHandler(this.doubleInputColorToner_ValueChanged);
            // 
            // labelXBlack
            // 
            // 
            // 
            // 
            this.labelXBlack.BackgroundStyle.Class = "";
            this.labelXBlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXBlack.Location = new System.Drawing.Point(25, 53);
            this.labelXBlack.Name = "labelXBlack";
            this.labelXBlack.Size = new System.Drawing.Size(90, 22);
            this.labelXBlack.TabIndex = 8;
            this.labelXBlack.Text = "Black";
            this.labelXBlack.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXBlack.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXPerCart2
            // 
            // 
            // 
            // 
            this.labelXPerCart2.BackgroundStyle.Class = "";
            this.labelXPerCart2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPerCart2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPerCart2.Location = new System.Drawing.Point(198, 57);
            this.labelXPerCart2.Name = "labelXPerCart2";
            this.labelXPerCart2.Size = new System.Drawing.Size(60, 31);
            this.labelXPerCart2.TabIndex = 12;
            this.labelXPerCart2.Text = "/Cart";
            this.labelXPerCart2.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXPerCart2.WordWrap = true;
            // 
            // labelXColor
            // 
            // 
            // 
            // 
            this.labelXColor.BackgroundStyle.Class = "";
            this.labelXColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXColor.Location = new System.Drawing.Point(28, 21);
            this.labelXColor.Name = "labelXColor";
            this.labelXColor.Size = new System.Drawing.Size(90, 22);
            this.labelXColor.TabIndex = 5;
            this.labelXColor.Text = "Color";
            this.labelXColor.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXColor.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXPerCart1
            // 
            // 
            // 
            // 
            this.labelXPerCart1.BackgroundStyle.Class = "";
            this.labelXPerCart1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPerCart1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPerCart1.Location = new System.Drawing.Point(198, 23);
            this.labelXPerCart1.Name = "labelXPerCart1";
            this.labelXPerCart1.Size = new System.Drawing.Size(57, 30);
            this.labelXPerCart1.TabIndex = 18;
            this.labelXPerCart1.Text = "/Cart";
            this.labelXPerCart1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXPerCart1.WordWrap = true;
            // 
            // doubleInputLabelStock
            // 
            // 
            // 
            // 
            this.doubleInputLabelStock.AllowEmptyState = false;
            this.doubleInputLabelStock.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputLabelStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputLabelStock.DisplayFormat = "N2";
            this.doubleInputLabelStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputLabelStock.Increment = 1;
            this.doubleInputLabelStock.Location = new System.Drawing.Point(121, 81);
            this.doubleInputLabelStock.MaxValue = 200000;
            this.doubleInputLabelStock.MinValue = 0;
            this.doubleInputLabelStock.Name = "doubleInputLabelStock";
            this.doubleInputLabelStock.Size = new System.Drawing.Size(58, 22);
            this.doubleInputLabelStock.TabIndex = 11;
            this.doubleInputLabelStock.ValueChanged += new System.EventHandler(this.doubleInputLabelStock_ValueChanged);
            // 
            // labelXStockCostPer
            // 
            // 
            // 
            // 
            this.labelXStockCostPer.BackgroundStyle.Class = "";
            this.labelXStockCostPer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStockCostPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXStockCostPer.Location = new System.Drawing.Point(3, 80);
            this.labelXStockCostPer.Name = "labelXStockCostPer";
            this.labelXStockCostPer.Size = new System.Drawing.Size(115, 23);
            this.labelXStockCostPer.TabIndex = 2;
            this.labelXStockCostPer.Text = "Stock Cost / roll";
            this.labelXStockCostPer.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXLabelsPerPage
            // 
            // 
            // 
            // 
            this.labelXLabelsPerPage.BackgroundStyle.Class = "";
            this.labelXLabelsPerPage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLabelsPerPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXLabelsPerPage.Location = new System.Drawing.Point(19, 137);
            this.labelXLabelsPerPage.Name = "labelXLabelsPerPage";
            this.labelXLabelsPerPage.Size = new System.Drawing.Size(99, 22);
            this.labelXLabelsPerPage.TabIndex = 13;
            this.labelXLabelsPerPage.Text = "Labels Per Page";
            this.labelXLabelsPerPage.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXLabelsPerPage.WordWrap = true;
            // 
            // integerInputLabelsPerPage
            // 
            // 
            // 
            // 
            this.integerInputLabelsPerPage.AllowEmptyState = false;
            this.integerInputLabelsPerPage.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputLabelsPerPage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputLabelsPerPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputLabelsPerPage.Location = new System.Drawing.Point(121, 136);
            this.integerInputLabelsPerPage.Name = "integerInputLabelsPerPage";
            this.integerInputLabelsPerPage.ShowUpDown = true;
            this.integerInputLabelsPerPage.Size = new System.Drawing.Size(75, 22);
            this.integerInputLabelsPerPage.TabIndex = 16;
            this.integerInputLabelsPerPage.ValueChanged += new System.EventHandler(this.integerInputLabelsPerPage_ValueChanged);
            // 
            // textBoxX1
            // 
            // 
            // 
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(471, 176);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(255, 118);
            this.textBoxX1.TabIndex = 22;
            this.textBoxX1.WatermarkText = "Notes";
            // 
            // buttonXSaveReport
            // 
            this.buttonXSaveReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSaveReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSaveReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSaveReport.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSaveReport.Image")));
            this.buttonXSaveReport.Location = new System.Drawing.Point(669, 300);
            this.buttonXSaveReport.Name = "buttonXSaveReport";
            this.buttonXSaveReport.Size = new System.Drawing.Size(57, 35);
            this.buttonXSaveReport.TabIndex = 9;
            this.buttonXSaveReport.Click += new System.EventHandler(this.buttonXSaveReport_Click);
            // 
            // buttonXPrintQuote
            // 
            this.buttonXPrintQuote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrintQuote.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXPrintQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPrintQuote.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPrintQuote.Image")));
            this.buttonXPrintQuote.Location = new System.Drawing.Point(621, 300);
            this.buttonXPrintQuote.Name = "buttonXPrintQuote";
            this.buttonXPrintQuote.Size = new System.Drawing.Size(46, 35);
            this.buttonXPrintQuote.TabIndex = 8;
            this.buttonXPrintQuote.Click += new System.EventHandler(this.buttonXPrintQuote_Click);
            // 
            // labelXTotalCost
            // 
            // 
            // 
            // 
            this.labelXTotalCost.BackgroundStyle.Class = "";
            this.labelXTotalCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTotalCost.Location = new System.Drawing.Point(22, 176);
            this.labelXTotalCost.Name = "labelXTotalCost";
            this.labelXTotalCost.Size = new System.Drawing.Size(443, 89);
            this.labelXTotalCost.TabIndex = 6;
            this.labelXTotalCost.Text = "Total Cost <b>$0.??</b> per Label *";
            // 
            // labelXDisclaimer
            // 
            // 
            // 
            // 
            this.labelXDisclaimer.BackgroundStyle.Class = "";
            this.labelXDisclaimer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXDisclaimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXDisclaimer.Location = new System.Drawing.Point(3, 307);
            this.labelXDisclaimer.Name = "labelXDisclaimer";
            this.labelXDisclaimer.Size = new System.Drawing.Size(589, 35);
            this.labelXDisclaimer.TabIndex = 7;
            this.labelXDisclaimer.Text = "* Cost based on last label printed";
            this.labelXDisclaimer.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXDisclaimer.WordWrap = true;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // timerUpdateCosts
            // 
            this.timerUpdateCosts.Interval = 2000;
            this.timerUpdateCosts.Tick += new System.EventHandler(this.timerUpdateCosts_Tick);
            // 
            // CtrlQuoteTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelExQuoteTool);
            this.Name = "CtrlQuoteTool";
            this.Size = new System.Drawing.Size(735, 345);
            this.Load += new System.EventHandler(this.CtrlQuoteTool_Load);
            this.VisibleChanged += new System.EventHandler(this.CtrlQuoteTool_VisibleChanged);
            this.panelExQuoteTool.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRollLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackToner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorToner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputLabelStock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLabelsPerPage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        private DevComponents.DotNetBar.PanelEx panelExQuoteTool;
        private DevComponents.DotNetBar.ButtonX buttonXPrintQuote;
        private DevComponents.DotNetBar.LabelX labelXTotalCost;
        private DevComponents.DotNetBar.LabelX labelXPerCart1;
        private DevComponents.Editors.IntegerInput integerInputLabelsPerPage;
        private DevComponents.DotNetBar.LabelX labelXLabelsPerPage;
        private DevComponents.DotNetBar.LabelX labelXPerCart2;
        private DevComponents.Editors.DoubleInput doubleInputLabelStock;
        private DevComponents.Editors.DoubleInput doubleInputBlackToner;
        private DevComponents.Editors.DoubleInput doubleInputColorToner;
        private DevComponents.DotNetBar.LabelX labelXBlack;
        private DevComponents.DotNetBar.LabelX labelXStockCostPer;
        private DevComponents.DotNetBar.LabelX labelXColor;
        private DevComponents.DotNetBar.LabelX labelXDisclaimer;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Timer timerUpdateCosts;
        private DevComponents.DotNetBar.ButtonX buttonXSaveReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelXInkCosts;
        private DevComponents.DotNetBar.LabelX labelXInkDetails;
        private DevComponents.DotNetBar.LabelX labelXTitle;
        private DevComponents.DotNetBar.LabelX labelXRollLengthUnits;
        private DevComponents.Editors.DoubleInput doubleInputRollLength;
        private DevComponents.DotNetBar.LabelX labelXRollLength;
    }
}
