/*
 * Turns text into an HTML-encoded string handed on to mqjfdy, and holds a nested class of
 * attribute-tagged string constants.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbbpqs : wbbpqj
    {
        private static string mqjfdz(string text)
        {
            int flag;
            if (string.IsNullOrWhiteSpace(text))
            {
                flag = 0;
            }
            else
            {
                flag = 1;
            }
            // Null, empty or whitespace-only input returns an empty string and never reaches
            // mqjfdy.
            if (flag == 0)
            {
                return string.Empty;
            }
            // Encoding runs first, so mqjfdy receives text with characters such as < and & already
            // escaped.
            return mqjfdy(System.Net.WebUtility.HtmlEncode(text));
        }
        internal class hxydez : wbbppz
        {
            [wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnq, wxvvtz = "XML")]
            public const string vvseri = "/Subtype";
            [wbbppn(wbbppm.sdgpmr | wbbppm.sdgpnq, wxvvtz = "Metadata")]
            public const string vvserj = "/Type";
        }
    }
}
