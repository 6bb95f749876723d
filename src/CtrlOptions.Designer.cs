namespace CX1200Test
{
    partial class CtrlOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlOptions));
            this.panelExOptions = new DevComponents.DotNetBar.PanelEx();
            this.expandablePanel2 = new DevComponents.DotNetBar.ExpandablePanel();
            this.buttonXSetAll = new DevComponents.DotNetBar.ButtonX();
            this.labelXFooterLength = new DevComponents.DotNetBar.LabelX();
            this.integerInputFooter = new DevComponents.Editors.IntegerInput();
            this.integerInputHeader = new DevComponents.Editors.IntegerInput();
            this.labelXProofHeader = new DevComponents.DotNetBar.LabelX();
            this.labelXProofFooter = new DevComponents.DotNetBar.LabelX();
            this.integerInputProofHeader = new DevComponents.Editors.IntegerInput();
            this.integerInputProofFooter = new DevComponents.Editors.IntegerInput();
            this.labelXHeaderLength = new DevComponents.DotNetBar.LabelX();
            this.expandablePanel4 = new DevComponents.DotNetBar.ExpandablePanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelHorzOffsetUnits = new DevComponents.DotNetBar.LabelX();
            this.labelXVertOffsetUnits = new DevComponents.DotNetBar.LabelX();
            this.buttonXSetHorzOffset = new DevComponents.DotNetBar.ButtonX();
            this.doubleInputHorzOffset = new DevComponents.Editors.DoubleInput();
            this.doubleInputTargetOffset = new DevComponents.Editors.DoubleInput();
            this.buttonXSetTargetOffset = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxXEnableTargetMode = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.comboBoxExCalValues = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelXStretchCalLabel = new DevComponents.DotNetBar.LabelX();
            this.buttonXCalibrateStretch = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSetStretch = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanel3 = new DevComponents.DotNetBar.ExpandablePanel();
            this.checkBoxXNoProof = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.comboBoxExFuserBoost = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelXFuserBoost = new DevComponents.DotNetBar.LabelX();
            this.comboBoxExLanguages = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxExUnits = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelXUnits = new DevComponents.DotNetBar.LabelX();
            this.buttonXSetManualLength = new DevComponents.DotNetBar.ButtonX();
            this.doubleInputManualPageLength = new DevComponents.Editors.DoubleInput();
            this.labelXManualPageLength = new DevComponents.DotNetBar.LabelX();
            this.panelExOptions.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputProofHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputProofFooter)).BeginInit();
            this.expandablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputHorzOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTargetOffset)).BeginInit();
            this.expandablePanel1.SuspendLayout();
            this.expandablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputManualPageLength)).BeginInit();
            this.SuspendLayout();
            // 
            // panelExOptions
            // 
            this.panelExOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExOptions.Controls.Add(this.expandablePanel2);
            this.panelExOptions.Controls.Add(this.expandablePanel4);
            this.panelExOptions.Controls.Add(this.expandablePanel1);
            this.panelExOptions.Controls.Add(this.expandablePanel3);
            this.panelExOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExOptions.Location = new System.Drawing.Point(0, 0);
            this.panelExOptions.Name = "panelExOptions";
            this.panelExOptions.Size = new System.Drawing.Size(735, 345);
            this.panelExOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExOptions.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExOptions.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExOptions.Style.GradientAngle = 90;
            this.panelExOptions.TabIndex = 10;
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel2.Controls.Add(this.buttonXSetAll);
            this.expandablePanel2.Controls.Add(this.labelXFooterLength);
            this.expandablePanel2.Controls.Add(this.integerInputFooter);
            this.expandablePanel2.Controls.Add(this.integerInputHeader);
            this.expandablePanel2.Controls.Add(this.labelXProofHeader);
            this.expandablePanel2.Controls.Add(this.labelXProofFooter);
            this.expandablePanel2.Controls.Add(this.integerInputProofHeader);
            this.expandablePanel2.Controls.Add(this.integerInputProofFooter);
            this.expandablePanel2.Controls.Add(this.labelXHeaderLength);
            this.expandablePanel2.Expanded = false;
            this.expandablePanel2.ExpandedBounds = new System.Drawing.Rectangle(13, 3, 710, 161);
            this.expandablePanel2.ExpandOnTitleClick = true;
            this.expandablePanel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanel2.Location = new System.Drawing.Point(13, 3);
            this.expandablePanel2.Name = "expandablePanel2";
            this.expandablePanel2.Size = new System.Drawing.Size(710, 26);
            this.expandablePanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel2.Style.GradientAngle = 90;
            this.expandablePanel2.TabIndex = 19;
            this.expandablePanel2.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel2.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel2.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel2.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel2.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel2.TitleStyle.GradientAngle = 90;
            this.expandablePanel2.TitleText = "Header/Footer";
            this.expandablePanel2.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanel2_ExpandedChanged);
            // 
            // buttonXSetAll
            // 
            this.buttonXSetAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetAll.Location = new System.Drawing.Point(289, 118);
            this.buttonXSetAll.Name = "buttonXSetAll";
            this.buttonXSetAll.Size = new System.Drawing.Size(133, 36);
            this.buttonXSetAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetAll.TabIndex = 17;
            this.buttonXSetAll.Text = "Set";
            this.buttonXSetAll.Click += new System.EventHandler(this.buttonXSetAll_Click);
            // 
            // labelXFooterLength
            // 
            this.labelXFooterLength.BackColor = System.Drawing.Color.Transparent;
            this.labelXFooterLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXFooterLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXFooterLength.Location = new System.Drawing.Point(373, 50);
            this.labelXFooterLength.Name = "labelXFooterLength";
            this.labelXFooterLength.Size = new System.Drawing.Size(167, 22);
            this.labelXFooterLength.TabIndex = 6;
            this.labelXFooterLength.Text = "Footer Length";
            this.labelXFooterLength.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // integerInputFooter
            // 
            this.integerInputFooter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputFooter.Location = new System.Drawing.Point(546, 49);
            this.integerInputFooter.MaxValue = 15;
            this.integerInputFooter.MinValue = 3;
            this.integerInputFooter.Name = "integerInputFooter";
            this.integerInputFooter.ShowUpDown = true;
            this.integerInputFooter.Size = new System.Drawing.Size(80, 22);
            this.integerInputFooter.TabIndex = 8;
            this.integerInputFooter.Value = 4;
            // 
            // integerInputHeader
            // 
            this.integerInputHeader.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputHeader.Location = new System.Drawing.Point(188, 50);
            this.integerInputHeader.MaxValue = 15;
            this.integerInputHeader.MinValue = 0;
            this.integerInputHeader.Name = "integerInputHeader";
            this.integerInputHeader.ShowUpDown = true;
            this.integerInputHeader.Size = new System.Drawing.Size(80, 22);
            this.integerInputHeader.TabIndex = 7;
            this.integerInputHeader.Value = 3;
            // 
            // labelXProofHeader
            // 
            this.labelXProofHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelXProofHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXProofHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXProofHeader.Location = new System.Drawing.Point(3, 78);
            this.labelXProofHeader.Name = "labelXProofHeader";
            this.labelXProofHeader.Size = new System.Drawing.Size(179, 40);
            this.labelXProofHeader.TabIndex = 11;
            this.labelXProofHeader.Text = "Proof Header Length";
            this.labelXProofHeader.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXProofHeader.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXProofHeader.WordWrap = true;
            // 
            // labelXProofFooter
            // 
            this.labelXProofFooter.BackColor = System.Drawing.Color.Transparent;
            this.labelXProofFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXProofFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXProofFooter.Location = new System.Drawing.Point(373, 77);
            this.labelXProofFooter.Name = "labelXProofFooter";
            this.labelXProofFooter.Size = new System.Drawing.Size(167, 41);
            this.labelXProofFooter.TabIndex = 12;
            this.labelXProofFooter.Text = "Proof Footer Length";
            this.labelXProofFooter.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXProofFooter.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXProofFooter.WordWrap = true;
            // 
            // integerInputProofHeader
            // 
            this.integerInputProofHeader.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputProofHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputProofHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputProofHeader.Location = new System.Drawing.Point(188, 78);
            this.integerInputProofHeader.MaxValue = 15;
            this.integerInputProofHeader.MinValue = 0;
            this.integerInputProofHeader.Name = "integerInputProofHeader";
            this.integerInputProofHeader.ShowUpDown = true;
            this.integerInputProofHeader.Size = new System.Drawing.Size(80, 22);
            this.integerInputProofHeader.TabIndex = 13;
            this.integerInputProofHeader.Value = 3;
            // 
            // integerInputProofFooter
            // 
            this.integerInputProofFooter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputProofFooter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputProofFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputProofFooter.Location = new System.Drawing.Point(546, 77);
            this.integerInputProofFooter.MaxValue = 15;
            this.integerInputProofFooter.MinValue = 3;
            this.integerInputProofFooter.Name = "integerInputProofFooter";
            this.integerInputProofFooter.ShowUpDown = true;
            this.integerInputProofFooter.Size = new System.Drawing.Size(80, 22);
            this.integerInputProofFooter.TabIndex = 14;
            this.integerInputProofFooter.Value = 4;
            // 
            // labelXHeaderLength
            // 
            this.labelXHeaderLength.BackColor = System.Drawing.Color.Transparent;
            this.labelXHeaderLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXHeaderLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXHeaderLength.Location = new System.Drawing.Point(15, 50);
            this.labelXHeaderLength.Name = "labelXHeaderLength";
            this.labelXHeaderLength.Size = new System.Drawing.Size(167, 22);
            this.labelXHeaderLength.TabIndex = 5;
            this.labelXHeaderLength.Text = "Header Length";
            this.labelXHeaderLength.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // expandablePanel4
            // 
            this.expandablePanel4.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel4.Controls.Add(this.panelEx1);
            this.expandablePanel4.Controls.Add(this.labelHorzOffsetUnits);
            this.expandablePanel4.Controls.Add(this.labelXVertOffsetUnits);
            this.expandablePanel4.Controls.Add(this.buttonXSetHorzOffset);
            this.expandablePanel4.Controls.Add(this.doubleInputHorzOffset);
            this.expandablePanel4.Controls.Add(this.doubleInputTargetOffset);
            this.expandablePanel4.Controls.Add(this.buttonXSetTargetOffset);
            this.expandablePanel4.Controls.Add(this.checkBoxXEnableTargetMode);
            this.expandablePanel4.Expanded = false;
            this.expandablePanel4.ExpandedBounds = new System.Drawing.Rectangle(13, 49, 710, 266);
            this.expandablePanel4.ExpandOnTitleClick = true;
            this.expandablePanel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanel4.Location = new System.Drawing.Point(13, 49);
            this.expandablePanel4.Name = "expandablePanel4";
            this.expandablePanel4.Size = new System.Drawing.Size(710, 26);
            this.expandablePanel4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel4.Style.GradientAngle = 90;
            this.expandablePanel4.TabIndex = 21;
            this.expandablePanel4.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel4.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel4.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel4.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel4.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel4.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel4.TitleStyle.GradientAngle = 90;
            this.expandablePanel4.TitleText = "Pre-diecut Stock";
            this.expandablePanel4.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanel4_ExpandedChanged);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Location = new System.Drawing.Point(12, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(358, 150);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 35;
            // 
            // labelHorzOffsetUnits
            // 
            this.labelHorzOffsetUnits.BackColor = System.Drawing.Color.Transparent;
            this.labelHorzOffsetUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelHorzOffsetUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHorzOffsetUnits.Location = new System.Drawing.Point(462, 105);
            this.labelHorzOffsetUnits.Name = "labelHorzOffsetUnits";
            this.labelHorzOffsetUnits.Size = new System.Drawing.Size(25, 22);
            this.labelHorzOffsetUnits.TabIndex = 34;
            this.labelHorzOffsetUnits.Text = "in";
            // 
            // labelXVertOffsetUnits
            // 
            this.labelXVertOffsetUnits.BackColor = System.Drawing.Color.Transparent;
            this.labelXVertOffsetUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXVertOffsetUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXVertOffsetUnits.Location = new System.Drawing.Point(292, 205);
            this.labelXVertOffsetUnits.Name = "labelXVertOffsetUnits";
            this.labelXVertOffsetUnits.Size = new System.Drawing.Size(25, 22);
            this.labelXVertOffsetUnits.TabIndex = 33;
            this.labelXVertOffsetUnits.Text = "in";
            // 
            // buttonXSetHorzOffset
            // 
            this.buttonXSetHorzOffset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetHorzOffset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetHorzOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetHorzOffset.Location = new System.Drawing.Point(488, 104);
            this.buttonXSetHorzOffset.Name = "buttonXSetHorzOffset";
            this.buttonXSetHorzOffset.Size = new System.Drawing.Size(75, 23);
            this.buttonXSetHorzOffset.TabIndex = 32;
            this.buttonXSetHorzOffset.Text = "Set";
            this.buttonXSetHorzOffset.Click += new System.EventHandler(this.buttonXSetHorzOffset_Click);
            // 
            // doubleInputHorzOffset
            // 
            this.doubleInputHorzOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputHorzOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputHorzOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputHorzOffset.Increment = 0.01D;
            this.doubleInputHorzOffset.Location = new System.Drawing.Point(376, 105);
            this.doubleInputHorzOffset.MaxValue = 30D;
            this.doubleInputHorzOffset.MinValue = 0D;
            this.doubleInputHorzOffset.Name = "doubleInputHorzOffset";
            this.doubleInputHorzOffset.ShowUpDown = true;
            this.doubleInputHorzOffset.Size = new System.Drawing.Size(80, 22);
            this.doubleInputHorzOffset.TabIndex = 31;
            // 
            // doubleInputTargetOffset
            // 
            this.doubleInputTargetOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputTargetOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputTargetOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputTargetOffset.Increment = 0.1D;
            this.doubleInputTargetOffset.Location = new System.Drawing.Point(206, 204);
            this.doubleInputTargetOffset.MaxValue = 30D;
            this.doubleInputTargetOffset.MinValue = 0D;
            this.doubleInputTargetOffset.Name = "doubleInputTargetOffset";
            this.doubleInputTargetOffset.ShowUpDown = true;
            this.doubleInputTargetOffset.Size = new System.Drawing.Size(80, 22);
            this.doubleInputTargetOffset.TabIndex = 29;
            // 
            // buttonXSetTargetOffset
            // 
            this.buttonXSetTargetOffset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetTargetOffset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetTargetOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetTargetOffset.Location = new System.Drawing.Point(319, 205);
            this.buttonXSetTargetOffset.Name = "buttonXSetTargetOffset";
            this.buttonXSetTargetOffset.Size = new System.Drawing.Size(74, 23);
            this.buttonXSetTargetOffset.TabIndex = 28;
            this.buttonXSetTargetOffset.Text = "Set";
            this.buttonXSetTargetOffset.Click += new System.EventHandler(this.buttonXSetTargetOffset_Click);
            // 
            // checkBoxXEnableTargetMode
            // 
            this.checkBoxXEnableTargetMode.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXEnableTargetMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXEnableTargetMode.Location = new System.Drawing.Point(376, 35);
            this.checkBoxXEnableTargetMode.Name = "checkBoxXEnableTargetMode";
            this.checkBoxXEnableTargetMode.Size = new System.Drawing.Size(331, 51);
            this.checkBoxXEnableTargetMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXEnableTargetMode.TabIndex = 25;
            this.checkBoxXEnableTargetMode.Text = "Enable Target Mode";
            this.checkBoxXEnableTargetMode.CheckedChanged += new System.EventHandler(this.checkBoxXEnableTargetMode_CheckedChanged);
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel1.Controls.Add(this.comboBoxExCalValues);
            this.expandablePanel1.Controls.Add(this.labelXStretchCalLabel);
            this.expandablePanel1.Controls.Add(this.buttonXCalibrateStretch);
            this.expandablePanel1.Controls.Add(this.buttonXSetStretch);
            this.expandablePanel1.Expanded = false;
            this.expandablePanel1.ExpandedBounds = new System.Drawing.Rectangle(13, 95, 710, 94);
            this.expandablePanel1.ExpandOnTitleClick = true;
            this.expandablePanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanel1.Location = new System.Drawing.Point(13, 95);
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Size = new System.Drawing.Size(710, 26);
            this.expandablePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel1.Style.GradientAngle = 90;
            this.expandablePanel1.TabIndex = 18;
            this.expandablePanel1.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel1.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel1.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel1.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel1.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel1.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel1.TitleStyle.GradientAngle = 90;
            this.expandablePanel1.TitleText = "Stretch Calibration";
            this.expandablePanel1.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanel1_ExpandedChanged);
            this.expandablePanel1.Click += new System.EventHandler(this.expandablePanel1_Click);
            // 
            // comboBoxExCalValues
            // 
            this.comboBoxExCalValues.DisplayMember = "Text";
            this.comboBoxExCalValues.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExCalValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExCalValues.FormattingEnabled = true;
            this.comboBoxExCalValues.ItemHeight = 16;
            this.comboBoxExCalValues.Location = new System.Drawing.Point(210, 47);
            this.comboBoxExCalValues.Name = "comboBoxExCalValues";
            this.comboBoxExCalValues.Size = new System.Drawing.Size(53, 22);
            this.comboBoxExCalValues.TabIndex = 16;
            // 
            // labelXStretchCalLabel
            // 
            this.labelXStretchCalLabel.BackColor = System.Drawing.Color.Transparent;
            this.labelXStretchCalLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStretchCalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXStretchCalLabel.Location = new System.Drawing.Point(24, 45);
            this.labelXStretchCalLabel.Name = "labelXStretchCalLabel";
            this.labelXStretchCalLabel.Size = new System.Drawing.Size(170, 24);
            this.labelXStretchCalLabel.TabIndex = 5;
            this.labelXStretchCalLabel.Text = "Calibration Value";
            this.labelXStretchCalLabel.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXCalibrateStretch
            // 
            this.buttonXCalibrateStretch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCalibrateStretch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCalibrateStretch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXCalibrateStretch.Location = new System.Drawing.Point(350, 46);
            this.buttonXCalibrateStretch.Name = "buttonXCalibrateStretch";
            this.buttonXCalibrateStretch.Size = new System.Drawing.Size(189, 23);
            this.buttonXCalibrateStretch.TabIndex = 9;
            this.buttonXCalibrateStretch.Text = "Print Calibration";
            this.buttonXCalibrateStretch.Click += new System.EventHandler(this.buttonXCalibrateStretch_Click);
            // 
            // buttonXSetStretch
            // 
            this.buttonXSetStretch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetStretch.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetStretch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetStretch.Location = new System.Drawing.Point(269, 46);
            this.buttonXSetStretch.Name = "buttonXSetStretch";
            this.buttonXSetStretch.Size = new System.Drawing.Size(75, 23);
            this.buttonXSetStretch.TabIndex = 13;
            this.buttonXSetStretch.Text = "Set";
            this.buttonXSetStretch.Click += new System.EventHandler(this.buttonXSetStretch_Click);
            // 
            // expandablePanel3
            // 
            this.expandablePanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanel3.Controls.Add(this.checkBoxXNoProof);
            this.expandablePanel3.Controls.Add(this.comboBoxExFuserBoost);
            this.expandablePanel3.Controls.Add(this.labelXFuserBoost);
            this.expandablePanel3.Controls.Add(this.comboBoxExLanguages);
            this.expandablePanel3.Controls.Add(this.labelX1);
            this.expandablePanel3.Controls.Add(this.comboBoxExUnits);
            this.expandablePanel3.Controls.Add(this.labelXUnits);
            this.expandablePanel3.Controls.Add(this.buttonXSetManualLength);
            this.expandablePanel3.Controls.Add(this.doubleInputManualPageLength);
            this.expandablePanel3.Controls.Add(this.labelXManualPageLength);
            this.expandablePanel3.Expanded = false;
            this.expandablePanel3.ExpandedBounds = new System.Drawing.Rectangle(13, 141, 710, 138);
            this.expandablePanel3.ExpandOnTitleClick = true;
            this.expandablePanel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanel3.Location = new System.Drawing.Point(13, 141);
            this.expandablePanel3.Name = "expandablePanel3";
            this.expandablePanel3.Size = new System.Drawing.Size(710, 26);
            this.expandablePanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel3.Style.GradientAngle = 90;
            this.expandablePanel3.TabIndex = 20;
            this.expandablePanel3.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel3.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanel3.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanel3.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel3.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanel3.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanel3.TitleStyle.GradientAngle = 90;
            this.expandablePanel3.TitleText = "Advanced";
            this.expandablePanel3.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanel3_ExpandedChanged);
            // 
            // checkBoxXNoProof
            // 
            this.checkBoxXNoProof.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXNoProof.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXNoProof.Location = new System.Drawing.Point(235, 101);
            this.checkBoxXNoProof.Name = "checkBoxXNoProof";
            this.checkBoxXNoProof.Size = new System.Drawing.Size(300, 23);
            this.checkBoxXNoProof.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXNoProof.TabIndex = 24;
            this.checkBoxXNoProof.Text = "Require Proof Print";
            this.checkBoxXNoProof.CheckedChangedEx += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.checkBoxXNoProof_CheckedChangedEx);
            this.checkBoxXNoProof.CheckedChanged += new System.EventHandler(this.checkBoxXNoProof_CheckedChanged);
            // 
            // comboBoxExFuserBoost
            // 
            this.comboBoxExFuserBoost.DisplayMember = "Text";
            this.comboBoxExFuserBoost.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExFuserBoost.FormattingEnabled = true;
            this.comboBoxExFuserBoost.ItemHeight = 16;
            this.comboBoxExFuserBoost.Location = new System.Drawing.Point(235, 71);
            this.comboBoxExFuserBoost.Name = "comboBoxExFuserBoost";
            this.comboBoxExFuserBoost.Size = new System.Drawing.Size(132, 22);
            this.comboBoxExFuserBoost.TabIndex = 23;
            this.comboBoxExFuserBoost.SelectedIndexChanged += new System.EventHandler(this.comboBoxExFuserTemp_SelectedIndexChanged);
            // 
            // labelXFuserBoost
            // 
            this.labelXFuserBoost.BackColor = System.Drawing.Color.Transparent;
            this.labelXFuserBoost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXFuserBoost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXFuserBoost.Location = new System.Drawing.Point(61, 73);
            this.labelXFuserBoost.Name = "labelXFuserBoost";
            this.labelXFuserBoost.Size = new System.Drawing.Size(168, 20);
            this.labelXFuserBoost.TabIndex = 22;
            this.labelXFuserBoost.Text = "Fuser Boost";
            this.labelXFuserBoost.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // comboBoxExLanguages
            // 
            this.comboBoxExLanguages.DisplayMember = "Text";
            this.comboBoxExLanguages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExLanguages.FormattingEnabled = true;
            this.comboBoxExLanguages.ItemHeight = 16;
            this.comboBoxExLanguages.Location = new System.Drawing.Point(576, 68);
            this.comboBoxExLanguages.Name = "comboBoxExLanguages";
            this.comboBoxExLanguages.Size = new System.Drawing.Size(132, 22);
            this.comboBoxExLanguages.TabIndex = 21;
            this.comboBoxExLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxExLanguages_SelectedIndexChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(398, 70);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(169, 20);
            this.labelX1.TabIndex = 20;
            this.labelX1.Text = "Language";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // comboBoxExUnits
            // 
            this.comboBoxExUnits.DisplayMember = "Text";
            this.comboBoxExUnits.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExUnits.FormattingEnabled = true;
            this.comboBoxExUnits.ItemHeight = 16;
            this.comboBoxExUnits.Location = new System.Drawing.Point(575, 33);
            this.comboBoxExUnits.Name = "comboBoxExUnits";
            this.comboBoxExUnits.Size = new System.Drawing.Size(132, 22);
            this.comboBoxExUnits.TabIndex = 5;
            this.comboBoxExUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxExUnits_SelectedIndexChanged);
            // 
            // labelXUnits
            // 
            this.labelXUnits.BackColor = System.Drawing.Color.Transparent;
            this.labelXUnits.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXUnits.Location = new System.Drawing.Point(400, 35);
            this.labelXUnits.Name = "labelXUnits";
            this.labelXUnits.Size = new System.Drawing.Size(169, 20);
            this.labelXUnits.TabIndex = 4;
            this.labelXUnits.Text = "Units";
            this.labelXUnits.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXSetManualLength
            // 
            this.buttonXSetManualLength.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetManualLength.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetManualLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetManualLength.Location = new System.Drawing.Point(292, 35);
            this.buttonXSetManualLength.Name = "buttonXSetManualLength";
            this.buttonXSetManualLength.Size = new System.Drawing.Size(75, 23);
            this.buttonXSetManualLength.TabIndex = 3;
            this.buttonXSetManualLength.Text = "Set";
            this.buttonXSetManualLength.Click += new System.EventHandler(this.buttonXSetManualLength_Click);
            // 
            // doubleInputManualPageLength
            // 
            this.doubleInputManualPageLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputManualPageLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputManualPageLength.DisplayFormat = "N2";
            this.doubleInputManualPageLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputManualPageLength.Increment = 1D;
            this.doubleInputManualPageLength.Location = new System.Drawing.Point(235, 36);
            this.doubleInputManualPageLength.MaxValue = 14D;
            this.doubleInputManualPageLength.MinValue = 8.5D;
            this.doubleInputManualPageLength.Name = "doubleInputManualPageLength";
            this.doubleInputManualPageLength.Size = new System.Drawing.Size(51, 22);
            this.doubleInputManualPageLength.TabIndex = 4;
            this.doubleInputManualPageLength.Value = 11D;
            // 
            // labelXManualPageLength
            // 
            this.labelXManualPageLength.BackColor = System.Drawing.Color.Transparent;
            this.labelXManualPageLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXManualPageLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXManualPageLength.Location = new System.Drawing.Point(7, 37);
            this.labelXManualPageLength.Name = "labelXManualPageLength";
            this.labelXManualPageLength.Size = new System.Drawing.Size(222, 33);
            this.labelXManualPageLength.TabIndex = 19;
            this.labelXManualPageLength.Text = "Proof Footer Length";
            this.labelXManualPageLength.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXManualPageLength.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXManualPageLength.WordWrap = true;
            // 
            // CtrlOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelExOptions);
            this.Name = "CtrlOptions";
            this.Size = new System.Drawing.Size(735, 345);
            this.Load += new System.EventHandler(this.CtrlOptions_Load);
            this.panelExOptions.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputProofHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputProofFooter)).EndInit();
            this.expandablePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputHorzOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTargetOffset)).EndInit();
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputManualPageLength)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelExOptions;
        private DevComponents.Editors.IntegerInput integerInputFooter;
        private DevComponents.Editors.IntegerInput integerInputHeader;
        private DevComponents.DotNetBar.LabelX labelXFooterLength;
        private DevComponents.DotNetBar.LabelX labelXHeaderLength;
        private DevComponents.Editors.DoubleInput doubleInputManualPageLength;
        private DevComponents.DotNetBar.ButtonX buttonXSetManualLength;
        private DevComponents.Editors.IntegerInput integerInputProofFooter;
        private DevComponents.Editors.IntegerInput integerInputProofHeader;
        private DevComponents.DotNetBar.LabelX labelXProofFooter;
        private DevComponents.DotNetBar.LabelX labelXProofHeader;
        private DevComponents.DotNetBar.ButtonX buttonXCalibrateStretch;
        private DevComponents.DotNetBar.LabelX labelXStretchCalLabel;
        private DevComponents.DotNetBar.ButtonX buttonXSetStretch;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExCalValues;
        private DevComponents.DotNetBar.LabelX labelXManualPageLength;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExLanguages;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExUnits;
        private DevComponents.DotNetBar.LabelX labelXUnits;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel3;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExFuserBoost;
        private DevComponents.DotNetBar.LabelX labelXFuserBoost;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXNoProof;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel4;
        private DevComponents.Editors.DoubleInput doubleInputTargetOffset;
        private DevComponents.DotNetBar.ButtonX buttonXSetTargetOffset;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXEnableTargetMode;
        private DevComponents.DotNetBar.LabelX labelHorzOffsetUnits;
        private DevComponents.DotNetBar.LabelX labelXVertOffsetUnits;
        private DevComponents.DotNetBar.ButtonX buttonXSetHorzOffset;
        private DevComponents.Editors.DoubleInput doubleInputHorzOffset;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXSetAll;
    }
}
