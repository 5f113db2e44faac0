using System.Linq;

namespace IxtaVik
{
    public static class PartyHelper
    {
        /// <summary>
        /// Weights for the first eight digits. The ninth digit is the mod-11 check digit.
        /// </summary>
        private static readonly byte[] UID_multipliers = new byte[] { 5, 4, 3, 2, 7, 6, 5, 4 };

        /// <summary>
        /// The payment types that replace a default which is no longer supported (the payment slips
        /// before the QR bill): the QR bill for receivables, a transfer to the IBAN for payables.
        /// </summary>
        public static TzPaymentType DefDebitPaytype => TzPaymentType.QR;

        public static TzPaymentType DefCreditPaytype => TzPaymentType.IBAN;

        public static bool IsValidUID(string uid)
        {
            // An empty or null ID counts as valid, so an optional field can pass.
            if (string.IsNullOrEmpty(uid)) return true;

            if (uid.Length != 9 || uid.Any(c => !char.IsDigit(c)))
                return false;

            int sum = 0;
            int tmp;

            for (int i = 0; i < 8; i++)
                sum += ((byte)char.GetNumericValue(uid[i])) * UID_multipliers[i];

            tmp = sum % 11;
            // For example, a sum of 100 gives 100 % 11 = 1 and a check digit of 10. One digit can
            // never equal 10, so that ID always fails.
            if (tmp > 0)
                tmp = 11 - tmp;

            return tmp == (int)char.GetNumericValue(uid[8]);
        }
    }
}
