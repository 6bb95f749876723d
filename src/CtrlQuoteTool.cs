/*
 * Works out a per-label cost quote. It combines the toner prices, label stock cost and roll length
 * typed into the inputs with the coverage of each installed cartridge and the last job's page
 * length and labels per page. Inputs are loaded from application settings on Load, and most edits
 * are written straight back to them. Each edit, the visibility-driven timer and any change of
 * AllowQuote lead into UpdateTotalCost, which rewrites the detail and total labels. The print and
 * save buttons copy the control's on-screen pixels into a bitmap with BitBlt; printing passes that
 * bitmap through a temporary JPEG file and StartPrint to a PrintPage handler.
 */
using System;
using System.Threading;
using System.Management;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace CX1200Test
{
    public partial class CtrlQuoteTool : UserControl
    {
        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");

        public delegate void TitleChangedEventHandler(object sender, StringEventArgs e);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
             string lpAppName,
             string lpKeyName,
             string lpDefault,
             StringBuilder lpReturnedString,
             uint nSize,
             string lpFileName);
        /// <summary>
        /// Copies a block of pixels from one device context to another; both screen-capture
        /// handlers call it with SourceCopy to copy the control's client area from its screen DC
        /// into a bitmap's DC.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, Int32 dwRop);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileInt(
            string sectionName,
            string keyName,
            int defaultVal,
            string fileName);

		/// <summary>
		/// Takes the shared string and tracer instances here; the cartridge list is fetched only in
		/// Load, so carts stays null until then.
		/// </summary>
		public CtrlQuoteTool()
		{
			InitializeComponent();

            Title = "";

            myStringHandler = StringHandlerST.Instance;
            trace = TracerST.Instance;

		}

        // event for changing the window title
        public event TitleChangedEventHandler TitleChanged;
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this recomputes the cost display at once, so callers need no separate refresh;
        /// false makes UpdateTotalCost show the waiting text instead of figures.
        /// </summary>
        public bool AllowQuote
        {
            get
            {
                return allowQuote;
            }
            set
            {
                allowQuote = value;
                UpdateTotalCost();
            }
        }


        private XMLCartridges carts;
        private StringHandlerST myStringHandler;
        private TracerST trace;

        /// <summary>
        /// Refills every caption from the string handler; the roll length unit label is not
        /// localized but chosen from the CurrentUnits setting.
        /// </summary>
        public void UpdateStrings()
        {
            this.labelXBlack.Text = myStringHandler.GetString("Black");
            this.labelXColor.Text = myStringHandler.GetString("Color");

            this.labelXPerCart1.Text = myStringHandler.GetString("PerCartridge");
            this.labelXPerCart2.Text = myStringHandler.GetString("PerCartridge");

            this.labelXLabelsPerPage.Text = myStringHandler.GetString("LabelsPerPage");
            this.labelXTitle.Text = myStringHandler.GetString("CostPerLabel");

            this.labelXInkCosts.Text = myStringHandler.GetString("Costs");

            this.labelXStockCostPer.Text = myStringHandler.GetString("NewStockCostPer");
            this.labelXRollLength.Text = myStringHandler.GetString("NewRollLength");

            if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                this.labelXRollLengthUnits.Text = "ft";
            }
            else
            {
                this.labelXRollLengthUnits.Text = "m";
            }
            this.labelXDisclaimer.Text = myStringHandler.GetString("CostDisclaimer");

            this.textBoxX1.WatermarkText = myStringHandler.GetString("NEW_Notes");
        }

        /// <summary>
        /// Same effect as assigning AllowQuote: stores the flag, then recomputes the display.
        /// </summary>
        public void SetAllowQuote(bool AllowQuoteIn)
        {
            allowQuote = AllowQuoteIn;
            UpdateTotalCost();
        }

        /// <summary>
        /// Raises TitleChanged only when it has subscribers, with this control as sender.
        /// </summary>
        protected virtual void OnTitleChanged(StringEventArgs e)
        {
            if (this.TitleChanged != null)
            {
                this.TitleChanged(this, e);
            }
        }

        private bool allowQuote;

        /// <summary>
        /// Set by StartPrint and read by printDoc_PrintPage while the document prints.
        /// </summary>
        private System.IO.Stream streamToPrint;
        private string streamType;

        private void CtrlQuoteTool_Load(object sender, EventArgs e)
        {
            // carts is assigned before any input value is set, so UpdateTotalCost can enumerate
            // cartridges when it runs below or from value handlers.
            carts = XMLCartridges.Instance;

            this.doubleInputBlackToner.Value = Properties.Settings.Default.BlackTonerCost;
            this.doubleInputColorToner.Value = Properties.Settings.Default.ColorTonerCost;
            // Roll cost and roll length are stored twice in settings, once per unit system; only
            // the pair for the current units is loaded.
            if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                this.doubleInputLabelStock.Value = Properties.Settings.Default.RollCostFt;
                this.doubleInputRollLength.Value = Properties.Settings.Default.RollLengthFt;
            }
            else
            {
                this.doubleInputLabelStock.Value = Properties.Settings.Default.RollCostM;
                this.doubleInputRollLength.Value = Properties.Settings.Default.RollLengthM;
            }

            integerInputLabelsPerPage.Value = Properties.Settings.Default.LastJobLabelsPerPage;

            this.integerInputLabelsPerPage.Enabled = true;

            UpdateTotalCost();
            UpdateStrings();
        }

        private void buttonXCalculate_Click(object sender, EventArgs e)
        {
        }

        /// It seems that form printing events only happen when the user clicks the 
        /// print button. Seems like the only way to programmatically print is to
        /// do a window dump to a jpeg file then print it.
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws a single page: the captured image is scaled to the full margin width and
            // placed at the top-left margin corner.
            Image img = Image.FromStream(streamToPrint);

            int x;
            int y;
            int width;
            int height;

            Rectangle destRect;

            x = e.MarginBounds.X;
            y = e.MarginBounds.Y;
            width = img.Width;
            height = img.Height;

            

            // Print full width;
            width = e.MarginBounds.Width;
            // Height keeps the aspect ratio with integer arithmetic; for example a 735x345 image
            // on a 650-wide margin gives 345*650/735 = 305 (truncated from 305.1).
            height = (img.Height * e.MarginBounds.Width) / img.Width;

            destRect = new Rectangle(x, y, width, height);                


            e.Graphics.DrawImage(img, destRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
            // The image is disposed here, but the stream it was read from belongs to the caller.
            img.Dispose();
        }

        public void StartPrint(Stream streamToPrint, string streamType)
        {
            // Taken off first, so that a second print does not handle each page twice.
            printDocument1.PrintPage -= new PrintPageEventHandler(printDoc_PrintPage);
            printDocument1.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            this.streamToPrint = streamToPrint;
            this.streamType = streamType;

            // Printing happens only if the user confirms the dialog; on cancel nothing is sent and
            // the stream is left for the caller to close.
            PrintDialog printDialog = new PrintDialog();
            printDialog.AllowSomePages = true;
            printDialog.ShowHelp = true;
            printDialog.Document = printDocument1;

            DialogResult result = printDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Print a screen dump.
        /// </summary>
        private void buttonXPrintQuote_Click(object sender, EventArgs e)
        {
            // Warn user about printing stock stickers first

            string messageOrg = myStringHandler.GetString("WarnPrintStockSticker");
            // The %pict% placeholder in the localized warning becomes a markup image tag, which
            // MessageBoxEx renders inline.
            string messageNew = messageOrg.Replace("%pict%", "<img src=\"CX1200Test.Bitmaps.topexit.png\"/>");

            DialogResult result = MessageBoxEx.Show(
                    messageNew,
                    myStringHandler.GetString("Warning"),
                    MessageBoxButtons.OKCancel);

            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Get the jpg file from the current screen and print it            
            this.Update();
            Thread.Sleep(100);
            Graphics g1 = this.CreateGraphics();
            Image MyImage;
            Graphics g2;
            // The bitmap is sized to the client area and built from the screen Graphics so it
            // matches the display's format.
            MyImage = new Bitmap(ClientRectangle.Width, this.ClientRectangle.Height, g1);
            g2 = Graphics.FromImage(MyImage);

            IntPtr dc1 = g1.GetHdc();
            IntPtr dc2 = g2.GetHdc();

            // Copies from the screen, so whatever is visible over the control's area is what gets
            // captured.
            BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, (Int32)CopyPixelOperation.SourceCopy);

            g1.ReleaseHdc(dc1);
            g2.ReleaseHdc(dc2);

            // A fixed file name in the temp folder; each print overwrites the previous capture.
            string filename = Path.GetTempPath() + "TorlafenQuote.jpg";
            MyImage.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
            g2.Dispose();
            g1.Dispose();
            MyImage.Dispose();
            

            // The JPEG is reopened as a stream because StartPrint reads images only from a stream;
            // PrintDocument.Print runs synchronously, so the finally block closes and deletes the
            // file only after printing is done or cancelled.
            FileStream tempStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                // Call main printer now
                StartPrint(tempStream, "Image");
            }
            finally
            {
                tempStream.Close();
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }

            // Stores a copies count of 10 and saves settings after every confirmed print attempt,
            // whether or not the print dialog was accepted.
            Properties.Settings.Default.LastJobCopies = 10;
            Properties.Settings.Default.Save();
        }

        private void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            UpdateTotalCost();
        }

        /// <summary>
        /// Calculate total cost based on quote tool entered data and last label
        /// printed attribs;l
        /// </summary>
        private void UpdateTotalCost()
        {
            double totalCostToner = 0;
            string tempString = "";

            try
            {
                if (!allowQuote)
                {
                    this.labelXTotalCost.Text = myStringHandler.GetString("NEW_WaitingForPrinting");
                }
                else
                {

                    double YieldPerPage;
                    string CartName;
                    // Per cartridge: page yield is the configured yield divided by last coverage
                    // over 5, so coverage 10 halves it; a yield of 2000 becomes 1000 pages. With 2
                    // labels per page that is 2000 labels, and a black toner price of 80 costs
                    // 0.04 per label.
                    foreach (XMLCartridge c in carts.installedCartridges)
                    {
                        CartName = "";

                        double cost = 0;

                        // Any type that is not black, cyan or magenta is treated as yellow.
                        if (c.type == CartridgeType.BLACK)
                        {
                            YieldPerPage = Properties.Settings.Default.BlackYield / (c.lastPrintCoverage / 5.0);
                            CartName = "Black";
                        }
                        else if (c.type == CartridgeType.CYAN)
                        {
                            YieldPerPage = Properties.Settings.Default.CyanYield / (c.lastPrintCoverage / 5.0);
                            CartName = "Cyan";
                        }
                        else if (c.type == CartridgeType.MAGENTA)
                        {
                            YieldPerPage = Properties.Settings.Default.MagentaYield / (c.lastPrintCoverage / 5.0);
                            CartName = "Magenta";

                        }
                        else
                        {
                            YieldPerPage = Properties.Settings.Default.YellowYield / (c.lastPrintCoverage / 5.0);
                            CartName = "Yellow";
                        }

                        // Double arithmetic does not throw here: zero coverage gives infinite
                        // yield and a cost of 0, while zero labels per page gives an infinite
                        // cost.
                        double LabelsPerCart = YieldPerPage * integerInputLabelsPerPage.Value;
                        // Only black uses the black price; cyan, magenta and yellow all share the
                        // single colour toner price.
                        if (c.type == CartridgeType.BLACK)
                        {
                            cost = doubleInputBlackToner.Value / LabelsPerCart;
                        }
                        else
                        {
                            cost = doubleInputColorToner.Value / LabelsPerCart;
                        }
                        totalCostToner = totalCostToner + cost;

                        // The localized template's placeholders are filled per cartridge and
                        // appended directly, with nothing added between entries; numbers use the
                        // current culture's format.
                        tempString = tempString + myStringHandler.GetString("CostCartridge").
                            Replace("$CART$", CartName).
                            Replace("$COST$", "$" + cost.ToString("0.000")).
                            Replace("$LABELS$", LabelsPerCart.ToString("0.0")).
                            Replace("$PERCENT$", c.lastPrintCoverage.ToString("0.000"));
                    }

                    double totalCost = totalCostToner;

                    // The last job's page length is stored in hundredths of an inch; 400 becomes
                    // 4.0 inches, shown as 101.6 mm in metric mode.
                    double labelLength = Properties.Settings.Default.LastJobPageLength / 100.0;

                    string labelString;

                    double labelsforunit;
                    // Roll length is converted to inches in both unit systems (feet times 12,
                    // metres times 39.37), so all stock maths below is per inch.
                    if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
                    {
                        labelsforunit = doubleInputRollLength.Value * 12;
                        labelString = labelLength.ToString() + " in";
                    }
                    else
                    {
                        labelsforunit = doubleInputRollLength.Value * 39.37;
                        labelString = (labelLength * 25.4).ToString() + " mm";
                    }

                    // now add the label stock price
                    double labelCostPerUnit = doubleInputLabelStock.Value / labelsforunit;

                    double labelCostPerInch = labelCostPerUnit * labelLength;

                    double labelCostPerPage = labelCostPerInch / integerInputLabelsPerPage.Value;

                    // The detail line shows the stock cost of one page length, before it is
                    // divided among the labels on that page.
                    tempString = tempString + myStringHandler.GetString("StockCostPerPage") + " (" + labelString + ") = " + labelCostPerInch.ToString("0.0000");

                    totalCost = totalCost + labelCostPerPage;

                    this.labelXInkDetails.Text = tempString;

                    string tm;
                    // Builds the markup for the total label: toner, stock and combined cost per
                    // label, each to four decimals, with the total drawn larger.
                    tm = "<font Size = \"12\">" + myStringHandler.GetString("TonerCost") + ":  <b>" + totalCostToner.ToString("0.0000") + "</b> " + myStringHandler.GetString("PerLabel") + "</font><br/>";

                    tm = tm + "<font Size = \"12\">" + myStringHandler.GetString("StockCost") + ":  <b>" + labelCostPerPage.ToString("0.0000") + "</b> " + myStringHandler.GetString("PerLabel") + "</font><br/>";

                    tm = tm + "<font Size = \"14\">" + myStringHandler.GetString("TotalCost") + ":  <b>" + totalCost.ToString("0.0000") + "</b> " + myStringHandler.GetString("PerLabel") + "*</font>";

                    labelXTotalCost.Text = tm;


                }
            }
            catch (Exception)
            {
            }
        }

        private void buttonXUpdateTable_Click(object sender, EventArgs e)
        {
            UpdateTotalCost();
        }

        // Update the Costs for total and per labels.
        private void doubleInputLabelStock_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes first, then stores the value under the setting that matches the current
            // unit system so feet and metre prices stay separate.
            UpdateTotalCost();

            if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                Properties.Settings.Default.RollCostFt = doubleInputLabelStock.Value;
            }
            else
            {
                Properties.Settings.Default.RollCostM = doubleInputLabelStock.Value;
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Runs every 2000 ms while the control is visible, so new coverage figures from later
        /// prints appear without user input.
        /// </summary>
        private void timerUpdateCosts_Tick(object sender, EventArgs e)
        {
            UpdateTotalCost();
        }

        private void CtrlQuoteTool_VisibleChanged(object sender, EventArgs e)
        {
            // The timer runs only while the control is shown, so a hidden quote tool does no
            // periodic work.
            if (this.Visible == true)
            {
                timerUpdateCosts.Start();
            }
            else
            {
                timerUpdateCosts.Stop();
            }
        }

        /// 
        /// Save the control settings to a jpeg file for reporting purposes.
        /// 
        private void buttonXSaveReport_Click(object sender, EventArgs e)
        {
            // Get the jpg file from the current screen and save it            
            Graphics g1 = this.CreateGraphics();
            Image MyImage;
            Graphics g2;
            // Same screen capture as printing, but the bitmap is saved straight to the chosen file
            // with no temporary file.
            MyImage = new Bitmap(ClientRectangle.Width,
                                 this.ClientRectangle.Height, g1);
            g2 = Graphics.FromImage(MyImage);

            IntPtr dc1 = g1.GetHdc();
            IntPtr dc2 = g2.GetHdc();

            BitBlt(dc2, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height, dc1, 0, 0, (Int32)CopyPixelOperation.SourceCopy);

            g1.ReleaseHdc(dc1);
            g2.ReleaseHdc(dc2);

            SaveFileDialog savefile = new SaveFileDialog();
            // set filters - this can be done in properties as well
            savefile.Filter = "jpg files|*.jpg";
            savefile.FilterIndex = 1;
            savefile.RestoreDirectory = true;

            // On cancel nothing is written; the dialog, both Graphics objects and the bitmap are
            // disposed on both paths.
            if (savefile.ShowDialog() == DialogResult.OK)
            {
                MyImage.Save(savefile.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            savefile.Dispose();
            g2.Dispose();
            g1.Dispose();
            MyImage.Dispose();

 

        }

        private void doubleInputColorToner_ValueChanged(object sender, EventArgs e)
        {
            // Toner prices are saved before recomputing; unlike stock and roll values they have
            // one setting regardless of units.
            Properties.Settings.Default.ColorTonerCost = doubleInputColorToner.Value;
            Properties.Settings.Default.Save();

            UpdateTotalCost();
        }

        private void doubleInputBlackToner_ValueChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.BlackTonerCost = doubleInputBlackToner.Value;
            Properties.Settings.Default.Save();

            UpdateTotalCost();
        }


        /// <summary>
        /// Labels per page is only read from settings on Load; edits here change the quote but are
        /// not stored.
        /// </summary>
        private void integerInputLabelsPerPage_ValueChanged(object sender, EventArgs e)
        {
            UpdateTotalCost();
        }

        /// <summary>
        /// Mirrors the stock cost handler: recompute, then save into the feet or metre roll length
        /// setting for the current units.
        /// </summary>
        private void doubleInputRollLength_ValueChanged(object sender, EventArgs e)
        {
            UpdateTotalCost();

            if (Properties.Settings.Default.CurrentUnits == (int)DeviceUnits.Imperial)
            {
                Properties.Settings.Default.RollLengthFt = doubleInputRollLength.Value;
            }
            else
            {
                Properties.Settings.Default.RollLengthM = doubleInputRollLength.Value;
            }
            Properties.Settings.Default.Save();
        }

    }
}
