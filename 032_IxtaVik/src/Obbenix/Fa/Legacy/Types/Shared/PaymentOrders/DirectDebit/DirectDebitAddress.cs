/*
 * Holds a direct debit party's name, additional description, street, postal code and city, and
 * ToString lays them out as one fixed-width block of 35, 35, 35, 10 and 25 characters, 140 in all.
 * The constructor sets every field to empty text so the trimming getters and ToString work on a
 * fresh object.
 */
using System;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
	public class DirectDebitAddress
    {
        public DirectDebitAddress()
        {
            m_lastFirstName = String.Empty;
            m_additionalDescription = String.Empty;
            m_street = String.Empty;
            m_postalCode = String.Empty;
            m_city = String.Empty;
        }

        public String LastFirstName
        {
            get
            {
                return m_lastFirstName.Trim();
            }
            // Setters store the value untrimmed; only the name and description getters trim, while
            // street, postal code and city come back exactly as set.
            set
            {
                m_lastFirstName = value;
            }
        }

        public String AdditionalDescription
        {
            get
            {
                return m_additionalDescription.Trim();
            }
            set
            {
                m_additionalDescription = value;
            }
        }

        public String Street
        {
            get
            {
                return m_street;
            }
            set
            {
                m_street = value;
            }
        }

        public String PostalCode
        {
            get
            {
                return m_postalCode;
            }
            set
            {
                m_postalCode = value;
            }
        }

        public String City
        {
            get
            {
                return m_city;
            }
            set
            {
                m_city = value;
            }
        }

        /// <summary>
        /// Each part is trimmed, then right-justified with spaces by
        /// TzDirectDebitRecord.GetStrFixLen, so padding goes on the left and text longer than its
        /// width keeps its leftmost characters; a postal code of 4 characters after conversion gets
        /// 6 leading spaces.
        /// </summary>
        public override string ToString()
        {
            string retString = TzDirectDebitRecord.GetStrFixLen(m_lastFirstName.Trim(), 35, " ", true) +
                               TzDirectDebitRecord.GetStrFixLen(m_additionalDescription.Trim(), 35, " ", true) +
                               TzDirectDebitRecord.GetStrFixLen(m_street.Trim(), 35, " ", true) +
                               TzDirectDebitRecord.GetStrFixLen(PostalCode.Trim(), 10, " ", true) +
                               TzDirectDebitRecord.GetStrFixLen(City.Trim(), 25, " ", true);
            return retString;
        }

        private String m_street;
        private String m_postalCode;
        private String m_city;
        private String m_lastFirstName;
        private String m_additionalDescription;
    }
}
