/*
 * Base class for every fixed-width record line. It holds the fields common to all record types and
 * builds the shared prefix in ToString. It also supplies the static pad, cut and normalise helpers
 * that the other types call. Subclasses provide TransactionType and append their own fields after
 * base.ToString().
 */
using System;
using IxtaVik;
using IxtaVik.Impl;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;

namespace EZAG
{
    public abstract class EZAGPaymentRecord
    {

        public EZAGPaymentRecord() { }

        public virtual DateTime DueDate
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

        internal virtual string TransactionNum
        {
            get
            {
                // Zero-padded on the left to 6, so "12" becomes "000012". EZAGPaymentOrder.Add
                // parses this padded form back to a number.
                return GetStrFixLen(m_transactionNum, 6, Constants.ZERO, true);
            }
            set
            {
                m_transactionNum = value;
            }
        }


        public virtual PAYMENT_TYPE PaymentType
        {
            get
            {
                return m_paymentType;
            }
            set
            {
                m_paymentType = value;
            }
        }

        public virtual string DebitAccountNum
        {
            get
            {
                // The setter has already normalised the value. A second pass leaves a 9-char
                // result unchanged because it has no hyphen. The field has no default, so it must
                // be set before it is read.
                return ExtractAccountNum(m_debitAccountNum.Trim());
            }
            set
            {
                m_debitAccountNum = ExtractAccountNum(value.Trim());
            }
        }



        public virtual string ChargeAccountNum
        {
            get
            {
                return ExtractAccountNum(m_chargeAccountNum.Trim());
            }
            set
            {
                m_chargeAccountNum = ExtractAccountNum(value.Trim());
            }
        }

        public virtual string OrderNum
        {
            get
            {
                // Right-justified with zeros to 2, so "5" becomes "05". Longer input keeps only
                // its first two chars.
                return GetStrFixLen(m_orderNum, 2, Constants.ZERO, true);
            }
            set
            {
                m_orderNum = value;
            }
        }

        protected string GetClearingNum(string swift, string clearingNum)
        {
            swift = swift.Trim();
            clearingNum = clearingNum.Trim();
            // A non-empty SWIFT value takes precedence and is returned trimmed, without padding.
            if (swift != string.Empty)
            {
                return swift;
            }
            else
            {
                // Otherwise the code is "08", then the clearing number zero-padded to 5, then its
                // check digit, then a check digit over those 8 chars: 9 chars in all.
                // CHECK_DIGIT_INVALID_CLEARING_NUM is passed as the error code.
                string swift12 = "08" + GetStrFixLen(clearingNum, 5, Constants.ZERO, true) + ESRCheckDigit.GetCheckDigit(clearingNum, TzCommandError.CHECK_DIGIT_INVALID_CLEARING_NUM);
                return swift12 + ESRCheckDigit.GetCheckDigit(swift12, TzCommandError.CHECK_DIGIT_INVALID_CLEARING_NUM);
            }
        }


        public override string ToString()
        {

            // Field order: file id, yyMMdd date, five zeros, control char, debit and charge
            // accounts (9 each), order number (2), transaction type (2), transaction number (6),
            // two zeros, payment type, four zeros. The 2-char type comes from the repeating
            // overload, not from zero padding.
            return Constants.FILE_ID + m_dueDate.ToString(Constants.DATE_FORMAT) + GetStrFixLen(Constants.ZERO, 5) + Constants.CONTROL_CHAR + DebitAccountNum + ChargeAccountNum + OrderNum + GetStrFixLen(((int)TransactionType).ToString(), 2) + TransactionNum + GetStrFixLen(Constants.ZERO, 2) + ((int)PaymentType).ToString() + GetStrFixLen(Constants.ZERO, 4);
        }




        /// <summary>
        /// Doubles the converted input until it is long enough, then cuts it to the length. For
        /// example, "0" with 5 goes "0", "00", "0000", "00000000" and returns "00000". Longer input
        /// keeps its leftmost chars.
        /// </summary>
        internal static string GetStrFixLen(string inputString, int lenght)
        {

            inputString = GetConvertedString(inputString);

            while (lenght > inputString.Length)
            {
                //repeat the input
                inputString += inputString;
            }


            //chop
            return inputString.Substring(0, lenght);
        }

        internal static string GetConvertedString(string inputString)
        {
            return Util.getConvertedString(inputString);
        }

        /// <summary>
        /// Right-justified, the fill goes in front: "42", 6, "0" gives "000042". Left-justified,
        /// the fill is appended: "AB", 4, " " gives "AB  ". The result always has exactly the
        /// requested length.
        /// </summary>
        internal static string GetStrFixLen(string inputString, int lenght, string stringToFill, bool isRightJustified)
        {

            inputString = GetConvertedString(inputString);


            string tmpString;
            if (isRightJustified)
            {
                // Pad length is the gap between input and target; when the input is longer, no
                // fill is added and the final Substring cuts the input.
                tmpString = GetStrFixLen(stringToFill, Math.Max(0, lenght - inputString.Length));
                tmpString += inputString;
            }
            else
                tmpString = inputString;

            while (lenght > tmpString.Length)
            {
                //append fill string
                tmpString += stringToFill;
            }

            //chop
            return tmpString.Substring(0, lenght);
        }




        /// <summary>
        /// Keeps only the digits of the two-decimal text, so the separator and any sign are
        /// dropped, then zero-pads on the left. For example, 1234.5 at length 13 gives
        /// "0000000123450".
        /// </summary>
        internal static string GetAmountStr(decimal amount, int lenght)
        {

            // Rounding to two places keeps trailing digits consistent, for example 12.5 prints as
            // "1250" and 12 prints as "1200".
            decimal roundedAmount = Decimal.Round(amount, 2);
            string inputString = roundedAmount.ToString("F2");


            string validChars = "0123456789";

            string retVal = string.Empty;

            foreach (char myChar in inputString)
            {
                if (validChars.IndexOf(myChar) != -1)
                    retVal += myChar;
            }
            return GetStrFixLen(retVal, lenght, Constants.ZERO, true);

        }

        /// <summary>
        /// Always yields 9 chars. For three hyphen parts with a 2-char first part and a 1-char last
        /// part, the middle part is zero-padded to 6: "01-2345-6" gives "010023456". Other
        /// three-part input is joined and zero-padded to 9. Any other input loses its hyphens and
        /// is zero-padded, so "12345" gives "000012345".
        /// </summary>
        protected string ExtractAccountNum(string strAccount)
        {
            string[] token = strAccount.Split('-');

            if (token.Length == 3)
            {
                if (token[0].Length == 2 && token[2].Length == 1)
                {
                    return token[0] + GetStrFixLen(token[1], 6, Constants.ZERO, true) + token[2];
                }
                else
                {
                    return GetStrFixLen(token[0] + token[1] + token[2], 9, Constants.ZERO, true);
                }
            }
            else
            {
                return GetStrFixLen(strAccount.Replace("-", ""), 9, Constants.ZERO, true);
            }
        }

        /// <summary>
        /// Each concrete record returns its own type code, which ToString writes into the prefix.
        /// </summary>
        public abstract TRANSACTION_TYPE TransactionType { get; }

        private DateTime m_dueDate;
        private string m_debitAccountNum;
        private string m_chargeAccountNum;
        private string m_orderNum;
        private string m_transactionNum;
        private PAYMENT_TYPE m_paymentType;


    }
}
