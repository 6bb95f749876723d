/*
 * Holds a cut file path and its quantity, read from the File and CutQuanity child elements of an
 * XML node when constructed. CreateXML writes the same two elements under a parent the caller
 * supplies, not under the stored node. Refresh reads the stored node again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace CX1200Test
{
    /// <summary>
    /// A cut file and its cut quantity, read from and written to XML.
    /// </summary>
    public class XMLCut
    {
        public string sFile;
        public int CutQuanity;

        private XmlDocument XmlDoc;
        private XmlNode XmlNode;

        public XMLCut(XmlDocument XmlDocIn, XmlNode StartNodeIn)
        {
            XmlNode = StartNodeIn;
            XmlDoc = XmlDocIn;
            // When the node or a child element is missing, the field keeps its default (null or
            // 0).
            Refresh();
        }

        public void CreateXML(XmlDocument xmlDocIn, XmlElement cartridgeElement)
        {
            XmlElement serialElement;
            serialElement = xmlDocIn.CreateElement("File");
            cartridgeElement.AppendChild(serialElement);
            serialElement.AppendChild(xmlDocIn.CreateTextNode(sFile));

            // This name must match the one Refresh looks for, or the quantity is lost on reload.
            serialElement = xmlDocIn.CreateElement("CutQuanity");
            cartridgeElement.AppendChild(serialElement);
            serialElement.AppendChild(xmlDocIn.CreateTextNode(CutQuanity.ToString()));
        }

        public void Refresh()
        {
            if (XmlNode != null)
            {
                XmlNode myNode = XmlNode.SelectSingleNode("File");
                if (myNode != null)
                {
                    this.sFile = myNode.InnerText;
                }

                myNode = XmlNode.SelectSingleNode("CutQuanity");
                if (myNode != null)
                {
                    // Empty or non-numeric text throws FormatException here, which also escapes
                    // the constructor.
                    this.CutQuanity = Convert.ToInt32(myNode.InnerText);
                }
            }
        }
    }
}
