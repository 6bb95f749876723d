/*
 * Holds one page's path, copy count and cut file.
 */
using System.Windows.Forms;

namespace CX1200Test
{
    public class PTPage
    {
        public string sPath;
        public string sCutFile;
        public int nCopies;


        public PTPage(string sPathIn, int nCopiesIn, string sCutFileIn)
        {
            sPath = sPathIn;
            nCopies = nCopiesIn;
            sCutFile = sCutFileIn;
        }

        public override string ToString()
        {
            // The trailing HTML break lets pages be joined into one HTML listing.
            return sPath + "  Copies: " + nCopies.ToString() + " CutFile: " + sCutFile + "<br/>";
        }
    }
}
