/*
 * Total record of an order, type T97. It writes the common prefix, then the 22-char CurrencyUnit
 * blocks built by EZAGPaymentOrder.Add, left-justified with zeros to 330 chars, then 320 spaces.
 * At most 15 currencies fit in the 330 chars.
 */
using System.Collections;

namespace EZAG
{
    internal class PaymentRecord97 : EZAGPaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T97;
            }
        }

        internal ArrayList CurrencyList = new ArrayList();

        public override string ToString()
        {
            string currencyString = string.Empty;

            foreach (CurrencyUnit unit in CurrencyList)
            {
                currencyString += unit.ToString();
            }
            return base.ToString() + EZAGPaymentRecord.GetStrFixLen(currencyString, 330, Constants.ZERO, false) + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 320);
        }
    }
}
