namespace CX1200Test {
    partial class CtrlContact {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panelExOrderSupplies = new DevComponents.DotNetBar.PanelEx();
            this.groupPanelTechSupport = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelXAppVersion = new DevComponents.DotNetBar.LabelX();
            this.buttonXSupportReport = new DevComponents.DotNetBar.ButtonX();
            this.buttonXContactTS = new DevComponents.DotNetBar.ButtonX();
            this.groupPanelOrderSupplies = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.expandablePanelUS = new DevComponents.DotNetBar.ExpandablePanel();
            this.buttonXCalibrateStretch = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOrderToner = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOrderStock = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanelEU = new DevComponents.DotNetBar.ExpandablePanel();
            this.buttonXWebEU = new DevComponents.DotNetBar.ButtonX();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.labelXEuropeContact = new DevComponents.DotNetBar.LabelX();
            this.expandablePanelAP = new DevComponents.DotNetBar.ExpandablePanel();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonXWebAP = new DevComponents.DotNetBar.ButtonX();
            this.labelXAPContact = new DevComponents.DotNetBar.LabelX();
            this.panelExOrderSupplies.SuspendLayout();
            this.groupPanelTechSupport.SuspendLayout();
            this.groupPanelOrderSupplies.SuspendLayout();
            this.expandablePanelUS.SuspendLayout();
            this.expandablePanelEU.SuspendLayout();
            this.expandablePanelAP.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExOrderSupplies
            // 
            this.panelExOrderSupplies.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExOrderSupplies.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExOrderSupplies.Controls.Add(this.groupPanelTechSupport);
            this.panelExOrderSupplies.Controls.Add(this.groupPanelOrderSupplies);
            this.panelExOrderSupplies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExOrderSupplies.Location = new System.Drawing.Point(0, 0);
            this.panelExOrderSupplies.Name = "panelExOrderSupplies";
            this.panelExOrderSupplies.Size = new System.Drawing.Size(735, 345);
            this.panelExOrderSupplies.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExOrderSupplies.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExOrderSupplies.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExOrderSupplies.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExOrderSupplies.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExOrderSupplies.Style.GradientAngle = 90;
            this.panelExOrderSupplies.TabIndex = 8;
            // 
            // groupPanelTechSupport
            // 
            this.groupPanelTechSupport.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelTechSupport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelTechSupport.Controls.Add(this.labelXAppVersion);
            this.groupPanelTechSupport.Controls.Add(this.buttonXSupportReport);
            this.groupPanelTechSupport.Controls.Add(this.buttonXContactTS);
            this.groupPanelTechSupport.DrawTitleBox = false;
            this.groupPanelTechSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelTechSupport.Location = new System.Drawing.Point(3, 259);
            this.groupPanelTechSupport.Name = "groupPanelTechSupport";
            this.groupPanelTechSupport.Size = new System.Drawing.Size(729, 84);
            this.groupPanelTechSupport.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelTechSupport.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelTechSupport.Style.BackColorGradientAngle = 90;
            this.groupPanelTechSupport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTechSupport.Style.BorderBottomWidth = 1;
            this.groupPanelTechSupport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelTechSupport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTechSupport.Style.BorderLeftWidth = 1;
            this.groupPanelTechSupport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTechSupport.Style.BorderRightWidth = 1;
            this.groupPanelTechSupport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTechSupport.Style.BorderTopWidth = 1;
            this.groupPanelTechSupport.Style.CornerDiameter = 4;
            this.groupPanelTechSupport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelTechSupport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelTechSupport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelTechSupport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTechSupport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTechSupport.TabIndex = 1;
            this.groupPanelTechSupport.Text = "Tech Support";
            // 
            // labelXAppVersion
            // 
            this.labelXAppVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXAppVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXAppVersion.Location = new System.Drawing.Point(469, 3);
            this.labelXAppVersion.Name = "labelXAppVersion";
            this.labelXAppVersion.Size = new System.Drawing.Size(250, 23);
            this.labelXAppVersion.TabIndex = 2;
            this.labelXAppVersion.Text = "Application Version:";
            // 
            // buttonXSupportReport
            // 
            this.buttonXSupportReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSupportReport.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXSupportReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSupportReport.Location = new System.Drawing.Point(18, 29);
            this.buttonXSupportReport.Name = "buttonXSupportReport";
            this.buttonXSupportReport.Size = new System.Drawing.Size(445, 23);
            this.buttonXSupportReport.TabIndex = 1;
            this.buttonXSupportReport.Text = "Generate Support Report";
            this.buttonXSupportReport.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXSupportReport.Click += new System.EventHandler(this.buttonXSupportReport_Click);
            // 
            // buttonXContactTS
            // 
            this.buttonXContactTS.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXContactTS.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXContactTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXContactTS.Location = new System.Drawing.Point(18, 3);
            this.buttonXContactTS.Name = "buttonXContactTS";
            this.buttonXContactTS.Size = new System.Drawing.Size(445, 23);
            this.buttonXContactTS.TabIndex = 0;
            this.buttonXContactTS.Text = "Contact Torlafen's Tech Support";
            this.buttonXContactTS.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXContactTS.Click += new System.EventHandler(this.buttonXContactTS_Click);
            // 
            // groupPanelOrderSupplies
            // 
            this.groupPanelOrderSupplies.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelOrderSupplies.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelOrderSupplies.Controls.Add(this.expandablePanelUS);
            this.groupPanelOrderSupplies.Controls.Add(this.expandablePanelEU);
            this.groupPanelOrderSupplies.Controls.Add(this.expandablePanelAP);
            this.groupPanelOrderSupplies.DrawTitleBox = false;
            this.groupPanelOrderSupplies.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanelOrderSupplies.Location = new System.Drawing.Point(3, 3);
            this.groupPanelOrderSupplies.Name = "groupPanelOrderSupplies";
            this.groupPanelOrderSupplies.Size = new System.Drawing.Size(729, 250);
            this.groupPanelOrderSupplies.Style.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelOrderSupplies.Style.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupPanelOrderSupplies.Style.BackColorGradientAngle = 90;
            this.groupPanelOrderSupplies.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelOrderSupplies.Style.BorderBottomWidth = 1;
            this.groupPanelOrderSupplies.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelOrderSupplies.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelOrderSupplies.Style.BorderLeftWidth = 1;
            this.groupPanelOrderSupplies.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelOrderSupplies.Style.BorderRightWidth = 1;
            this.groupPanelOrderSupplies.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelOrderSupplies.Style.BorderTopWidth = 1;
            this.groupPanelOrderSupplies.Style.CornerDiameter = 4;
            this.groupPanelOrderSupplies.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelOrderSupplies.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelOrderSupplies.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelOrderSupplies.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelOrderSupplies.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelOrderSupplies.TabIndex = 0;
            this.groupPanelOrderSupplies.Text = "Order Supplies";
            // 
            // expandablePanelUS
            // 
            this.expandablePanelUS.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelUS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelUS.Controls.Add(this.buttonXCalibrateStretch);
            this.expandablePanelUS.Controls.Add(this.buttonXOrderToner);
            this.expandablePanelUS.Controls.Add(this.buttonXOrderStock);
            this.expandablePanelUS.ExpandOnTitleClick = true;
            this.expandablePanelUS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanelUS.Location = new System.Drawing.Point(3, 3);
            this.expandablePanelUS.Name = "expandablePanelUS";
            this.expandablePanelUS.Size = new System.Drawing.Size(717, 93);
            this.expandablePanelUS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelUS.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelUS.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelUS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelUS.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanelUS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelUS.Style.GradientAngle = 90;
            this.expandablePanelUS.TabIndex = 19;
            this.expandablePanelUS.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelUS.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelUS.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelUS.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelUS.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelUS.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelUS.TitleStyle.GradientAngle = 90;
            this.expandablePanelUS.TitleText = "In the US";
            this.expandablePanelUS.ExpandedChanging += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanelUS_ExpandedChanging);
            // 
            // buttonXCalibrateStretch
            // 
            this.buttonXCalibrateStretch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCalibrateStretch.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXCalibrateStretch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXCalibrateStretch.Location = new System.Drawing.Point(-223, 48);
            this.buttonXCalibrateStretch.Name = "buttonXCalibrateStretch";
            this.buttonXCalibrateStretch.Size = new System.Drawing.Size(189, 24);
            this.buttonXCalibrateStretch.TabIndex = 9;
            this.buttonXCalibrateStretch.Text = "Print Calibration";
            // 
            // buttonXOrderToner
            // 
            this.buttonXOrderToner.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOrderToner.BackColor = System.Drawing.Color.Transparent;
            this.buttonXOrderToner.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOrderToner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOrderToner.Location = new System.Drawing.Point(3, 31);
            this.buttonXOrderToner.Name = "buttonXOrderToner";
            this.buttonXOrderToner.Size = new System.Drawing.Size(490, 23);
            this.buttonXOrderToner.TabIndex = 2;
            this.buttonXOrderToner.Text = "Order Toner from Torlafen's Store";
            this.buttonXOrderToner.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderToner.Click += new System.EventHandler(this.buttonXOrderToner_Click);
            // 
            // buttonXOrderStock
            // 
            this.buttonXOrderStock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOrderStock.BackColor = System.Drawing.Color.Transparent;
            this.buttonXOrderStock.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXOrderStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOrderStock.Location = new System.Drawing.Point(3, 67);
            this.buttonXOrderStock.Name = "buttonXOrderStock";
            this.buttonXOrderStock.Size = new System.Drawing.Size(490, 23);
            this.buttonXOrderStock.TabIndex = 3;
            this.buttonXOrderStock.Text = "Order Label stock from Torlafen's Store";
            this.buttonXOrderStock.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderStock.Click += new System.EventHandler(this.buttonXOrderStock_Click);
            // 
            // expandablePanelEU
            // 
            this.expandablePanelEU.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelEU.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelEU.Controls.Add(this.buttonXWebEU);
            this.expandablePanelEU.Controls.Add(this.buttonX5);
            this.expandablePanelEU.Controls.Add(this.labelXEuropeContact);
            this.expandablePanelEU.Expanded = false;
            this.expandablePanelEU.ExpandedBounds = new System.Drawing.Rectangle(3, 102, 717, 104);
            this.expandablePanelEU.ExpandOnTitleClick = true;
            this.expandablePanelEU.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanelEU.Location = new System.Drawing.Point(3, 102);
            this.expandablePanelEU.Name = "expandablePanelEU";
            this.expandablePanelEU.Size = new System.Drawing.Size(717, 26);
            this.expandablePanelEU.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelEU.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelEU.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelEU.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelEU.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanelEU.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelEU.Style.GradientAngle = 90;
            this.expandablePanelEU.TabIndex = 20;
            this.expandablePanelEU.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelEU.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelEU.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelEU.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelEU.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelEU.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelEU.TitleStyle.GradientAngle = 90;
            this.expandablePanelEU.TitleText = "In Europe";
            this.expandablePanelEU.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanelEU_ExpandedChanged);
            // 
            // buttonXWebEU
            // 
            this.buttonXWebEU.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXWebEU.BackColor = System.Drawing.Color.Transparent;
            this.buttonXWebEU.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXWebEU.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXWebEU.Location = new System.Drawing.Point(11, 58);
            this.buttonXWebEU.Name = "buttonXWebEU";
            this.buttonXWebEU.Size = new System.Drawing.Size(490, 23);
            this.buttonXWebEU.TabIndex = 10;
            this.buttonXWebEU.Text = "www.torlafen-europe.example";
            this.buttonXWebEU.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXWebEU.Click += new System.EventHandler(this.buttonXWebEU_Click);
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX5.Location = new System.Drawing.Point(-223, 48);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(189, 24);
            this.buttonX5.TabIndex = 9;
            this.buttonX5.Text = "Print Calibration";
            // 
            // labelXEuropeContact
            // 
            this.labelXEuropeContact.BackColor = System.Drawing.Color.Transparent;
            this.labelXEuropeContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXEuropeContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXEuropeContact.Location = new System.Drawing.Point(11, 31);
            this.labelXEuropeContact.Name = "labelXEuropeContact";
            this.labelXEuropeContact.Size = new System.Drawing.Size(513, 23);
            this.labelXEuropeContact.TabIndex = 7;
            // 
            // expandablePanelAP
            // 
            this.expandablePanelAP.CanvasColor = System.Drawing.SystemColors.Control;
            this.expandablePanelAP.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expandablePanelAP.Controls.Add(this.buttonX2);
            this.expandablePanelAP.Controls.Add(this.buttonXWebAP);
            this.expandablePanelAP.Controls.Add(this.labelXAPContact);
            this.expandablePanelAP.Expanded = false;
            this.expandablePanelAP.ExpandedBounds = new System.Drawing.Rectangle(3, 134, 717, 86);
            this.expandablePanelAP.ExpandOnTitleClick = true;
            this.expandablePanelAP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expandablePanelAP.Location = new System.Drawing.Point(3, 134);
            this.expandablePanelAP.Name = "expandablePanelAP";
            this.expandablePanelAP.Size = new System.Drawing.Size(717, 26);
            this.expandablePanelAP.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelAP.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelAP.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelAP.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanelAP.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.expandablePanelAP.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanelAP.Style.GradientAngle = 90;
            this.expandablePanelAP.TabIndex = 21;
            this.expandablePanelAP.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanelAP.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandablePanelAP.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expandablePanelAP.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanelAP.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandablePanelAP.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandablePanelAP.TitleStyle.GradientAngle = 90;
            this.expandablePanelAP.TitleText = "In Asia Pacific";
            this.expandablePanelAP.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandablePanelAP_ExpandedChanged);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX2.Location = new System.Drawing.Point(-223, 48);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(189, 24);
            this.buttonX2.TabIndex = 9;
            this.buttonX2.Text = "Print Calibration";
            // 
            // buttonXWebAP
            // 
            this.buttonXWebAP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXWebAP.BackColor = System.Drawing.Color.Transparent;
            this.buttonXWebAP.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonXWebAP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXWebAP.Location = new System.Drawing.Point(16, 57);
            this.buttonXWebAP.Name = "buttonXWebAP";
            this.buttonXWebAP.Size = new System.Drawing.Size(490, 23);
            this.buttonXWebAP.TabIndex = 9;
            this.buttonXWebAP.Text = "http://www.torlafen-ap.example/";
            this.buttonXWebAP.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXWebAP.Click += new System.EventHandler(this.buttonXWebAP_Click);
            // 
            // labelXAPContact
            // 
            this.labelXAPContact.BackColor = System.Drawing.Color.Transparent;
            this.labelXAPContact.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXAPContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXAPContact.Location = new System.Drawing.Point(16, 32);
            this.labelXAPContact.Name = "labelXAPContact";
            this.labelXAPContact.Size = new System.Drawing.Size(513, 23);
            this.labelXAPContact.TabIndex = 8;
            // 
            // CtrlContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelExOrderSupplies);
            this.Name = "CtrlContact";
            this.Size = new System.Drawing.Size(735, 345);
            this.Load += new System.EventHandler(this.CtrlContact_Load);
            this.panelExOrderSupplies.ResumeLayout(false);
            this.groupPanelTechSupport.ResumeLayout(false);
            this.groupPanelOrderSupplies.ResumeLayout(false);
            this.expandablePanelUS.ResumeLayout(false);
            this.expandablePanelEU.ResumeLayout(false);
            this.expandablePanelAP.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelExOrderSupplies;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelTechSupport;
        private DevComponents.DotNetBar.LabelX labelXAppVersion;
        private DevComponents.DotNetBar.ButtonX buttonXSupportReport;
        private DevComponents.DotNetBar.ButtonX buttonXContactTS;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelOrderSupplies;
        private DevComponents.DotNetBar.ButtonX buttonXWebEU;
        private DevComponents.DotNetBar.ButtonX buttonXWebAP;
        private DevComponents.DotNetBar.LabelX labelXAPContact;
        private DevComponents.DotNetBar.LabelX labelXEuropeContact;
        private DevComponents.DotNetBar.ButtonX buttonXOrderStock;
        private DevComponents.DotNetBar.ButtonX buttonXOrderToner;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanelEU;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanelUS;
        private DevComponents.DotNetBar.ButtonX buttonXCalibrateStretch;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanelAP;
        private DevComponents.DotNetBar.ButtonX buttonX2;
    }
}
