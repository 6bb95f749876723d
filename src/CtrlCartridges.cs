/*
 * Shows the installed and old print cartridges in two tabbed list views and prints a stock sticker
 * from a label template. The constructor takes the string, trace and printer-status singletons.
 * Load then takes the two cartridge-store singletons, localizes the texts and fills both lists.
 * While the control is visible, a 2-second timer rebuilds both lists from freshly refreshed data.
 * The delete button hides the selected old cartridges by serial. The print button asks for
 * confirmation, then fills a PostScript template with cartridge values and sends it raw to the
 * printer. On success it saves a copies setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CX1200Test
{
    public class CtrlCartridges : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelExCarts;
        private DevComponents.DotNetBar.ButtonX buttonXDeleteOldCartridge;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewExOld;
        private System.Windows.Forms.ColumnHeader columnHeaderOldType;
        private System.Windows.Forms.ColumnHeader columnHeaderOldSerial;
        private System.Windows.Forms.ColumnHeader columnHeaderOldPrints;
        private System.Windows.Forms.ColumnHeader columnHeaderOldFill;
        private System.Windows.Forms.ColumnHeader columnHeaderOldRemoveDate;
        private System.Windows.Forms.ColumnHeader columnHeaderOldInstallDate;
        private DevComponents.DotNetBar.ButtonX buttonXPrintStockSticker;
        private DevComponents.DotNetBar.Controls.ListViewEx listViewExInstalled;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderSerial;
        private System.Windows.Forms.ColumnHeader columnHeaderPrints;
        private System.Windows.Forms.ColumnHeader columnHeaderFill;
        private System.Windows.Forms.ColumnHeader columnHeaderInstallDate;
        private System.Windows.Forms.Timer timerUpdateCarts;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemInstalledCarts;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItemOldCartridges;

        private StringHandlerST myStringHandler;
        private TracerST trace;
        /// <summary>
        /// Assigned only in CtrlCartridges_Load, so it is null until then; UpdateInstalledCarts,
        /// GetCartridge and PrintAllStickers all dereference it.
        /// </summary>
        private XMLCartridges carts;
        /// <summary>
        /// Like carts, assigned only in Load; UpdateOldCarts and the delete handler need it set.
        /// </summary>
        private XMLCartridgesOld oldCarts;
        private CX1200StatusReader cx1200Status;

        /// <summary>
        /// components holds the timer and both tab items, because they were constructed with it in
        /// InitializeComponent, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order added to listViewExOld fixes the subitem indexes: Serial is index 1,
        /// which the delete handler reads. The header texts set here are replaced by UpdateStrings
        /// when the control loads. The timer interval is 2000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelExCarts = new DevComponents.DotNetBar.PanelEx();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.buttonXDeleteOldCartridge = new DevComponents.DotNetBar.ButtonX();
            this.listViewExOld = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeaderOldType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOldSerial = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOldPrints = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOldFill = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOldRemoveDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderOldInstallDate = new System.Windows.Forms.ColumnHeader();
            this.tabItemOldCartridges = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.buttonXPrintStockSticker = new DevComponents.DotNetBar.ButtonX();
            this.listViewExInstalled = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSerial = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrints = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFill = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderInstallDate = new System.Windows.Forms.ColumnHeader();
            this.tabItemInstalledCarts = new DevComponents.DotNetBar.TabItem(this.components);
            this.timerUpdateCarts = new System.Windows.Forms.Timer(this.components);
            this.panelExCarts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExCarts
            // 
            this.panelExCarts.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExCarts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExCarts.Controls.Add(this.tabControl1);
            this.panelExCarts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExCarts.Location = new System.Drawing.Point(0, 0);
            this.panelExCarts.Name = "panelExCarts";
            this.panelExCarts.Size = new System.Drawing.Size(735, 345);
            this.panelExCarts.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExCarts.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExCarts.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExCarts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExCarts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExCarts.Style.GradientAngle = 90;
            this.panelExCarts.TabIndex = 8;
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.Transparent;
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(735, 345);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabIndex = 3;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItemInstalledCarts);
            this.tabControl1.Tabs.Add(this.tabItemOldCartridges);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.buttonXDeleteOldCartridge);
            this.tabControlPanel2.Controls.Add(this.listViewExOld);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 28);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(735, 317);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItemOldCartridges;
            // 
            // buttonXDeleteOldCartridge
            // 
            this.buttonXDeleteOldCartridge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXDeleteOldCartridge.BackColor = System.Drawing.Color.Transparent;
            this.buttonXDeleteOldCartridge.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXDeleteOldCartridge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXDeleteOldCartridge.Image = global::CX1200Test.Properties.Resources.Symbol_Delete;
            this.buttonXDeleteOldCartridge.Location = new System.Drawing.Point(700, 267);
            this.buttonXDeleteOldCartridge.Name = "buttonXDeleteOldCartridge";
            this.buttonXDeleteOldCartridge.Size = new System.Drawing.Size(28, 30);
            this.buttonXDeleteOldCartridge.TabIndex = 4;
            this.buttonXDeleteOldCartridge.Click += new System.EventHandler(this.buttonXDeleteOldCartridge_Click);
            // 
            // listViewExOld
            // 
            this.listViewExOld.Border.Class = "ListViewBorder";
            this.listViewExOld.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewExOld.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderOldType,
            this.columnHeaderOldSerial,
            this.columnHeaderOldPrints,
            this.columnHeaderOldFill,
            this.columnHeaderOldRemoveDate,
            this.columnHeaderOldInstallDate});
            this.listViewExOld.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewExOld.FullRowSelect = true;
            this.listViewExOld.Location = new System.Drawing.Point(4, 9);
            this.listViewExOld.Name = "listViewExOld";
            this.listViewExOld.Size = new System.Drawing.Size(690, 288);
            this.listViewExOld.TabIndex = 0;
            this.listViewExOld.UseCompatibleStateImageBehavior = false;
            this.listViewExOld.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderOldType
            // 
            this.columnHeaderOldType.Text = "Type";
            this.columnHeaderOldType.Width = 65;
            // 
            // columnHeaderOldSerial
            // 
            this.columnHeaderOldSerial.Text = "Serial";
            this.columnHeaderOldSerial.Width = 89;
            // 
            // columnHeaderOldPrints
            // 
            this.columnHeaderOldPrints.Text = "Prints";
            this.columnHeaderOldPrints.Width = 51;
            // 
            // columnHeaderOldFill
            // 
            this.columnHeaderOldFill.Text = "Fill";
            // 
            // columnHeaderOldRemoveDate
            // 
            this.columnHeaderOldRemoveDate.Text = "Remove Date";
            this.columnHeaderOldRemoveDate.Width = 114;
            // 
            // columnHeaderOldInstallDate
            // 
            this.columnHeaderOldInstallDate.Text = "Install Date";
            this.columnHeaderOldInstallDate.Width = 118;
            // 
            // tabItemOldCartridges
            // 
            this.tabItemOldCartridges.AttachedControl = this.tabControlPanel2;
            this.tabItemOldCartridges.Name = "tabItemOldCartridges";
            this.tabItemOldCartridges.Text = "Old Cartridges";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.buttonXPrintStockSticker);
            this.tabControlPanel1.Controls.Add(this.listViewExInstalled);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 28);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(735, 317);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItemInstalledCarts;
            // 
            // buttonXPrintStockSticker
            // 
            this.buttonXPrintStockSticker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrintStockSticker.BackColor = System.Drawing.Color.Transparent;
            this.buttonXPrintStockSticker.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXPrintStockSticker.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPrintStockSticker.Image = global::CX1200Test.Properties.Resources.PrinterLaser;
            this.buttonXPrintStockSticker.Location = new System.Drawing.Point(495, 290);
            this.buttonXPrintStockSticker.Name = "buttonXPrintStockSticker";
            this.buttonXPrintStockSticker.Size = new System.Drawing.Size(233, 23);
            this.buttonXPrintStockSticker.TabIndex = 3;
            this.buttonXPrintStockSticker.Text = "Print Stock Sticker";
            this.buttonXPrintStockSticker.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Right;
            this.buttonXPrintStockSticker.Click += new System.EventHandler(this.buttonXPrintStockSticker_Click);
            // 
            // listViewExInstalled
            // 
            this.listViewExInstalled.Border.Class = "ListViewBorder";
            this.listViewExInstalled.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewExInstalled.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderType,
            this.columnHeaderSerial,
            this.columnHeaderPrints,
            this.columnHeaderFill,
            this.columnHeaderInstallDate});
            this.listViewExInstalled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewExInstalled.FullRowSelect = true;
            this.listViewExInstalled.Location = new System.Drawing.Point(4, 4);
            this.listViewExInstalled.Name = "listViewExInstalled";
            this.listViewExInstalled.Size = new System.Drawing.Size(724, 261);
            this.listViewExInstalled.TabIndex = 1;
            this.listViewExInstalled.UseCompatibleStateImageBehavior = false;
            this.listViewExInstalled.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 96;
            // 
            // columnHeaderSerial
            // 
            this.columnHeaderSerial.Text = "Serial";
            this.columnHeaderSerial.Width = 118;
            // 
            // columnHeaderPrints
            // 
            this.columnHeaderPrints.Text = "Prints";
            this.columnHeaderPrints.Width = 71;
            // 
            // columnHeaderFill
            // 
            this.columnHeaderFill.Text = "Fill";
            this.columnHeaderFill.Width = 74;
            // 
            // columnHeaderInstallDate
            // 
            this.columnHeaderInstallDate.Text = "Install Date";
            this.columnHeaderInstallDate.Width = 130;
            // 
            // tabItemInstalledCarts
            // 
            this.tabItemInstalledCarts.AttachedControl = this.tabControlPanel1;
            this.tabItemInstalledCarts.Name = "tabItemInstalledCarts";
            this.tabItemInstalledCarts.Text = "Installed Cartridges";
            // 
            // timerUpdateCarts
            // 
            this.timerUpdateCarts.Interval = 2000;
            this.timerUpdateCarts.Tick += new System.EventHandler(this.timerUpdateCarts_Tick);
            // 
            // CtrlCartridges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExCarts);
            this.Name = "CtrlCartridges";
            this.Size = new System.Drawing.Size(735, 345);
            this.Load += new System.EventHandler(this.CtrlCartridges_Load);
            this.VisibleChanged += new System.EventHandler(this.CtrlCartridges_VisibleChanged);
            this.panelExCarts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public string Title
        {
            get;
            set;
        }
        public delegate void TitleChangedEventHandler(object sender, StringEventArgs e);
        public event TitleChangedEventHandler TitleChanged;
        /// <summary>
        /// Only singletons are fetched here; the cartridge data is not touched until Load, after
        /// the designer controls exist.
        /// </summary>
        public CtrlCartridges()
        {
            myStringHandler = StringHandlerST.Instance;
            this.Title = "";
            trace = TracerST.Instance;
            cx1200Status = CX1200StatusReader.Instance;

            InitializeComponent();
        }
        /// <summary>
        /// Columns that appear in both lists use the same key, so the installed and old headers
        /// always read alike, e.g. "Fill" for both fill columns.
        /// </summary>
        public void UpdateStrings()
        {
            
            this.columnHeaderFill.Text = myStringHandler.GetString("Fill");
            this.columnHeaderInstallDate.Text = myStringHandler.GetString("InstallDate");
            this.columnHeaderOldFill.Text = myStringHandler.GetString("Fill");
            this.columnHeaderOldInstallDate.Text = myStringHandler.GetString("InstallDate");
            this.columnHeaderOldPrints.Text = myStringHandler.GetString("Prints");
            this.columnHeaderOldRemoveDate.Text = myStringHandler.GetString("RemovalDate");
            this.columnHeaderOldSerial.Text = myStringHandler.GetString("Serial");
            this.columnHeaderOldType.Text = myStringHandler.GetString("Type");
            this.columnHeaderPrints.Text = myStringHandler.GetString("Prints");
            this.columnHeaderSerial.Text = myStringHandler.GetString("Serial");
            this.columnHeaderType.Text = myStringHandler.GetString("Type");
            this.tabItemInstalledCarts.Text = myStringHandler.GetString("InstalledCarts");
            this.tabItemOldCartridges.Text = myStringHandler.GetString("OldCarts");
            this.buttonXPrintStockSticker.Text = myStringHandler.GetString("PrintStockSticker");
        }
        /// <summary>
        /// The null check lets the event be raised when no handler is attached, instead of throwing
        /// NullReferenceException.
        /// </summary>
        protected virtual void OnTitleChanged(StringEventArgs e)
        {
            if (TitleChanged != null)
                TitleChanged(this, e);
        }

        /// <summary>
        /// Clears and rebuilds the installed list from scratch after refreshing the store. Each row
        /// is built in the column order type, serial, prints, fill, install date. Fill uses "N3",
        /// so 42.5 shows as "42.500" in a culture with a dot separator.
        /// </summary>
        private void UpdateInstalledCarts()
        {
            // Refresh runs outside the lock; only the enumeration below holds the carts object.
            carts.Refresh();
            this.listViewExInstalled.Items.Clear();
            lock (carts)
            {
                foreach (XMLCartridge xmlCart in carts.installedCartridges)
                {
                    string[] rows = {xmlCart.type.ToString(), 
                                    xmlCart.serial, 
                                    xmlCart.prints.ToString(), 
                                    xmlCart.currentFill.ToString("N3"), 
                                    xmlCart.installDate 
                                };

                    ListViewItem newItem = new ListViewItem(rows);

                    this.listViewExInstalled.Items.Add(newItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds the old list, showing only entries flagged showInOldCarts, and restores the
        /// selection by position rather than by serial. Example: row 3 selected, then two rows
        /// hidden, leaving three rows (0 to 2). The count 3 is not greater than 3, so nothing is
        /// selected. With no prior selection, lastSelected stays 0 and the first row, if any, is
        /// selected.
        /// </summary>
        private void UpdateOldCarts()
        {
            oldCarts.RefreshOldCarts();

            int lastSelected = 0;
            if (this.listViewExOld.SelectedItems.Count > 0)
            {
                lastSelected = this.listViewExOld.SelectedIndices[0];
            }
            // BeginUpdate/EndUpdate bracket the clear and refill so the list redraws once instead
            // of once per added row.
            this.listViewExOld.BeginUpdate();
            listViewExOld.Items.Clear();
            foreach (XMLCartridge oldCart in oldCarts.oldCartridges)
            {
                if (oldCart.showInOldCarts)
                {

                    // Removal date comes before install date here to match the column order set in
                    // InitializeComponent.
                    string[] rows = {oldCart.type.ToString(), 
                                    oldCart.serial, 
                                    oldCart.prints.ToString(), 
                                    oldCart.currentFill.ToString("N3"), 
                                    oldCart.removalDate,
                                    oldCart.installDate 
                                };

                    ListViewItem newItem = new ListViewItem(rows);

                    this.listViewExOld.Items.Add(newItem);
                }
            }
            if (this.listViewExOld.Items.Count > lastSelected)
            {
                this.listViewExOld.Items[lastSelected].Selected = true;
            }
            this.listViewExOld.EndUpdate();
        }

        /// <summary>
        /// Entries are only flagged hidden, keyed by the serial text in subitem 1, then the list is
        /// rebuilt. All selected rows are processed first, because SelectedItems is read before
        /// UpdateOldCarts clears the list.
        /// </summary>
        private void buttonXDeleteOldCartridge_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewExOld.SelectedItems.Count; i++)
            {
                oldCarts.SetHideOldCart(listViewExOld.SelectedItems[i].SubItems[1].Text);
            }
            UpdateOldCarts();
        }

        /// <summary>
        /// Returns the first installed cartridge of the given type, or null when none is installed;
        /// it enumerates without taking the carts lock.
        /// </summary>
        private XMLCartridge GetCartridge(CartridgeType myType)
        {
            foreach (XMLCartridge cart in carts.installedCartridges)
            {
                if (cart.type == myType)
                {
                    return cart;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns false, after telling the user, when the stickers could not be printed.
        /// </summary>
        private bool PrintAllStickers()
        {
            // The template path is the application folder plus a file name from settings; the copy
            // in the temp folder is overwritten on every print.
            string filePath = Application.StartupPath + "\\" + Properties.Settings.Default.CartridgeLabelFile;
            string tempFilePath = Path.GetTempPath() + "TorlafenCartLabel.ps";
            try
            {
                File.Copy(filePath, tempFilePath, true);
                string sLine;

                string outLine = "";
                // Each template line starting with a known placeholder is replaced by a PostScript
                // "(text) show" line. Every other line is copied unchanged with CRLF. When the
                // matching cartridge is not installed, the placeholder line is dropped entirely.
                StreamReader sr = new StreamReader(tempFilePath);
                while ((sLine = sr.ReadLine()) != null)
                {
                    // The four cartridge lookups run again for every template line read.
                    XMLCartridge CyanCart, MagentaCart, YellowCart, BlackCart;
                    CyanCart = GetCartridge(CartridgeType.CYAN);
                    MagentaCart = GetCartridge(CartridgeType.MAGENTA);
                    YellowCart = GetCartridge(CartridgeType.YELLOW);
                    BlackCart = GetCartridge(CartridgeType.BLACK);

                    if (sLine.StartsWith("(StockLength)"))
                    {
                        // Imperial units print the stored value as feet; otherwise it is converted
                        // at 0.3048, so 100 ft becomes "(30.48 m) show".
                        if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial) // in Feet
                        {
                            outLine = outLine + "(" + carts.stockRemaining + " ft) show\r\n";
                        }
                        else
                        {
                            double meters = carts.stockRemaining * 0.3048;
                            outLine = outLine + "(" + meters + " m) show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(CyanFill)"))
                    {
                        if (CyanCart != null)
                        {
                            // "N0" rounds to a whole number, so a fill of 42.6 prints as "43%
                            // Full".
                            outLine = outLine + "(" + CyanCart.currentFill.ToString("N0") + "% Full) show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(CyanSerial)"))
                    {
                        if (CyanCart != null)
                        {
                            outLine = outLine + "(" + CyanCart.serial + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(CyanDate)"))
                    {
                        if (CyanCart != null)
                        {
                            // The date lines print today's date, not the cartridge's install date.
                            outLine = outLine + "(" + DateTime.Now.ToShortDateString() + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(MagentaFill)"))
                    {
                        if (MagentaCart != null)
                        {
                            outLine = outLine + "(" + MagentaCart.currentFill.ToString("N0") + "% Full) show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(MagentaSerial)"))
                    {
                        if (MagentaCart != null)
                        {
                            outLine = outLine + "(" + MagentaCart.serial + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(MagentaDate)"))
                    {
                        if (MagentaCart != null)
                        {
                            outLine = outLine + "(" + DateTime.Now.ToShortDateString() + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(YellowFill)"))
                    {
                        if (YellowCart != null)
                        {
                            outLine = outLine + "(" + YellowCart.currentFill.ToString("N0") + "% Full) show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(YellowSerial)"))
                    {
                        if (YellowCart != null)
                        {
                            outLine = outLine + "(" + YellowCart.serial + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(YellowDate)"))
                    {
                        if (YellowCart != null)
                        {
                            outLine = outLine + "(" + DateTime.Now.ToShortDateString() + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(BlackFill)"))
                    {
                        if (BlackCart != null)
                        {
                            outLine = outLine + "(" + BlackCart.currentFill.ToString("N0") + "% Full) show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(BlackSerial)"))
                    {
                        if (BlackCart != null)
                        {
                            outLine = outLine + "(" + BlackCart.serial + ") show\r\n";
                        }
                    }
                    else if (sLine.StartsWith("(BlackDate)"))
                    {
                        if (BlackCart != null)
                        {
                            outLine = outLine + "(" + DateTime.Now.ToShortDateString() + ") show\r\n";
                        }
                    }
                    else
                    {
                        outLine = outLine + sLine + "\r\n";
                    }
                    // Adds 50 ms per template line on the calling thread, so a 200-line template
                    // takes at least 10 seconds.
                    Thread.Sleep(50);
                }
                // The reader must be closed before the StreamWriter reopens the same temp path for
                // writing.
                sr.Close();

                StreamWriter sw = new StreamWriter(tempFilePath);
                sw.Write(outLine);
                sw.Close();

                PrintLabel myLabel = new PrintLabel()
                {
                    sFile = tempFilePath,
                    sPrinter = cx1200Status.PrinterName
                };
                myLabel.PrintRawFile("CX1200 Stickers");
            }
            catch (Exception ex)
            {
                // Any failure in copying, reading, writing or printing ends here: the user sees
                // the path, the message is logged, and false is returned.
                DevComponents.DotNetBar.MessageBoxEx.Show("Error sending file " + filePath);
                trace.LogMsg("Exception Sending Stickers " + filePath + "  " + ex.Message);
                return false;
            }
            return true;
        }

        private void buttonXPrintStockSticker_Click(object sender, EventArgs e)
        {
            // The %pict% marker in the localized warning is replaced with an img tag rendered by
            // MessageBoxEx's markup.
            string message = myStringHandler.GetString("WarnPrintStockSticker").Replace("%pict%", "<img src=\"CX1200Test.Bitmaps.topexit.png\"/>");

            DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(message, myStringHandler.GetString("Warning"), MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel ) return;

            // Update repaints the control after the dialog closes, before the one-second pause
            // that follows.
            this.Update();
            Thread.Sleep(1000);
        
            // The copies setting below is changed and saved only when PrintAllStickers returned
            // true.
            if (PrintAllStickers() == false) return;

            // Set after every sticker print that was sent.
            Properties.Settings.Default.LastJobCopies = 10;
            Properties.Settings.Default.Save();
        
        }

        /// <summary>
        /// The cartridge stores are bound here rather than in the constructor, so both list updates
        /// must not run before this handler. A trace line is logged before each update.
        /// </summary>
        private void CtrlCartridges_Load(object sender, EventArgs e)
        {
            carts = XMLCartridges.Instance;
            oldCarts = XMLCartridgesOld.Instance;

            UpdateStrings();

            this.trace.LogMsg("UpdateInstalledCarts ");
            UpdateInstalledCarts();
            this.trace.LogMsg("UpdateOldCarts ");
            UpdateOldCarts();
        }

        /// <summary>
        /// The refresh timer runs only while the control is visible and stops as soon as it is
        /// hidden.
        /// </summary>
        private void CtrlCartridges_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                timerUpdateCarts.Start();
            else timerUpdateCarts.Stop();
        }

        /// <summary>
        /// Each tick re-reads both stores and rebuilds both lists completely; the old list keeps
        /// its selected position through UpdateOldCarts.
        /// </summary>
        private void timerUpdateCarts_Tick(object sender, EventArgs e)
        {
            UpdateInstalledCarts();
            UpdateOldCarts();
        }
    }
}
