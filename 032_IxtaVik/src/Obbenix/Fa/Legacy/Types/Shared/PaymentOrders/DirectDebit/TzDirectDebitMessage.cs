/*
 * Holds four free-text message lines; each getter returns its line trimmed and then padded on the
 * right with spaces to 35 characters, or cut to its first 35, and ToString joins the four into 140
 * characters. Fields start as empty text, so an unset line comes back as padding only.
 */
using System;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
	public class TzDirectDebitMessage
    {
        public TzDirectDebitMessage()
        {
            m_message1 = String.Empty;
            m_message2 = String.Empty;
            m_message3 = String.Empty;
            m_message4 = String.Empty;
        }

        public String Message1
        {
            get
            {
                return TzDirectDebitRecord.GetStrFixLen(m_message1.Trim(), 35, " ", false);
            }
            // The raw value is stored, so a short value reads back padded to 35 characters rather
            // than exactly as set.
            set
            {
                m_message1 = value;
            }
        }

        public String Message2
        {
            get
            {
                return TzDirectDebitRecord.GetStrFixLen(m_message2.Trim(), 35, " ", false);
            }
            set
            {
                m_message2 = value;
            }
        }

        public String Message3
        {
            get
            {
                return TzDirectDebitRecord.GetStrFixLen(m_message3.Trim(), 35, " ", false);
            }
            set
            {
                m_message3 = value;
            }
        }

        public String Message4
        {
            get
            {
                return TzDirectDebitRecord.GetStrFixLen(m_message4.Trim(), 35, " ", false);
            }
            set
            {
                m_message4 = value;
            }
        }

        public override string ToString()
        {
            return Message1 + Message2 + Message3 + Message4;
        }

        private String m_message1;
        private String m_message2;
        private String m_message3;
        private String m_message4;
    }
}
