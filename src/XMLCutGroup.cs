using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace CX1200Test
{
    /// <summary>
    /// Keeps a group of cut files and saves them to an XML file.
    /// </summary>
    public class XMLCutGroup
    {
        /// <summary>
        /// Overwritten by each CreateXMLAndSave.
        /// </summary>
        private string CutGroupFile;
        private System.Xml.XmlDocument xmlDoc;

        /// <summary>
        /// Entries added straight to this list skip the merging done in AddCutFile.
        /// </summary>
        public ArrayList cutFiles;

        public XMLCutGroup(string cutGroupIn)
        {

            this.CutGroupFile = cutGroupIn;
            xmlDoc = new System.Xml.XmlDocument();
            cutFiles = new ArrayList();
        }

        public void Refresh()
        {
            
        }

        /// <summary>
        /// Only the last entry is compared, so only back-to-back runs of the same file merge.
        /// Example: A×2, A×3, B×1, A×4 gives A×5, B×1, A×4. File names must match exactly, case
        /// included.
        /// </summary>
        public void AddCutFile(XMLCut myTemplate)
        {
            // Here, we need to determine whether or not the last job in the list was the
            // same file.  If it was, its cut quantity is increased by the new quantity
            // instead of adding a new entry.
            if (cutFiles.Count > 0)
            {
                // The stored entry is changed in place and myTemplate itself is not added, so
                // later changes to myTemplate don't reach the list.
                XMLCut tmpCut = (XMLCut)cutFiles[this.cutFiles.Count - 1];
                if (tmpCut.sFile == myTemplate.sFile)
                {
                    // this is likely a rerun of the same pattern, so increment quanity.
                    tmpCut.CutQuanity = tmpCut.CutQuanity + myTemplate.CutQuanity;
                    // Removing and re-adding the same object leaves the order unchanged.
                    cutFiles.RemoveAt(cutFiles.Count - 1);
                    cutFiles.Add(tmpCut);
                }
                else
                {
                    cutFiles.Add(myTemplate);
                }
            }
            else
            {
                cutFiles.Add(myTemplate);
            }
        }
        /// <summary>
        /// Creates the document and saves it to disk.
        /// </summary>
        /// <returns>True if file could be saved, false otherwise.</returns>
        public bool CreateXMLAndSave()
        {
            lock (this)
            {
	            // Rebuilt from cutFiles on every save, so the file always matches the list.
	            xmlDoc = new System.Xml.XmlDocument();
	
	            // Create the path to follow:
	            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no"));
	
	            // now our base element:
	            System.Xml.XmlElement cutFile;
	            // Layout written is PTCutGroupFile / PTCutGroup / PTCutFile, and each PTCutFile
	            // holds what XMLCut.CreateXML adds.
	            System.Xml.XmlElement root = xmlDoc.CreateElement("PTCutGroupFile");
	            xmlDoc.AppendChild(root);
	
	            // Add the cut files.
	            System.Xml.XmlElement cuts;
	            cuts = xmlDoc.CreateElement("PTCutGroup");
	
	            foreach (XMLCut xmlCut in this.cutFiles)
	            {
	                cutFile = xmlDoc.CreateElement("PTCutFile");
	
	                xmlCut.CreateXML(xmlDoc, cutFile);
	
	                cuts.AppendChild(cutFile);
	            }
	
	            root.AppendChild(cuts);
	
	
	            try
	            {
	                xmlDoc.Save(this.CutGroupFile);
	            }
	            catch (Exception)
	            {
	                // The exception is discarded, so callers only see false.
	                return false;
	            }
	            return true;
            }
        }
    }


}
