using System;
using System.Collections.Generic;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
    /// <summary>
    /// Classifies a slip code by its marker pattern as an ESR, red post or red bank slip.
    /// </summary>
    public class PayslipReader
    {
        private bool _ignoreAmountErrors;

        /// <summary>
        /// Any exception while parsing counts as invalid.
        /// </summary>
        public static bool IsValid(string payslipCode, bool ignoreAmountErrors = false)
        {
            return CreateReader(payslipCode, ignoreAmountErrors) != null;
        }

        /// <summary>
        /// Returns null instead of throwing.
        /// </summary>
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
            // One leading '-' is allowed and dropped.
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
            // result1 holds the segments before each marker. result2 records whether each segment
            // ended at '+' (true) or '>' (false).
            var result1 = new List<string>();
            var result2 = new List<bool>();
            while (payslip.IndexOf('>') != -1 || payslip.IndexOf('+') != -1)
            {
                var i1 = payslip.IndexOf('+');
                var i2 = payslip.IndexOf('>');
                // Picks the nearest marker that exists; -1 means that marker is absent.
                var i = Math.Min(i1, i2) == -1 ? Math.Max(i1, i2) : Math.Min(i1, i2);
                var substr = payslip.Substring(0, i);
                result1.Add(substr);
                result2.Add(i==i1);
                payslip = payslip.Remove(0, i + 1);
            }
            // ESR pattern is "seg>seg+seg>". The middle segment needs at least 6 characters.
            if (result1.Count == 3 && result2[0] == false && result2[1] == true && result2[2] == false)
            {
                if(result1[1].Length < 6) throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                BankAccountNum = result1[2];
                PayslipCode = result1[2] + result1[1].Substring(0, 6);
                // Full ESRNumber validation runs on the original text, so check-digit failures
                // throw here.
                var esrNumber = new ESRNumber(intialPayslip, _ignoreAmountErrors);
                PayslipCode = esrNumber.UniquePartyNum != string.Empty ? esrNumber.UniquePartyNum : esrNumber.PartyNum;
                NotUniquePayslipCode = esrNumber.PartyNum;
                if (PayslipCode == string.Empty) PayslipCode = esrNumber.ReferenceNum;
                PaymentType = TzPaymentType.ESR;
            }
            else if (result1.Count == 1 && result2[0] == false)
            {
                BankAccountNum = result1[0];
                PayslipCode = result1[0];
                PaymentType = TzPaymentType.RoterESPost;
            }
            else if (result1.Count == 2 && result2[0] == true && result2[1] == false)
            {
                if(result1[1].Length<7)
                    throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
                PayslipCode = result1[1];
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
