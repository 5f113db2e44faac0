/*
 * Classifies a payslip code line as ESR, RoterESPost or RoterESBank by the pattern of '>' and '+'
 * markers, and fills the matching account, code and bank fields. Parse cleans the text and cuts it
 * into segments at each marker. For the ESR pattern it hands the original text to ESRNumber, so
 * ESRNumber's check digits decide validity. CreateReader and IsValid turn any failure into null or
 * false.
 */
using System;
using System.Collections.Generic;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
    public class PayslipReader
    {
        private bool _ignoreAmountErrors;

        public static bool IsValid(string payslipCode, bool ignoreAmountErrors = false)
        {
            return CreateReader(payslipCode, ignoreAmountErrors) != null;
        }

        public static PayslipReader CreateReader(string payslipCode, bool ignoreAmountErrors = false)
        {
            try
            {
                return new PayslipReader(payslipCode, ignoreAmountErrors);
            }
            catch
            {
                return null;
            }
        }

        public TzPaymentType PaymentType { get; private set; }
        public string BankNum { get; set; } = string.Empty;
        public string BankAccountNum { get; private set; } = string.Empty;
        public string PayslipCode { get; private set; } = string.Empty;
        public string NotUniquePayslipCode { get; private set; } = string.Empty;
        private string payslip = string.Empty;
        private readonly string m_correctSymbols = "0123456789<>+";
        /// <summary>
        /// Parsing runs immediately, so any failure, including a null payslip, throws from the
        /// constructor.
        /// </summary>
        public PayslipReader(string payslip, bool ignoreAmountErrors = false)
        {
            _ignoreAmountErrors = ignoreAmountErrors;

            this.payslip = payslip.Trim();
            Parse();
        }

        private void Parse()
        {
            var intialPayslip = payslip;
            payslip = payslip.Replace(" ", "");

            if (payslip == string.Empty)
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }
            // A single leading '-' is dropped; the code must then end with '>' and hold only
            // digits, '<', '>' and '+'.
            if (payslip[0] == '-')
            {
                payslip = payslip.Remove(0, 1);
            }
            if (payslip[payslip.Length - 1] != '>')
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }
            foreach (var t in payslip)
            {
                if (m_correctSymbols.IndexOf(t.ToString()) == -1)
                {
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                }
            }
            // segments holds the parts before each marker. endsAtPlus records whether each segment
            // ended at '+' (true) or '>' (false).
            var segments = new List<string>();
            var endsAtPlus = new List<bool>();
            while (payslip.IndexOf('>') != -1 || payslip.IndexOf('+') != -1)
            {
                var plusIndex = payslip.IndexOf('+');
                var closeIndex = payslip.IndexOf('>');
                // Takes the earlier marker, or the only one present when the other index is -1.
                // For example, "AAA>RRR+PPP>" yields segments AAA, RRR and PPP with flags false,
                // true, false. The earlier check for a final '>' means nothing remains after the
                // loop.
                var i = Math.Min(plusIndex, closeIndex) == -1 ? Math.Max(plusIndex, closeIndex) : Math.Min(plusIndex, closeIndex);
                var substr = payslip.Substring(0, i);
                segments.Add(substr);
                endsAtPlus.Add(i==plusIndex);
                payslip = payslip.Remove(0, i + 1);
            }
            if (segments.Count == 3 && endsAtPlus[0] == false && endsAtPlus[1] == true && endsAtPlus[2] == false)
            {
                // In the ESR pattern the middle segment must have at least six characters.
                if(segments[1].Length < 6) throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                BankAccountNum = segments[2];
                PayslipCode = segments[2] + segments[1].Substring(0, 6);
                // ESRNumber receives the trimmed text from before spaces and '-' were removed, and
                // its own character filter drops them; its exceptions propagate. The code it
                // derives replaces the earlier value, falling back to the reference when no party
                // number exists.
                var esrNumber = new ESRNumber(intialPayslip, _ignoreAmountErrors);
                PayslipCode = esrNumber.UniquePartyNum != string.Empty ? esrNumber.UniquePartyNum : esrNumber.PartyNum;
                NotUniquePayslipCode = esrNumber.PartyNum;
                if (PayslipCode == string.Empty) PayslipCode = esrNumber.ReferenceNum;
                PaymentType = TzPaymentType.ESR;
            }
            else if (segments.Count == 1 && endsAtPlus[0] == false)
            {
                // A single segment before '>', such as "123456789>", serves as both account and
                // code.
                BankAccountNum = segments[0];
                PayslipCode = segments[0];
                PaymentType = TzPaymentType.RoterESPost;
            }
            else if (segments.Count == 2 && endsAtPlus[0] == true && endsAtPlus[1] == false)
            {
                // The bank form needs at least seven characters so that indexes 2 to 6 exist;
                // leading zeros of that slice are then removed, so 00123 gives BankNum 123.
                if(segments[1].Length<7)
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                PayslipCode = segments[1];
                PaymentType = TzPaymentType.RoterESBank;

                BankNum = PayslipCode.Substring(2, 5);
                while (BankNum.Length > 0 && BankNum[0] == '0') BankNum = BankNum.Remove(0, 1);
            }
            else
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }
        }
    }
}
