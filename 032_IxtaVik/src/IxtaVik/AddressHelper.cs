/*
 * Splits a one-line address into street name and house number with a regular expression, where the
 * number is the last whitespace-separated token that contains a digit.
 */
using System.Text.RegularExpressions;

namespace IxtaVik
{
    public static class AddressHelper
    {
        public static bool GetStreetNameAndNumber(string address, out string name, out string number)
        {
            name = null;
            number = null;

            // The greedy street group leaves only the final token for the number: "Main Street
            // 12b" gives "Main Street" and "12b".
            var r = new Regex(@"^(?<street>.+)\s(?<num>\S*\d+\S*)$");
            var match = r.Match(address);
            if (match.Groups["street"].Success && match.Groups["num"].Success)
            {
                name = match.Groups["street"].Value;
                number = match.Groups["num"].Value;
                return true;
            }

            return false;
        }
    }
}
