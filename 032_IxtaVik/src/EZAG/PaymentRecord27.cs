/*
 * Transaction record of type T27. After the shared part it writes a 15-char clearing number and a
 * 35-char end beneficiary account, then the address and information blocks and 14 trailing spaces.
 * The clearing number must be set before ToString, through SetClearingNum or the setter.
 */
namespace EZAG
{
    public class PaymentRecord27 : PaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T27;
            }
        }

        public string ClearingNumber
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_clearNum.Trim(), 15, Constants.SPACE, false);
            }
            set
            {
                m_clearNum = value;
            }
        }

        public AccountType AccountType
        {
            get
            {
                return m_accountType;
            }
            set
            {
                m_accountType = value;
            }
        }

        public string EndBeneficiaryAccountNum
        {
            get
            {
                // Only yellowAccount numbers are normalised to the 9-char form, and the result is
                // written back into the field. IPI_IBAN and every other type keep the text as set.
                switch (m_accountType)
                {
                    case AccountType.IPI_IBAN:
                        break;
                    case AccountType.yellowAccount:
                        m_endBeneficiaryAccountNum = ExtractAccountNum(m_endBeneficiaryAccountNum.Trim());
                        break;
                    default:
                        break;
                }
                return EZAGPaymentRecord.GetStrFixLen(m_endBeneficiaryAccountNum.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_endBeneficiaryAccountNum = value;
            }
        }

        /// <summary>
        /// Stores the trimmed SWIFT value if one is given, otherwise the 9-char code computed by
        /// GetClearingNum. ClearingNumber then left-justifies it to 15.
        /// </summary>
        public void SetClearingNum(string swift, string clearingNum)
        {
            m_clearNum = GetClearingNum(swift, clearingNum);
        }

        public override string ToString()
        {
            return base.ToString() + ClearingNumber + EndBeneficiaryAccountNum + PayeeAddress?.ToString() + EndBeneficiaryAddress?.ToString() + InformationBlock?.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 3) + Constants.SPACE + OrderIssuer?.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 14);
        }

        private string m_clearNum;
        private string m_endBeneficiaryAccountNum;
        private AccountType m_accountType;
    }
}
