using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.IO;
using System.Xml;
using System.Globalization;

namespace CX1200Test
{
    /// <summary>
    /// this singleton class provides access to all the serial numbers that we have seen
    /// on the cutter.
    /// </summary>
    public class XMLCartridgesOld
    {
        // Instance / Thread saftey mechanism
        private static readonly XMLCartridgesOld instance = new XMLCartridgesOld();
        /// <summary>
        /// Path used by every load and save here. SetFile sets it.
        /// </summary>
        protected string cartridgeFile;

        /// <summary>
        /// Holds the last document loaded by RefreshOldCarts or built by CreateXMLAndSave. Each of
        /// them replaces its contents.
        /// </summary>
        private XmlDocument xmlDoc;
        private TracerST trace;

        // store all the older carts
        public ArrayList oldCartridges { get; set; }
        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");

        public XMLCartridgesOld()
        {
            trace = TracerST.Instance;
            xmlDoc = new XmlDocument();
            oldCartridges = new ArrayList();
        }

        /// <summary>
        /// Property to get handle to the single instance of this class.
        /// </summary>
        public static XMLCartridgesOld Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Set the file containing the information for the cartridges.
        /// </summary>
        /// <param name="fileIn">Path to the file.</param>
        public void SetFile(string fileIn)
        {
            cartridgeFile = fileIn;
            // Setting the path reloads the list at once. The list then reflects the new file, or
            // is empty if the file can't be read.
            this.oldCartridges.Clear();
            RefreshOldCarts();
        }

        /// <summary>
        /// Sets the flag in the XML file for the cart to be hidden (False).  Archived cartridges will not be previously
        /// loaded.
        /// </summary>
        /// <param name="sCartID">CartID to set flag for.</param>
        public void SetHideOldCart(string sCartID)
        {
            lock (this)
            {
                // Works on a separate copy read from disk. The entries in oldCartridges are not
                // changed here, so they show the flag only after RefreshOldCarts reads the file
                // again.
                XmlDocument tmpDoc;
                tmpDoc = new XmlDocument();
                try
                {
                    using (FileStream reader = new FileStream(
                            cartridgeFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        tmpDoc.Load(reader);
                    }
                }
                catch (Exception)
                {
                    // A missing or unreadable file leaves everything unchanged, and no error is
                    // reported.
                    return;
                }

                // Get the nodes for the existing cartridges.
                System.Xml.XmlElement element = tmpDoc.DocumentElement;
                // Every cartridge whose serial matches is flagged, not only the first, so
                // duplicate entries are all hidden. The comparison is exact and case-sensitive.
                XmlNode cartsNode = element.SelectSingleNode("OldCartridges");
                // A file without OldCartridges has no cartridge to hide.
                if (cartsNode == null) return;

                // Loop through and look at each node:
                for (int c = 0; c < cartsNode.ChildNodes.Count; c++)
                {
                    // If we have a valid node
                    if (cartsNode.ChildNodes[c] != null)
                    {
                        // Get the sibling.
                        XmlNode serialnode = cartsNode.ChildNodes[c].SelectSingleNode("serial");

                        // Compare it against the sibling.
                        if (serialnode != null && serialnode.InnerText == sCartID)
                        {
                            // Get the node that we will need to update.
                            XmlNode statusnode = cartsNode.ChildNodes[c].SelectSingleNode("showInOldCarts");
                            // If we don't have a valid node...
                            if (statusnode == null)
                            {
                                // Create it.
                                XmlNode newStatusNode;
                                // An entry may lack this element, so it is created with the hidden
                                // value.
                                newStatusNode = tmpDoc.CreateElement("showInOldCarts");
                                newStatusNode.AppendChild(tmpDoc.CreateTextNode("False"));
                                cartsNode.ChildNodes[c].AppendChild(newStatusNode);
                            }
                            else
                                statusnode.InnerText = "False";
                        }
                    }
                }

                // create the file again
                using (FileStream writer = new FileStream(
                    cartridgeFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    // The whole file is rewritten from the copy, so content not touched above is kept.
                    tmpDoc.Save(writer);
                }
            }
        }

        /// <summary>
        /// Used to determine if a cartridge is on our previously loaded list.  This routine will return the information
        /// saved in the XML file for that cartridge.
        /// </summary>
        /// <param name="sSerial">SerialID of cartridge.</param>
        /// <returns>The XMLCartirdge if found, null if not found.</returns>
        public XMLCartridge IsCartridgeOnOldList(string sSerial)
        {
            // Returns the first entry whose serial text matches exactly, the same result as
            // GetOldCartridge.
            foreach (XMLCartridge xmlC in this.oldCartridges)
            {
                if (xmlC.serial == sSerial)
                    return xmlC;
            }
            return null;
        }

        /// <summary>
        /// Creates the document and saves it to disk.
        /// </summary>
        /// <returns>True if file could be saved, false otherwise.</returns>
        public bool CreateXMLAndSave()
        {
            lock (this)
            {
                // The file is rebuilt from oldCartridges alone, so anything in it that isn't held
                // in the list is lost on save.
                xmlDoc = new XmlDocument();

                // Create the path to follow:
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no"));

                // now our base element:
                System.Xml.XmlElement cartridge;
                // RefreshOldCarts and SetHideOldCart read back the layout Cartridges /
                // OldCartridges / Cartridge, so the names must stay in step.
                System.Xml.XmlElement root = xmlDoc.CreateElement("Cartridges");
                xmlDoc.AppendChild(root);

                // Add the older cartridges.
                System.Xml.XmlElement oldCarts;
                oldCarts = xmlDoc.CreateElement("OldCartridges");
                foreach (XMLCartridge xmlCart in this.oldCartridges)
                {
                    cartridge = xmlDoc.CreateElement("Cartridge");

                    xmlCart.CreateXML(xmlDoc, cartridge);

                    oldCarts.AppendChild(cartridge);
                }

                root.AppendChild(oldCarts);

                try
                {
                    xmlDoc.Save(this.cartridgeFile);
                }
                catch (Exception e)
                {
                    // Failure is logged and reported as false, and the list in memory is kept.
                    trace.LogError("Exception saving carts file " + e.Message);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Pass in a serial number, get a cartridge object that matches the serial.
        /// </summary>
        /// <param name="serialNum">SerialNumber to find a match for.</param>
        /// <returns>XMLCartridge object, or null if it can't be found.</returns>
        public XMLCartridge GetOldCartridge(string serialNum)
        {
            foreach (XMLCartridge cart in this.oldCartridges)
            {
                if (cart.serial == serialNum)
                {
                    return cart;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a new cartridge to our list of cartridges, or updates the existing cartridge to
        /// be the most recent
        /// </summary>
        /// <param name="cartIn">Cartridge to add.</param>
        public void AddCartridgeToOldList(XMLCartridge cartIn)
        {
            bool added = false;
            foreach (XMLCartridge cart in this.oldCartridges)
            {
                if (cart.serial == cartIn.serial)
                {
                    added = true;

                    // Removing and re-adding moves the cartridge to the end, so the list runs from
                    // least to most recently added. Example: [A, B, C] plus B gives [A, C, B].
                    this.oldCartridges.Remove(cart);
                    this.oldCartridges.Add(cartIn);

                    // Leaving at once is required because the list was just modified, and
                    // continuing the foreach would throw InvalidOperationException.
                    break;
                }
            }
            if (!added == true)
            {
                this.oldCartridges.Add(cartIn);
            }
        }

        // clear and create the list of all older carts
        public void RefreshOldCarts()
        {
            // Load up all the carts
            try
            {
                using (FileStream reader = new FileStream(
                        cartridgeFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    xmlDoc.Load(reader);
                }
            }
            catch (Exception)
            {
                return;
            }

            // Cleared only once the file has been read, so a file that can't be read leaves the
            // list as it was, and the next save does not write an empty list over it.
            this.oldCartridges.Clear();

            System.Xml.XmlElement root = xmlDoc.DocumentElement;
            System.Xml.XmlNode oldCartsNode;

            // Get the list of existing carts:
            oldCartsNode = root.SelectSingleNode("OldCartridges");
            // A document without OldCartridges gives an empty list. Each child becomes one entry,
            // duplicate serials are all kept, and lookups then return the first.
            if (oldCartsNode != null)
            {
                for (int c = 0; c < oldCartsNode.ChildNodes.Count; c++)
                {
                    this.oldCartridges.Add(new XMLCartridge(xmlDoc, oldCartsNode.ChildNodes[c]));
                }
            }
        }
    }
}
