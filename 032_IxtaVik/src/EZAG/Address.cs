/*
 * Holds one party's address and renders it as fixed-width text. Each getter trims the stored value
 * and left-justifies it with spaces through EZAGPaymentRecord.GetStrFixLen: Name, SuppDesignator
 * and Street to 35 chars, PostalCode to 10 and City to 25. ToString joins them into one 140-char
 * block, which the payment records embed for payee, end beneficiary and order issuer.
 */
namespace EZAG
{
    public class Address
    {
        /// <summary>
        /// Starting every part empty lets the getters call Trim on parts that were never set.
        /// </summary>
        public Address()
        {
            m_name = string.Empty;
            m_suppDisignator = string.Empty;
            m_street = string.Empty;
            m_postalCode = string.Empty;
            m_city = string.Empty;
        }


        public string Name
        {
            get
            {
                // A value longer than 35 chars after trimming is cut to its first 35. The stored
                // value itself stays untrimmed.
                return EZAGPaymentRecord.GetStrFixLen(m_name.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_name = value;
            }
        }

        public string SuppDesignator
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_suppDisignator.Trim(), 35, Constants.SPACE, false);
            }
            set
            {
                m_suppDisignator = value;
            }

        }

        public string Street
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_street.Trim(), 35, Constants.SPACE, false);
            }

            set
            {
                m_street = value;
            }
        }

        public string PostalCode
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_postalCode.Trim(), 10, Constants.SPACE, false);
            }

            set
            {
                m_postalCode = value;
            }
        }

        public string City
        {
            get
            {
                return EZAGPaymentRecord.GetStrFixLen(m_city.Trim(), 25, Constants.SPACE, false);
            }

            set
            {
                m_city = value;
            }
        }


        public override string ToString()
        {

            return Name + SuppDesignator + Street + PostalCode + City;
        }


        private string m_name;
        private string m_suppDisignator;
        private string m_street;
        private string m_postalCode;
        private string m_city;
    }
}
