/*
 * Shared literals for the record layout: file id, yyMMdd date pattern, zero and space fill,
 * control character and default country.
 */
namespace EZAG
{
    public class Constants
    {
        public Constants()
        {
        }
        public static string FILE_ID = "036";

        public static string DATE_FORMAT = "yyMMdd";

        public static string ZERO = "0";

        public static string SPACE = " ";

        public static string CONTROL_CHAR = "1";

        public static string ISO_COUNTRY_CODE = "CH";
    }
}
