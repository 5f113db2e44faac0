using System;
using System.Globalization;
using System.Linq;

namespace ObbenixBCL.ISO11649
{
    /// <summary>
    /// The structured creditor reference of ISO 11649 ("RF", two check digits, up to 21 letters or
    /// digits). It is valid when, with the first four characters moved to the end and each letter
    /// turned into its number (A = 10 ... Z = 35), the number modulo 97 is 1.
    /// </summary>
    public static class CreditorReference
    {
        /// <summary>Whether the text (spaces allowed, any case) is a valid RF reference.</summary>
        public static bool ValidateRfReference(string reference)
        {
            string compact = (reference ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            if (compact.Length < 5 || compact.Length > 25 || !compact.StartsWith("RF", StringComparison.Ordinal)
                || !compact.All(c => (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z')))
                return false;
            return Modulo97(compact.Substring(4) + compact.Substring(0, 4)) == 1;
        }

        /// <summary>
        /// The RF reference of an invoice: its body is the kind digit, the party number and the
        /// invoice number, each number ten digits wide, e.g. kind 1, party 42, invoice 1001 gives
        /// RFxx 1 0000000042 0000001001.
        /// </summary>
        public static string CreateInvoiceRfReference(int invoiceNum, int partyNum, int kind)
        {
            string body = kind.ToString(CultureInfo.InvariantCulture) + partyNum.ToString("D10", CultureInfo.InvariantCulture)
                + invoiceNum.ToString("D10", CultureInfo.InvariantCulture);
            int checkDigits = 98 - Modulo97(body + "RF00");
            return "RF" + checkDigits.ToString("D2", CultureInfo.InvariantCulture) + body;
        }

        private static int Modulo97(string text)
        {
            // Digit by digit, so numbers of any length need no big integer.
            int remainder = 0;
            foreach (char c in text)
            {
                string digits = char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString(CultureInfo.InvariantCulture);
                foreach (char digit in digits)
                    remainder = (remainder * 10 + (digit - '0')) % 97;
            }
            return remainder;
        }
    }
}
