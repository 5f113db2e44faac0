/*
 * Transaction record of type T24. It has no account or clearing fields: 49 spaces and a one-char
 * note come before the address and information blocks, followed by 14 spaces.
 */
namespace EZAG
{
    public class PaymentRecord24 : PaymentRecord
    {
        bool m_personToPerson;

        public PaymentRecord24(bool personToPerson)
        {
            m_personToPerson = personToPerson;
        }

        /// <summary>
        /// "1" when the record was built as person-to-person, otherwise a space.
        /// </summary>
        public string NOTE
        {
            get
            {
                if (m_personToPerson)
                    return "1";
                else
                    return Constants.SPACE;
            }
        }


        public override TRANSACTION_TYPE TransactionType
        {
            get
            {
                return TRANSACTION_TYPE.T24;
            }
        }

        public override string ToString()
        {
            return base.ToString() + GetStrFixLen(Constants.SPACE, 15) + GetStrFixLen(Constants.SPACE, 34) + NOTE + PayeeAddress?.ToString() + EndBeneficiaryAddress?.ToString() + InformationBlock?.ToString() + GetStrFixLen(Constants.SPACE, 3) + Constants.SPACE + OrderIssuer?.ToString() + GetStrFixLen(Constants.SPACE, 14);
        }
    }
}
