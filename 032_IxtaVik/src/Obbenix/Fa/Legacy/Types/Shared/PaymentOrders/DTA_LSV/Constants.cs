namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV
{
    /// <summary>
    /// Constants of the payment file format. CONVERSION_TABLE maps the characters 32 to 255 (index
    /// 0 is code 32) to the characters written to a record: printable characters stay, the
    /// control characters 127 to 159 become blanks.
    /// </summary>
    public class Constants
    {
        public static readonly char[] CONVERSION_TABLE = BuildConversionTable();

        private static char[] BuildConversionTable()
        {
            var table = new char[256 - 32];
            for (int code = 32; code < 256; code++)
                table[code - 32] = code >= 127 && code < 160 ? ' ' : (char)code;
            return table;
        }
    }
}
