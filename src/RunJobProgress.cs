/*
 * Pairs an sCDL string with its CDLFileState; holds no logic.
 */
using System.Windows.Forms;

namespace CX1200Test
{
    public class RunJobProgress
    {
        public string sCDL { get; set; }
        public CDLFileState state { get; set; }
    }
}
