/*
 * Transaction record of type T37, laid out like type 27 except that the 3-char slot before the
 * order issuer holds the fee charge type. The end beneficiary account is written as set,
 * left-justified to 35, with no account-type normalisation.
 */
using System;
using IxtaVik;

namespace EZAG
{
    public class PaymentRecord37 : PaymentRecord
    {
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

        public string EnBeneficiaryAccountNum
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_endBeneficiaryAccountNum.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_endBeneficiaryAccountNum = value;
            }
        }


        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T37;
            }
        }

        public TzEZAGFeeChargeType FeeChargeType
        {
            get
            {
                return m_feeChargeType;
            }
            set
            {
                m_feeChargeType = value;
            }
        }


        public void SetClearingNum(string swift, string clearingNum)
        {
            m_clearNum = GetClearingNum(swift, clearingNum);
        }


        public override string ToString()
        {
            // The fee charge text from TzAttributProvider.ToText is right-justified with spaces to
            // 3, or cut to its first 3 chars.
            return base.ToString() + ClearingNumber + EnBeneficiaryAccountNum + PayeeAddress?.ToString() + EndBeneficiaryAddress?.ToString() + InformationBlock?.ToString() + EZAGPaymentRecord.GetStrFixLen(TzAttributProvider.ToText(m_feeChargeType), 3, Constants.SPACE, true) + Constants.SPACE + OrderIssuer?.ToString() + EZAGPaymentRecord.GetStrFixLen(Constants.SPACE, 14);
        }

        private string m_clearNum;
        private string m_endBeneficiaryAccountNum;
        /// <summary>
        /// Defaults to Payee, so a record whose fee type is never set still renders that value.
        /// </summary>
        private TzEZAGFeeChargeType m_feeChargeType = TzEZAGFeeChargeType.Payee;

    }
}
