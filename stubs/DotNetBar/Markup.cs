// Stand-in for a Windows Forms UI library's text markup (used by its labels, grid cells, tooltips
// and message boxes): the markup is turned into plain lines, <br/> being a line break.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DevComponents.DotNetBar
{
    internal static class Markup
    {
        public static string ToPlain(string text)
        {
            if (text == null) return null;
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return Regex.Replace(text, "<[^>]*>", "");
        }

        // The src attributes of the <img .../> tags, in order.
        public static IEnumerable<string> ImageNames(string text)
        {
            foreach (Match m in Regex.Matches(text ?? "", "<img\\s+src\\s*=\\s*\"([^\"]*)\"", RegexOptions.IgnoreCase))
                yield return m.Groups[1].Value;
        }
    }
}
