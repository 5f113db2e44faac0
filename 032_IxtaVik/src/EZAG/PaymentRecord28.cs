/*
 * Transaction record of type T28. After the shared part it writes 2 spaces, the ESR customer
 * number (9), the reference number zero-padded on the left to 27, and 590 spaces.
 */
namespace EZAG
{
    public class PaymentRecord28 : PaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T28;
            }
        }

        public string ESRCustomerNumber
        {
            get
            {
                return ExtractAccountNum(m_esrCustomerNum.Trim());
            }
            set
            {
                // Normalised when set and again when read. The second pass leaves the 9-char form
                // unchanged.
                m_esrCustomerNum = ExtractAccountNum(value.Trim());
            }
        }

        public string ESRReferenceNumber
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_refernceNum.Trim(), 27, Constants.ZERO, true);
            }
            set
            {
                m_refernceNum = value;
            }
        }





        public override string ToString()
        {
            return base.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 2) + ESRCustomerNumber + ESRReferenceNumber + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 35) + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 555);
        }


        private string m_esrCustomerNum;
        private string m_refernceNum;

    }
}
