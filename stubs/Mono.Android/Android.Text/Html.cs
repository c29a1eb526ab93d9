// Stand-in for the Android platform (Mono.Android): android.text.Html: HTML to text; line breaks
// and paragraphs become new lines, other tags are dropped and entities decoded.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    public partial class Html : Java.Lang.Object
    {
        public static ISpanned FromHtml(string source)
        {
            string s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div)\b[^>]*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            return new SpannedString(WebUtility.HtmlDecode(Regex.Replace(s, @"\n{3,}", "\n\n").Trim('\n')));
        }
    }
}
