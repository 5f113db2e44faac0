/*
 * Base for direct debit records: GetString builds a 50-character prefix shared by every record
 * type, then appends the subclass's OnGetString. The static GetStrFixLen helpers, also used by the
 * address, message and header classes, pass text through IxtaVik.Impl.Util.getConvertedString and
 * force it to an exact width, cutting long text and padding short text.
 */
using System;
using System.Globalization;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
	public abstract class TzDirectDebitRecord
    {
        private Int32 m_orderNum;
        private DateTime m_dueDate = DateTime.Now;
        private string m_customerNum = string.Empty;
        private Int32 m_transactionSerialNum;

        public TzDirectDebitRecord()
            : base()
        { }

        public DateTime DueDate
        {
            get
            {
                return m_dueDate;
            }
            set
            {
                m_dueDate = value;
            }
        }

        public Int32 OrderNum
        {
            get
            {
                return m_orderNum;
            }
            set
            {
                m_orderNum = value;
            }
        }

        public string CustomerNum
        {
            get
            {
                return m_customerNum;
            }
            set
            {
                m_customerNum = value;
            }
        }

        public Int32 TransactionSerialNum
        {
            get
            {
                return m_transactionSerialNum;
            }
            set
            {
                m_transactionSerialNum = value;
            }
        }

        abstract protected string OnGetString();
        abstract public TzDirectDebitPaymentRecordType TrasnactionType { get; }

        public override string ToString()
        {
            return GetString();
        }

        public string GetString()
        {
            // The prefix widths are 3, 6, 5, 1, 1, 8, 9, 2, 2, 6, 2, 1 and 4; values that are too
            // long keep their leftmost characters, so order number 123 becomes "12". The check
            // digit is computed over the customer number already padded to 5 characters, with
            // TzCommandError.CHECK_DIGIT_INVALID_SENDER_ID passed along.
            return "036" +
                     m_dueDate.ToString("yyMMdd") + //ExpirationDate
                     GetStrFixLen(m_customerNum, 5, " ", true) + // Sender Id
                     GetStrFixLen(Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRCheckDigit.GetCheckDigit(GetStrFixLen(m_customerNum, 5, " ", true), IxtaVik.TzCommandError.CHECK_DIGIT_INVALID_SENDER_ID).ToString(), 1) +
                     "1" +
                     GetStrFixLen("0", 8, "0", false) +    // Date of signing the agreement ("00000000")
                     GetStrFixLen("0", 9, "0", false) +    // There is constant digit of "000000000"
                     GetStrFixLen(m_orderNum.ToString(), 2, "0", true) +  // Sequential number for the number of payment orders
                     GetStrFixLen(((int)TrasnactionType).ToString(), 2, "0", true) +    // Record type on of "05", "06", "07" - or manual data input ("56","57","58")
                     GetStrFixLen(m_transactionSerialNum.ToString(), 6, "0", true) +    // Sequential number starting from "01"
                     GetStrFixLen("0", 2, "0", false) +    // There is constant digit of "00" for transaction type
                     GetStrFixLen("0", 1, "0", false) +    // There is constant digit "0" for Reject Flag
                     GetStrFixLen("0", 4, "0", false) +    // There is constant digit of "0000" for Reject Code
                     OnGetString();
        }

        /// <summary>
        /// Formats to two decimals with a comma separator and no grouping, drops the comma and
        /// left-pads with zeros; 12.5 gives "12,50", then "1250", which is then padded with leading
        /// zeros to the requested length.
        /// </summary>
        protected string GetAmountString(decimal amount, Int32 length)
        {
            NumberFormatInfo numeric = new NumberFormatInfo();
            numeric.NumberDecimalSeparator = ",";
            numeric.NumberGroupSeparator = "";
            string amountStr = amount.ToString("0.00", numeric);
            return GetStrFixLen(amountStr.Replace(",", ""), length, "0", true);
        }

        protected static String GetConvertedString(String inputString)
        {
            return IxtaVik.Impl.Util.getConvertedString(inputString);
        }

        /// <summary>
        /// Converts the text, treating empty input as one space, then repeats it until it reaches
        /// the length and cuts there, so a converted "ab" with length 5 yields "ababa". It builds
        /// the fill for the four-argument overload.
        /// </summary>
        internal static String GetStrFixLen(String inputString, Int32 lenght)
        {
            if (inputString == String.Empty)
            {
                inputString = " ";
            }
            inputString = GetConvertedString(inputString);

            String tempString = inputString;

            while (tempString.Length < lenght)
                tempString += inputString;

            return (tempString.Substring(0, lenght));
        }

        public static String GetStrFixLen(String inputString, Int32 lenght, string stringToFill, bool isRightJustified)
        {
            inputString = GetConvertedString(inputString);
            // Text at or over the length keeps its first characters, so the result always has
            // exactly the requested length.
            if (inputString.Length >= lenght)
            {
                return (inputString.Substring(0, lenght));
            }
            else
            {
                String tempString = inputString;

                if (isRightJustified)
                {
                    // Right-justified: a fill block of the missing width goes in front, so "42" at
                    // length 6 with fill "0" becomes four fill characters plus "42"; Math.Abs only
                    // sees a positive difference here because the input is shorter.
                    tempString = GetStrFixLen(stringToFill, Math.Abs(inputString.Length - lenght));
                    tempString += inputString;
                }
                else
                {
                    // Left-justified: the fill is appended until the length is reached, and the
                    // final Substring trims any overshoot from a multi-character fill.
                    while (tempString.Length < lenght)
                        tempString += stringToFill;
                }

                return (tempString.Substring(0, lenght));
            }
        }
    }
}
