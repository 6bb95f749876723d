namespace CX1200Test
{
    partial class CtrlBatchPrint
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlBatchPrint));
            this.panelExBatch = new DevComponents.DotNetBar.PanelEx();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMoveUp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemMoveDown = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAddCDL = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDeleteCDL = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAssociateCutFile = new DevComponents.DotNetBar.ButtonItem();
            this.panelExBatchRun = new DevComponents.DotNetBar.PanelEx();
            this.dataGridViewX1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.panelExGo = new DevComponents.DotNetBar.PanelEx();
            this.buttonXRemoveFromQueue = new DevComponents.DotNetBar.ButtonX();
            this.buttonXMoveUP = new DevComponents.DotNetBar.ButtonX();
            this.buttonXMoveDown = new DevComponents.DotNetBar.ButtonX();
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.backgroundWorkerPrintQueue = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.panelExBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.panelExBatchRun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelExBatch
            // 
            this.panelExBatch.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExBatch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExBatch.Controls.Add(this.contextMenuBar1);
            this.panelExBatch.Controls.Add(this.panelExBatchRun);
            this.panelExBatch.Controls.Add(this.labelXTitle);
            this.panelExBatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExBatch.Location = new System.Drawing.Point(0, 0);
            this.panelExBatch.Name = "panelExBatch";
            this.panelExBatch.Size = new System.Drawing.Size(735, 345);
            this.panelExBatch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExBatch.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExBatch.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExBatch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExBatch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExBatch.Style.GradientAngle = 90;
            this.panelExBatch.TabIndex = 8;
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.contextMenuBar1.Location = new System.Drawing.Point(635, 3);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(94, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 42;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            this.contextMenuBar1.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.contextMenuBar1_PopupOpen);
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemMoveUp,
            this.buttonItemMoveDown,
            this.buttonItemAddCDL,
            this.buttonItemDeleteCDL,
            this.buttonItemAssociateCutFile});
            this.buttonItem1.Text = "buttonItem1";
            // 
            // buttonItemMoveUp
            // 
            this.buttonItemMoveUp.Name = "buttonItemMoveUp";
            this.buttonItemMoveUp.Text = "Move Up";
            this.buttonItemMoveUp.Click += new System.EventHandler(this.buttonItemMoveUp_Click);
            // 
            // buttonItemMoveDown
            // 
            this.buttonItemMoveDown.Name = "buttonItemMoveDown";
            this.buttonItemMoveDown.Text = "Move Down";
            this.buttonItemMoveDown.Click += new System.EventHandler(this.buttonItemMoveDown_Click);
            // 
            // buttonItemAddCDL
            // 
            this.buttonItemAddCDL.Name = "buttonItemAddCDL";
            this.buttonItemAddCDL.Text = "Add CDL";
            this.buttonItemAddCDL.Click += new System.EventHandler(this.buttonItemAddCDL_Click);
            // 
            // buttonItemDeleteCDL
            // 
            this.buttonItemDeleteCDL.Name = "buttonItemDeleteCDL";
            this.buttonItemDeleteCDL.Text = "Delete CDL";
            this.buttonItemDeleteCDL.Click += new System.EventHandler(this.buttonItemDeleteCDL_Click);
            // 
            // buttonItemAssociateCutFile
            // 
            this.buttonItemAssociateCutFile.Name = "buttonItemAssociateCutFile";
            this.buttonItemAssociateCutFile.Text = "Associate Cut File";
            this.buttonItemAssociateCutFile.Click += new System.EventHandler(this.buttonItemAssociateCutFile_Click);
            // 
            // panelExBatchRun
            // 
            this.panelExBatchRun.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExBatchRun.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExBatchRun.Controls.Add(this.dataGridViewX1);
            this.panelExBatchRun.Controls.Add(this.panelExGo);
            this.panelExBatchRun.Controls.Add(this.buttonXRemoveFromQueue);
            this.panelExBatchRun.Controls.Add(this.buttonXMoveUP);
            this.panelExBatchRun.Controls.Add(this.buttonXMoveDown);
            this.panelExBatchRun.Location = new System.Drawing.Point(3, 47);
            this.panelExBatchRun.Name = "panelExBatchRun";
            this.panelExBatchRun.Size = new System.Drawing.Size(729, 295);
            this.panelExBatchRun.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExBatchRun.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExBatchRun.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExBatchRun.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExBatchRun.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExBatchRun.Style.GradientAngle = 90;
            this.panelExBatchRun.TabIndex = 41;
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowDrop = true;
            this.dataGridViewX1.AllowUserToAddRows = false;
            this.dataGridViewX1.AllowUserToOrderColumns = true;
            this.dataGridViewX1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewX1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewX1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dataGridViewX1.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.SelectAllSignVisible = false;
            this.dataGridViewX1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.Size = new System.Drawing.Size(723, 234);
            this.dataGridViewX1.TabIndex = 39;
            this.dataGridViewX1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewX1_ColumnHeaderMouseClick);
            this.dataGridViewX1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewX1_DragDrop);
            this.dataGridViewX1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewX1_DragOver);
            // 
            // panelExGo
            // 
            this.panelExGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExGo.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExGo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExGo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelExGo.Location = new System.Drawing.Point(544, 243);
            this.panelExGo.Name = "panelExGo";
            this.panelExGo.Size = new System.Drawing.Size(182, 49);
            this.panelExGo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExGo.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExGo.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExGo.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExGo.Style.BackgroundImage")));
            this.panelExGo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExGo.Style.ForeColor.Color = System.Drawing.Color.White;
            this.panelExGo.Style.GradientAngle = 90;
            this.panelExGo.TabIndex = 40;
            this.panelExGo.Text = "Go";
            this.panelExGo.Click += new System.EventHandler(this.panelExGo_Click);
            // 
            // buttonXRemoveFromQueue
            // 
            this.buttonXRemoveFromQueue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRemoveFromQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonXRemoveFromQueue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRemoveFromQueue.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRemoveFromQueue.Image")));
            this.buttonXRemoveFromQueue.Location = new System.Drawing.Point(5, 248);
            this.buttonXRemoveFromQueue.Name = "buttonXRemoveFromQueue";
            this.buttonXRemoveFromQueue.Size = new System.Drawing.Size(46, 37);
            this.buttonXRemoveFromQueue.TabIndex = 34;
            this.buttonXRemoveFromQueue.Click += new System.EventHandler(this.buttonXRemoveFromQueue_Click);
            // 
            // buttonXMoveUP
            // 
            this.buttonXMoveUP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMoveUP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonXMoveUP.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXMoveUP.Image = ((System.Drawing.Image)(resources.GetObject("buttonXMoveUP.Image")));
            this.buttonXMoveUP.Location = new System.Drawing.Point(57, 248);
            this.buttonXMoveUP.Name = "buttonXMoveUP";
            this.buttonXMoveUP.Size = new System.Drawing.Size(47, 37);
            this.buttonXMoveUP.TabIndex = 35;
            this.buttonXMoveUP.Click += new System.EventHandler(this.buttonXMoveUP_Click);
            // 
            // buttonXMoveDown
            // 
            this.buttonXMoveDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonXMoveDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonXMoveDown.Image")));
            this.buttonXMoveDown.Location = new System.Drawing.Point(110, 248);
            this.buttonXMoveDown.Name = "buttonXMoveDown";
            this.buttonXMoveDown.Size = new System.Drawing.Size(47, 37);
            this.buttonXMoveDown.TabIndex = 36;
            this.buttonXMoveDown.Click += new System.EventHandler(this.buttonXMoveDown_Click);
            // 
            // labelXTitle
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.Location = new System.Drawing.Point(8, 6);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(708, 135);
            this.labelXTitle.TabIndex = 38;
            this.labelXTitle.Text = "Drag CDL files for batch run";
            this.labelXTitle.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXTitle.WordWrap = true;
            // 
            // backgroundWorkerPrintQueue
            // 
            this.backgroundWorkerPrintQueue.WorkerReportsProgress = true;
            this.backgroundWorkerPrintQueue.WorkerSupportsCancellation = true;
            this.backgroundWorkerPrintQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPrintQueue_DoWork);
            this.backgroundWorkerPrintQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerPrintQueue_ProgressChanged);
            this.backgroundWorkerPrintQueue.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPrintQueue_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Black;
            // 
            // CtrlBatchPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExBatch);
            this.Name = "CtrlBatchPrint";
            this.Size = new System.Drawing.Size(735, 345);
            this.Load += new System.EventHandler(this.CtrlBatchPrint_Load);
            this.panelExBatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.panelExBatchRun.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelExBatch;
        private DevComponents.DotNetBar.PanelEx panelExGo;
        private DevComponents.DotNetBar.ButtonX buttonXMoveDown;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewX1;
        private DevComponents.DotNetBar.LabelX labelXTitle;
        private DevComponents.DotNetBar.ButtonX buttonXMoveUP;
        private DevComponents.DotNetBar.ButtonX buttonXRemoveFromQueue;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPrintQueue;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.PanelEx panelExBatchRun;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItemMoveUp;
        private DevComponents.DotNetBar.ButtonItem buttonItemMoveDown;
        private DevComponents.DotNetBar.ButtonItem buttonItemAddCDL;
        private DevComponents.DotNetBar.ButtonItem buttonItemDeleteCDL;
        private DevComponents.DotNetBar.ButtonItem buttonItemAssociateCutFile;
        private DevComponents.DotNetBar.StyleManager styleManager1;
    }
}
