using System.Collections.Generic;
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

        /// <summary>
        /// The pay method assignments of one party for one payment direction keep exactly one
        /// default: with none the first becomes the default, with several only the first stays
        /// one. Each changed assignment is written (its isDefault only); fixedCount tells how many.
        /// </summary>
        public static TzCommandError CheckAndFixPaymethodDefaults(IDBManager dbm, IList<TzDataRow> assignments, out int fixedCount)
        {
            fixedCount = 0;
            if (assignments.Count == 0)
                return TzCommandError.NoError;
            TzDataRow keep = assignments.FirstOrDefault(a => a[TzPayMethodFilter.isDefault].BooleanValue) ?? assignments[0];
            foreach (TzDataRow assignment in assignments)
            {
                bool isDefault = assignment == keep;
                if (assignment[TzPayMethodFilter.isDefault].BooleanValue == isDefault)
                    continue;
                assignment[TzPayMethodFilter.isDefault].Value = isDefault;
                dbm.DataRow = assignment;
                dbm.SetUpdFilter(TzPayMethodFilter.isDefault)
                    .AddCriteria(TzPayMethodFilter.partyFID, TzSQLOperator.Equal, assignment[TzPayMethodFilter.partyFID].IntValue)
                    .AddCriteria(TzPayMethodFilter.paymentDirection, TzSQLOperator.Equal, assignment[TzPayMethodFilter.paymentDirection].IntValue)
                    .AddCriteria(TzPayMethodFilter.PayMethodFID, TzSQLOperator.Equal, assignment[TzPayMethodFilter.PayMethodFID].IntValue);
                TzCommandError err = dbm.dbUpdate();
                if (err != TzCommandError.NoError)
                    return err;
                fixedCount++;
            }
            return TzCommandError.NoError;
        }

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
