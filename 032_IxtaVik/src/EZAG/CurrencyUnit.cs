/*
 * Accumulates the transaction count and amount for one currency of the total record. It renders
 * them as a 22-char block: the 3-char ISO code, a 6-digit count and a 13-digit amount in cents.
 */
using System;

namespace EZAG
{

    public class CurrencyUnit
    {
        public CurrencyUnit()
        {
            // Counters start at "0" because EZAGPaymentOrder.Add parses them before adding.
            // m_isoCode has no default and must be set first.
            m_numberOfTransactions = "0";
            m_amount = "0";
        }

        public string IsoCode
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_isoCode.Trim(), 3);
            }
            set
            {
                m_isoCode = value;
            }
        }

        public string NumberOfTransactions
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_numberOfTransactions.Trim(), 6, Constants.ZERO, true);
            }
            set
            {
                m_numberOfTransactions = value;
            }
        }


        public string Amount
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_amount.Trim(), 11, Constants.ZERO, true);
            }
            set
            {
                m_amount = value;
            }
        }



        public override string ToString()
        {
            // Example: code CHF, count "2" and amount "150.75" give "CHF" + "000002" +
            // "0000000015075".
            return IsoCode + NumberOfTransactions + EZAGPaymentRecord.GetAmountStr(Convert.ToDecimal(Amount), 13);
        }

        private string m_isoCode;
        private string m_numberOfTransactions;
        private string m_amount;
    }
}
