using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using CX1200Test;

namespace CX1200Test
{
    /// <summary>
    /// Process-wide singleton holding the installed cartridges, the printed page count and the
    /// remaining stock, mirrored to the XML file named through SetFile.
    /// </summary>
    public class XMLCartridges
    {
        protected string cartridgeFile; 
        private XmlDocument xmlDoc;

        TracerST trace;
       
        /// <summary>
        /// Created once with the type. The constructor is private, so Instance is the only way to
        /// reach it.
        /// </summary>
        private static readonly XMLCartridges instance = new XMLCartridges();
        // Starting stock, in feet, before any file is read.
        private const int startingStock = 1250;
        private XMLCartridges()
        {
            // Refresh overwrites it only when the file has a StockRemaining element.
            stockRemaining = startingStock;

            trace = TracerST.Instance;
            xmlDoc = new XmlDocument();
            installedCartridges = new ArrayList();
        }

        /// <summary>
        /// Get the instance of this object.
        /// </summary>
        public static XMLCartridges Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets and sets the installed cartridges.
        /// </summary>
        public ArrayList installedCartridges
        {
            get ;
            set ;
        }

        /// <summary>
        /// Get or set the number of pages on the printer.
        /// </summary>
        public int nPagesOnPrinter
        {
            get ;
            set ;
        }

        /// <summary>
        /// Get or set the remaining stock of cartridges.
        /// </summary>
        public int stockRemaining
        {
            get;
            set;
        }

        /// <summary>
        /// Set File path and name. 
        /// </summary>
        /// <param name="fileIn">path and filename</param>
        public void SetFile(string fileIn)
        {
            cartridgeFile = fileIn;
            // Setting the path reloads at once, so the in-memory values always come from the newly
            // named file, or are those of a first start while it has none.
            installedCartridges.Clear();
            nPagesOnPrinter = 0;
            stockRemaining = startingStock;
            Refresh();
        }

        /// <summary>
        /// Create the XML document, and save it to disk.
        /// </summary>
        /// <returns>true for success, false for failure</returns>
        public bool CreateXMLAndSave()
        {
            // Each save writes the whole document from the current list and counts, so a cartridge
            // taken out of installedCartridges is gone from the file after the next save.
            lock (this)
            {
                // clear the doc
                xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no"));

                // create root element
                XmlElement rootElement = xmlDoc.CreateElement("Cartridges");
                xmlDoc.AppendChild(rootElement);

                // create installed catridges element
                XmlElement installedCartsElement = xmlDoc.CreateElement("InstalledCartridges");
                // Every entry of installedCartridges must be an XMLCartridge, or this cast throws.
                foreach (XMLCartridge xml in installedCartridges)
                {
                    XmlElement xmlEle = xmlDoc.CreateElement("Cartridge");
                    xml.CreateXML(xmlDoc, xmlEle);
                    installedCartsElement.AppendChild(xmlEle);
                }
                rootElement.AppendChild(installedCartsElement);

                // create pages on printer
                XmlElement pagesOnPrinterElement = xmlDoc.CreateElement("PagesOnPrinter");
                rootElement.AppendChild(pagesOnPrinterElement);
                pagesOnPrinterElement.AppendChild(xmlDoc.CreateTextNode(nPagesOnPrinter.ToString()));

                // create stock remaining
                XmlElement stockRemainingElement = xmlDoc.CreateElement("StockRemaining");
                rootElement.AppendChild(stockRemainingElement);
                stockRemainingElement.AppendChild(xmlDoc.CreateTextNode(stockRemaining.ToString()));

                // save to disk
                try
                {
                    // Save failures are logged and reported through the return value, not thrown.
                    xmlDoc.Save(cartridgeFile);
                }
                catch (Exception ex)
                {
                    trace.LogError("Exception saving carts file " + ex.Message);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// When a cartidge is removed form the printer, record its removal date and
        /// take it off the installed cartridges.
        /// </summary>
        /// <param name="myCartType">type of cartridge to move</param>
        /// <returns>null for failure, or the xml cartridge for success</returns>
        public XMLCartridge MoveCartridgeToOldCartridge(CartridgeType myCartType)
        {
            lock (this)
            {
                // record the removal of the cartridge
                XMLCartridge xml = null;
                try
                {
                    // Only the first installed cartridge of the given type is taken. The break
                    // right after Remove stops enumeration, since going on over a modified
                    // ArrayList would throw.
                    foreach (XMLCartridge x in installedCartridges)
                    {
                        // find the cartridge that has been removed and take it off the installed list
                        if (x.type == myCartType)
                        {
                            x.removalDate = System.DateTime.Now.ToShortDateString();
                            installedCartridges.Remove(x);
                            xml = x;
                            break;
                        }
                    }

                    // null here means no cartridge of that type was installed.
                    return xml;
                }
                catch (Exception ex)
                {
                    trace.LogError("Exception MoveCartridgeToOldCartridge " + ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Test to see if a serial number is being used on the CX1200 system already.
        /// </summary>
        /// <param name="serialNum">serial number to test</param>
        /// <returns>99 if not found, index of cartridge if found</returns>
        public int IsCartridgeInUse(string serialNum)
        {
            lock (this)
            {
                // The index is a position in installedCartridges, so it holds only until the list
                // next changes.
                int nIndex = 0;
                foreach (XMLCartridge x in installedCartridges)
                {
                    // look for the cartridge with that serial number
                    if (x.serial == serialNum)
                    {
                        // found the cartridge
                        return nIndex;
                    }
                    nIndex++;
                }
                // 99 means "not found", so callers must compare against 99, not -1.
                return 99 ;
            }
        }

        /// <summary>
        /// Refresh the in-memory XML document from disk.
        /// </summary>
        public void Refresh()
        {
            lock (this)
            {
                try
                {
                    // FileShare.ReadWrite lets the file be read while another handle has it open
                    // for writing.
                    using (FileStream oFileStream = new FileStream(cartridgeFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        xmlDoc.Load(oFileStream);
                    }
                }
                catch (Exception)
                {
                    // A file that cannot be read leaves the cartridges as they were, so that the
                    // next save does not write an empty list over them.
                    return;
                }

                // clear installed cartridges
                installedCartridges.Clear();

                // get the root element
                XmlElement rootElement = xmlDoc.DocumentElement;

                // get the cartridges
                XmlNode xitr = rootElement.SelectSingleNode("InstalledCartridges");
                if (xitr != null)
                {
                    // Each child node of InstalledCartridges becomes one XMLCartridge, in file
                    // order.
                    for (int i = 0; i < xitr.ChildNodes.Count; i++)
                    {
                        installedCartridges.Add(new XMLCartridge(xmlDoc, xitr.ChildNodes[i]));
                    }
                }

                // get the pages on printer
                xitr = rootElement.SelectSingleNode("PagesOnPrinter");
                if (xitr != null)
                {
                    // Parsed with en-US so the result does not depend on the machine's regional
                    // settings. A missing element means zero pages.
                    nPagesOnPrinter = Convert.ToInt32(xitr.InnerText, m_EnglishCulture);
                }
                else
                {
                    nPagesOnPrinter = 0;
                }

                // get the stock remaining
                xitr = rootElement.SelectSingleNode("StockRemaining");
                // Unlike the page count, a missing StockRemaining leaves the current value in
                // place.
                if (xitr != null)
                {
                    try
                    {
                        // strip comma or dot if it exists
                        string outString = xitr.InnerText;
                        // Only the integer part is kept. "1250,00" and "1250.5" both give 1250. A
                        // comma is looked for before a dot.
                        if (xitr.InnerText.Contains(","))
                        {
                            string[] n = xitr.InnerText.Split(new char[] { ',' });
                            if (n.Length > 0)
                                outString = n[0];
                        }
                        else if (xitr.InnerText.Contains("."))
                        {
                            string[] n = xitr.InnerText.Split(new char[] { '.' });
                            if (n.Length > 0)
                                outString = n[0];
                        }
                       
                        try
                        {
                            stockRemaining = Convert.ToInt32(outString);
                        }
                        catch (Exception ex)
                        {
                            // Text that still does not parse is logged and the stock is set to
                            // zero.
                            trace.LogError("Exception Converting " + outString + " to Int32: " + ex.Message);
                            stockRemaining = 0;
                        }
                    }
                    catch
                    {
                        stockRemaining = 0;
                    }
                }
            }
        }

        CultureInfo m_EnglishCulture = new CultureInfo("en-US");
    }
}
