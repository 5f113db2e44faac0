/*
 * Shared part of the transaction records: currency, country, amount, and sub-blocks for payee, end
 * beneficiary, information and order issuer. The sub-blocks are created in the constructor and
 * exposed read-only, so callers fill in their properties rather than replace them. ToString
 * appends to the common prefix the currency, the amount as 13 digits in cents, a space, the
 * currency again and the 2-char country.
 */
namespace EZAG
{
    public abstract class PaymentRecord : EZAGPaymentRecord
    {
        public PaymentRecord()
        {
            // Country defaults to CH. Currency has no default and must be set before the record is
            // added or rendered.
            m_country = Constants.ISO_COUNTRY_CODE;

            m_payeeAddress = new Address();
            m_endBeneficiaryAddress = new Address();
            m_informationBlock = new InformationBlock();
            m_orderIssuer = new Address();
        }

        public Address PayeeAddress
        {
            get
            {
                return m_payeeAddress;
            }
        }

        public Address EndBeneficiaryAddress
        {
            get
            {
                return m_endBeneficiaryAddress;
            }
        }

        public Address OrderIssuer
        {
            get
            {
                return m_orderIssuer;
            }
        }

        public InformationBlock InformationBlock
        {
            get
            {
                return m_informationBlock;
            }
        }



        public string Currency
        {
            get
            {
                // Cut or repeated to 3 chars without trimming. EZAGPaymentOrder.Add matches this
                // form against CurrencyUnit.IsoCode.
                return EZAGPaymentRecord.GetStrFixLen(m_currency, 3);
            }
            set
            {
                m_currency = value;
            }
        }

        public string Country
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_country, 2);
            }
            set
            {
                m_country = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return m_amount;
            }
            set
            {
                m_amount = value;
            }
        }


        public override string ToString()
        {
            return base.ToString() + Currency + EZAGPaymentRecord.GetAmountStr(this.Amount, 13) + Constants.SPACE + Currency + Country;
        }

        private string m_currency;
        private string m_country;
        private decimal m_amount;


        private Address m_payeeAddress;
        private Address m_endBeneficiaryAddress;
        private InformationBlock m_informationBlock;
        private Address m_orderIssuer;

    }
}
