/*
 * Header record of an order: the common prefix with type T00 and the fixed transaction number
 * "000000", followed by 650 spaces.
 */
namespace EZAG
{
    public class PaymentRecord00 : EZAGPaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T00;
            }
        }

        internal override string TransactionNum
        {
            get
            {
                return "000000";
            }
        }


        public override string ToString()
        {
            return base.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 650);
        }
    }
}
