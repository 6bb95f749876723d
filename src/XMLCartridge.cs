using System;
using System.Xml;
using CX1200Test.Properties;
using System.Globalization;

namespace CX1200Test {
    /// <summary>
    /// This class is used for getting and setting XML values for a cartridge
    /// </summary>
    public class XMLCartridge {
        private XmlDocument xmlDoc;                  // contains data of all XML file
        private XmlNode CartridgeNode;               // contains data about a cartridge
        /// <summary>
        /// Numbers are written and read with the en-US culture so the decimal separator stays '.'
        /// on any machine, e.g. currentFill 0.25 is stored as "0.25", not "0,25".
        /// </summary>
        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");    // default 

        // local copy of XML data
        public CartridgeType type;     // cartridge type
        public string serial;          // serial number of cartridge
        public uint   prints;            // number of prints
        public uint lastPrintCoverage;  // coverage amount of last print
        public uint   fivePercentCap;    // 5% coverage capacity (starting capacity)
        public double currentFill;     // current amount the cartridge is filled (number between 0.0 - 1.0)
        public uint lastPrintsRem;      // Amount of prints until the cartridge should be replaced
        public string installDate;     // Date that the cartridge was installed.
        public string removalDate;     // Date that the cartridge was removed.		
        public bool showInOldCarts;     // A flag which indicates whether or not the cartridge should show up in the cartridge selection box
		                                // for old carts. (ex. A user replaced a magenta with only 2 prints out of it.
		                                // They should not be allowed to reuse that cartridge later).

        /// <summary>
        /// Set the XML document and the cartridge node to read from when getting any data
        /// </summary>
        /// <param name="XmlDocIn"></param>
        /// <param name="StartNodeIn"></param>
        public XMLCartridge(XmlDocument XmlDocIn, XmlNode StartNodeIn) {
            // Defaults are set before Refresh, so any element missing from the node keeps its
            // default. Type, serial and installDate have no default here and keep their field
            // defaults if absent.
            xmlDoc = XmlDocIn;
            removalDate = "";
            prints = 0;
            lastPrintCoverage = 0;
            fivePercentCap = 15000;
            currentFill = 0;
            lastPrintsRem = 0;
            CartridgeNode = StartNodeIn;
            showInOldCarts = true;
            // This must run after CartridgeNode is assigned; with a null node Refresh reads
            // nothing.
            Refresh();                      // fill all local variables based on XML
        }

        /// <summary>
        /// Use this method to create a dummy cartridge with only a type assigned to it
        /// </summary>
        /// <param name="cartType"></param>
        public XMLCartridge(CartridgeType cartType) {
            // No XML node is kept, so Refresh never changes this object; serial and installDate
            // stay null until assigned.
            type = cartType;
            removalDate = "";
            prints = 0;
            lastPrintCoverage = 0;

            // Any type not matched below, including an undefined value, gets the black yield.
            if (cartType == CartridgeType.MAGENTA) {         // set the default capacities
                fivePercentCap = Settings.Default.MagentaYield;
            } else if (cartType == CartridgeType.YELLOW) {
                fivePercentCap = Settings.Default.YellowYield;
            } else if (cartType == CartridgeType.CYAN) {
                fivePercentCap = Settings.Default.CyanYield;
            } else { // assume black       
                fivePercentCap = Settings.Default.BlackYield;
            }
            currentFill = 0;
            lastPrintsRem = 0;
            showInOldCarts = true;
        }

        /// <summary>
        /// Create an XML file for this cartridge
        /// </summary>
        /// <param name="xmlDocIn"></param>
        /// <param name="cartridgeElement"></param>
        public void CreateXML(XmlDocument xmlDocIn, XmlElement cartridgeElement) {
            // Elements are appended in this order under the given element. Type is stored as its
            // number, and Refresh casts it back, so renumbering CartridgeType changes what stored
            // files mean.
            XmlElement newXMLEle;

            newXMLEle = xmlDocIn.CreateElement("type");     // Create the type of the cartridge node.
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(((uint)type).ToString()));

            newXMLEle = xmlDocIn.CreateElement("serial");   // Create the serial of the cartridge node.
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(serial));

            newXMLEle = xmlDocIn.CreateElement("prints");   // Create the amount of prints of the cartridge node.
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(prints.ToString()));

            newXMLEle = xmlDocIn.CreateElement("lastPrintCoverage");
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(lastPrintCoverage.ToString()));

            newXMLEle = xmlDocIn.CreateElement("fivePercentCap");
            cartridgeElement.AppendChild(newXMLEle);        // Create the amount of starting coverage of the cartrige.
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(fivePercentCap.ToString()));

            newXMLEle = xmlDocIn.CreateElement("currentFill");
            cartridgeElement.AppendChild(newXMLEle);
            // This uses the same culture Refresh parses with, so the value reads back unchanged.
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(currentFill.ToString(m_EnglishCulture)));

            newXMLEle = xmlDocIn.CreateElement("lastPrintsRem");
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(lastPrintsRem.ToString()));

            newXMLEle = xmlDocIn.CreateElement("installDate"); 	// Create the install date
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(installDate));

            newXMLEle = xmlDocIn.CreateElement("removalDate"); 	// Create the removal date
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(removalDate));

            newXMLEle = xmlDocIn.CreateElement("showInOldCarts");
            cartridgeElement.AppendChild(newXMLEle);
            newXMLEle.AppendChild(xmlDocIn.CreateTextNode(showInOldCarts.ToString()));
        }

        /// <summary>
        /// Return an XML string about this cartridge
        /// </summary>
        /// <returns></returns>
        override public string ToString() {
            // This is display text only. Here currentFill uses the current culture, unlike the
            // XML.
            string cartType = System.Environment.NewLine + "----- " + type + " Cartridge ------" + System.Environment.NewLine;
            cartType += "    serial: " + serial + System.Environment.NewLine;
            cartType += "    installDate: " + installDate + System.Environment.NewLine;
            cartType += "    removalDate: " + removalDate + System.Environment.NewLine;
            cartType += "    prints: " + prints + System.Environment.NewLine;
            cartType += "    lastPrintCoverage: " + lastPrintCoverage + System.Environment.NewLine;
            cartType += "    fivePercentCap: " + fivePercentCap + System.Environment.NewLine;
            cartType += "    currentFill: " + currentFill + System.Environment.NewLine;
            cartType += "    lastPrintsRem: " + lastPrintsRem;
            return cartType;
        }

        #region Methods

        /// <summary>
        /// Set all local variables based on the value in the XML variable
        /// </summary>
        public void Refresh() {
            // Each element is optional and read only from direct children of the cartridge node.
            // Empty or non-numeric text throws FormatException, and a negative number throws
            // OverflowException. Fields read before the failing element keep their new values.
            XmlNode typeNode;

            if (CartridgeNode != null) {
                typeNode = CartridgeNode.SelectSingleNode("type");
                if (typeNode != null) {
                    // The cast does not check that the number is a defined CartridgeType.
                    type = (CartridgeType)Convert.ToUInt32(typeNode.InnerText, m_EnglishCulture);
                }
                typeNode = CartridgeNode.SelectSingleNode("serial");
                if (typeNode != null) {
                    serial = typeNode.InnerText;
                }
                typeNode = CartridgeNode.SelectSingleNode("installDate");
                if (typeNode != null) {
                    installDate = typeNode.InnerText;
                }
                typeNode = CartridgeNode.SelectSingleNode("removalDate");
                if (typeNode != null) {
                    removalDate = typeNode.InnerText;
                }
                typeNode = CartridgeNode.SelectSingleNode("showInOldCarts");
                if (typeNode != null) {
                    // The text must be "True" or "False" in any letter case, or this throws.
                    showInOldCarts = Convert.ToBoolean(typeNode.InnerText);
                }

                typeNode = CartridgeNode.SelectSingleNode("prints");
                if (typeNode != null) {
                    prints = Convert.ToUInt32(typeNode.InnerText, m_EnglishCulture);
                }
                typeNode = CartridgeNode.SelectSingleNode("lastPrintCoverage");
                if (typeNode != null) {
                    lastPrintCoverage = Convert.ToUInt32(typeNode.InnerText, m_EnglishCulture);
                }
                typeNode = CartridgeNode.SelectSingleNode("fivePercentCap");
                if (typeNode != null) {
                    fivePercentCap = Convert.ToUInt32(typeNode.InnerText, m_EnglishCulture);
                }
                typeNode = CartridgeNode.SelectSingleNode("currentFill");
                if (typeNode != null) {
                    currentFill = Convert.ToDouble(typeNode.InnerText, m_EnglishCulture);
                }
                typeNode = CartridgeNode.SelectSingleNode("lastPrintsRem");
                if (typeNode != null) {
                    lastPrintsRem = Convert.ToUInt32(typeNode.InnerText, m_EnglishCulture);
                }
            }
        }
        #endregion
    }
}
