namespace CX1200Test
{
    partial class FormWarning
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWarning));
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.labelXPageLength = new DevComponents.DotNetBar.LabelX();
            this.panelExGo = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.doubleInputPageLength = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputPageLength)).BeginInit();
            this.SuspendLayout();
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            // 
            // labelXTitle
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.Location = new System.Drawing.Point(16, 16);
            this.labelXTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(582, 28);
            this.labelXTitle.TabIndex = 0;
            this.labelXTitle.Text = "Warning";
            // 
            // labelXMsg
            // 
            this.labelXMsg.BackgroundStyle.Class = "";
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(35, 52);
            this.labelXMsg.Margin = new System.Windows.Forms.Padding(4);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(563, 176);
            this.labelXMsg.TabIndex = 1;
            this.labelXMsg.Text = "labelX2";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // 
            // labelXPageLength
            // 
            this.labelXPageLength.BackgroundStyle.Class = "";
            this.labelXPageLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPageLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXPageLength.Location = new System.Drawing.Point(198, 256);
            this.labelXPageLength.Margin = new System.Windows.Forms.Padding(4);
            this.labelXPageLength.Name = "labelXPageLength";
            this.labelXPageLength.Size = new System.Drawing.Size(100, 25);
            this.labelXPageLength.TabIndex = 3;
            this.labelXPageLength.Text = "Page Length";
            this.labelXPageLength.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // panelExGo
            // 
            this.panelExGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExGo.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExGo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExGo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelExGo.Location = new System.Drawing.Point(332, 298);
            this.panelExGo.Name = "panelExGo";
            this.panelExGo.Size = new System.Drawing.Size(182, 49);
            this.panelExGo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExGo.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExGo.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExGo.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExGo.Style.BackgroundImage")));
            this.panelExGo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExGo.Style.ForeColor.Color = System.Drawing.Color.White;
            this.panelExGo.Style.GradientAngle = 90;
            this.panelExGo.TabIndex = 34;
            this.panelExGo.Text = "Ok";
            this.panelExGo.Click += new System.EventHandler(this.panelExGo_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx1.Location = new System.Drawing.Point(125, 298);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(182, 49);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.Color = System.Drawing.Color.White;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 35;
            this.panelEx1.Text = "Cancel";
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
            // 
            // doubleInputPageLength
            // 
            this.doubleInputPageLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputPageLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputPageLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputPageLength.Increment = 0.001D;
            this.doubleInputPageLength.Location = new System.Drawing.Point(305, 259);
            this.doubleInputPageLength.MaxValue = 36D;
            this.doubleInputPageLength.MinValue = 0D;
            this.doubleInputPageLength.Name = "doubleInputPageLength";
            this.doubleInputPageLength.ShowUpDown = true;
            this.doubleInputPageLength.Size = new System.Drawing.Size(80, 22);
            this.doubleInputPageLength.TabIndex = 36;
            // 
            // FormWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(638, 359);
            this.Controls.Add(this.doubleInputPageLength);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelExGo);
            this.Controls.Add(this.labelXPageLength);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.labelXTitle);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormWarning";
            this.Text = "Warning";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWarning_FormClosing);
            this.Load += new System.EventHandler(this.FormWarning_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputPageLength)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelX labelXTitle;
        private DevComponents.DotNetBar.LabelX labelXMsg;
        private DevComponents.DotNetBar.LabelX labelXPageLength;
        private DevComponents.DotNetBar.PanelEx panelExGo;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.Editors.DoubleInput doubleInputPageLength;
    }
}
