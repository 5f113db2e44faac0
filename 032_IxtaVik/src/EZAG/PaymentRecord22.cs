/*
 * Transaction record of type T22. After the shared part it writes the payee account (9), 6 spaces
 * and the end beneficiary account (35). Then come the payee, end beneficiary and information
 * blocks, 4 spaces, the order issuer block and 14 trailing spaces.
 */
namespace EZAG
{
    public class PaymentRecord22 : PaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T22;
            }
        }

        public string EndBeneficiaryAccountNum
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_benficiaryAccountNum.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_benficiaryAccountNum = value;
            }
        }



        public string PayeeAccountNum
        {
            get
            {
                // Normalised only on read, so the raw value is stored. Neither account field has a
                // default, so both must be set before ToString.
                return ExtractAccountNum(m_payeeAccountNum.Trim());
            }

            set
            {
                m_payeeAccountNum = value;
            }
        }

        public override string ToString()
        {
            return base.ToString() + PayeeAccountNum + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 6) + EndBeneficiaryAccountNum + PayeeAddress.ToString() + EndBeneficiaryAddress.ToString() + InformationBlock.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 3) + Constants.SPACE + OrderIssuer.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 14);
        }
        private string m_payeeAccountNum;
        private string m_benficiaryAccountNum;
    }
}
