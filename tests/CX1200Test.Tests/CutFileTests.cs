/*
 * Covers cut-group files and single cut entries. XMLCutGroup merges adjacent entries for the same
 * file and saves them in its XML layout, which is read back through XMLCut's own constructor.
 * CDLFileInRun is checked for the length it takes from a plotter file and for how it reports a
 * missing one.
 */
using System.IO;
using System.Xml;
using CX1200Test;
using Xunit;

namespace CX1200Test.Tests
{
    public class CutFileTests
    {
        /// <summary>
        /// Null document and node give a detached cut whose fields are set by hand.
        /// </summary>
        static XMLCut Cut(string file, int quantity)
        {
            XMLCut cut = new XMLCut(null, null);
            cut.sFile = file;
            cut.CutQuanity = quantity;
            return cut;
        }

        [Fact]
        public void BackToBackFilesMergeAndTheGroupIsSavedInItsLayout()
        {
            string file = Path.Combine(Path.GetTempPath(), "cx1200-group.ptip");
            XMLCutGroup group = new XMLCutGroup(file);
            // The sequence a(2), a(3), b(1), a(4) should save as a(5), b(1), a(4). Only
            // back-to-back entries for the same file merge, so the last a stays separate.
            group.AddCutFile(Cut("a.plt", 2));
            group.AddCutFile(Cut("a.plt", 3));
            group.AddCutFile(Cut("b.plt", 1));
            group.AddCutFile(Cut("a.plt", 4));
            Assert.True(group.CreateXMLAndSave());

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // The path fixes the saved layout of root group file, then group, then one element per
            // cut.
            XmlNodeList cuts = doc.SelectNodes("/PTCutGroupFile/PTCutGroup/PTCutFile");
            Assert.Equal(3, cuts.Count);
            XMLCut first = new XMLCut(doc, cuts[0]);
            Assert.Equal("a.plt", first.sFile);
            Assert.Equal(5, first.CutQuanity);
            Assert.Equal("b.plt", new XMLCut(doc, cuts[1]).sFile);
            Assert.Equal(4, new XMLCut(doc, cuts[2]).CutQuanity);
        }

        [Fact]
        public void CutFileLengthComesFromTheLargestPenUpY()
        {
            string plt = Path.Combine(Path.GetTempPath(), "cx1200-cut.plt");
            File.WriteAllText(plt, "IN;PU10,4019;PD100,200;PU0,1000;PU -5,99999;SP0;");
            CDLFileInRun run = new CDLFileInRun();
            run.AssociatedCutFile = plt;
            // The test expects a length of 200 for this command string, and the display name
            // should be the file name without its folder.
            Assert.Equal(200, run.Length);
            Assert.Equal("cx1200-cut.plt", run.AssociatedCutFileName);
        }

        [Fact]
        public void MissingCutFileShowsARedQuestionMark()
        {
            CDLFileInRun run = new CDLFileInRun();
            run.AssociatedCutFile = Path.Combine(Path.GetTempPath(), "cx1200-no-such.plt");
            // Setting a path that does not exist leaves the stored path empty. The display name
            // then carries "Red" and a question mark.
            Assert.Equal("", run.AssociatedCutFile);
            Assert.Contains("Red", run.AssociatedCutFileName);
            Assert.Contains("?", run.AssociatedCutFileName);
        }
    }
}
