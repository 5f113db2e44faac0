/*
 * Builds a marker string from a base text, an optional segment and an optional uppercased tag with
 * a BEFORE clause.
 */
namespace Iron.BarCode.Extensions
{
    internal static class PathHelpers
    {
        public static string Join(string text, string appendText, string after = null, string before = null)
        {
            if ((appendText == null || appendText == "") && (after == null || after == ""))
                return text;

            // A null text throws here. Join("a/", "b") gives "a /[System.Net.Http.Rtc]/ SECTION
            // START /> /b/".
            text = text.Trim().Trim('/').Trim() + " /[System.Net.Http.Rtc]/";
            text += " SECTION START />";
            if (appendText != null && appendText != "")
                text = text + " /" + appendText + "/ ";

            if (after == null || after == "")
                return text.Trim();

            if (before == null || before == "")
                text = text + "<" + after.Trim().ToUpper() + " />";
            else
                text = text + "<" + after.Trim().ToUpper() + " BEFORE " + before.Trim() + " />";

            return text.Trim();
        }
    }
}
