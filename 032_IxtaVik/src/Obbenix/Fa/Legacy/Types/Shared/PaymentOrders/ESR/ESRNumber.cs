/*
 * Parses an ESR payslip line into amount, reference and party number parts, and rejects it unless
 * their trailing check digits match. The constructor filters the text down to digits and the
 * markers <, > and +, then splits it right to left at those markers. It zero-pads the reference
 * through PadPayslip and validates through CheckDigits, which calls ESRCheckDigit by way of
 * IsValidString. DecimalAmount and CurrencyCode then read the amount prefix. The static helpers
 * IsValid and CheckForReference wrap construction for callers that want a result instead of an
 * exception.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
	using System;
	using System.Linq;
	using IxtaVik;
	
	public class ESRNumber
	{
		public readonly string Amount = string.Empty;
		public readonly string m_referenceNum = string.Empty;
		public readonly string PartyNum = string.Empty;
		
		private readonly int m_amountIndex = 2;
		private readonly int m_amountLenght = 10;
        private readonly int m_decPlase = 2;
        /// <summary>
        /// Characters outside this set, such as spaces or '-', are silently dropped before parsing.
        /// </summary>
        private readonly string m_correctSymbols = "0123456789<>+";
		
		/// <summary>
		/// Cleared when the filtered text is shorter than 15 characters and ends with '&gt;'; that
		/// short form puts every character into PartyNum.
		/// </summary>
		private bool m_isESR = true;
		private readonly string m_CHFcode = "CHF";
		private readonly string m_EUROcode = "EUR";
		
		private bool _ignoreAmountErrors;

		public ESRNumber(string esrString, bool ignoreAmountErrors = false)
		{
		    _ignoreAmountErrors = ignoreAmountErrors;

		    var resultString = string.Empty;

            if (string.IsNullOrEmpty(esrString)) throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);

            foreach (var t in esrString)
            {
                if (m_correctSymbols.IndexOf(t.ToString()) != -1)
                {
                    resultString += t;
                }
            }

            // Input made up only of dropped characters is rejected here.
            if(resultString.Length < 1) throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);

            if (resultString.Length < 15)
            {
                if (resultString.Substring(resultString.Length - 1, 1) == ">")
                {
                    m_isESR = false;
                }
            }

            // The short form is rejected whenever any '+' appears in the input.
            if (!m_isESR && (esrString.IndexOf("+") != -1))
            {
                throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
            }

			esrString = resultString;
			
			// The scan runs right to left as a small state machine: '+' collects PartyNum, '>'
			// collects the reference, and '<' collects everything left into Amount. A trailing '>'
			// is stripped and the scan starts in the party state; without it, a full ESR starts
			// directly in the reference state. For example, "AAA>RRR+PPP>" gives party PPP,
			// reference RRR and amount AAA, while "AAA>RRR" gives no party number.
			string currentSymbol = "+";

			if (esrString[esrString.Length-1].ToString() == ">")
			{
				esrString = esrString.Substring(0, esrString.Length-1);
			}
			else
			{
				if (m_isESR)
				{
					currentSymbol = ">";
				}
			}

			for (int i=esrString.Length-1; i>=0; i--)
			{
				switch (currentSymbol)
				{	
					case "+":
						if (esrString[i].ToString() != "+")
						{
							// Inserting at 0 keeps the original left-to-right order while scanning
							// backwards.
							PartyNum = PartyNum.Insert(0, esrString[i].ToString());
						}
						else
						{
							currentSymbol = ">";
						}
						break;
					case ">":
						if (esrString[i].ToString() != ">")
						{
							m_referenceNum = m_referenceNum.Insert(0, esrString[i].ToString());
						}
						else
						{
							currentSymbol = "<";
						}
						break;
					case "<":
					case "-":
						if (esrString[i].ToString() != "<" || esrString[i].ToString() != "-")
						{
							Amount = Amount.Insert(0, esrString[i].ToString());
						}
						else
						{
							currentSymbol = "EOS";
						}
						break;
					default:
						throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
				}
			}
			
			// Padding happens before CheckDigits, so the length switch sees 27 for short or
			// mid-length numeric references.
			m_referenceNum = PadPayslip(m_referenceNum);

			if (!CheckDigits())
			{
				throw new ESRException(TzCommandError.ESR_INVALID_PAYSLIP_CODE);
			}
		}

        public decimal DecimalAmount
        {
            get
            {
                if (Amount != string.Empty)
                {
                    // Prefixes 01 and 21 use a fixed layout: eight integer digits from index 2,
                    // two decimal digits after them, and a final check digit. For example,
                    // "0100000123453" reads 00000123 and 45, giving 123.45.
                    if (Amount.Substring(0, 2) == "01" || 
						Amount.Substring(0, 2) == "21")
                    {
						var decimalStr = Amount.Substring(m_amountIndex, m_amountLenght-m_decPlase);
						var decimalPartStr = Amount.Substring(m_amountIndex+m_amountLenght-m_decPlase, m_decPlase);
						return System.Convert.ToDecimal(decimalStr)+ System.Convert.ToDecimal(Convert.ToDouble(decimalPartStr)/Math.Pow(10, m_decPlase));
                    }
                    else
                    {
                        // Otherwise an amount is read only when the reference has 15 characters,
                        // counting from the end: seven integer digits and two decimals in the last
                        // nine characters. For example, an amount ending in 000012345 gives
                        // 123.45. Every other case returns 0.
                        if (m_referenceNum.Length == 15)
                        {
							var decimalStr = Amount.Substring(Amount.Length-(m_amountLenght-1), m_amountLenght-1-m_decPlase);
							var decimalPartStr = Amount.Substring(Amount.Length-m_decPlase, m_decPlase);
							return System.Convert.ToDecimal(decimalStr)+ System.Convert.ToDecimal(Convert.ToDouble(decimalPartStr)/Math.Pow(10, m_decPlase));
                        }
                    }
                }
                return System.Convert.ToDecimal(0);
            }
        }

        //Currency code
        public string CurrencyCode
        {
            get
            {
                if (Amount != string.Empty)
                {
                    // Prefix 21 or 319 means EUR and 01 means CHF; any other prefix, or an empty
                    // amount, gives an empty code.
                    if (Amount.Substring(0, 2) == "21" || 
						Amount.Substring(0, 3) == "319")
                    {
                        return m_EUROcode;
                    }
                }

                if (Amount != string.Empty && Amount.Substring(0, 2) == "01")
                {
                    return m_CHFcode;
                }
                    
                return string.Empty;
            }
        }

        public string UniquePartyNum
        {
            get
            {
                // Joins the party number with the first six reference characters, and is empty
                // when either part is missing.
                if ((m_referenceNum == string.Empty) || (PartyNum == string.Empty))
                {
                    return string.Empty;
                }
                else
                {
                    return PartyNum + m_referenceNum.Substring(0, 6);
                }
            }
        }

		public string ReferenceNum
		{
			get
			{
				return m_referenceNum;
			}
		}
		
		
		private bool CheckDigits()
		{
			// The padded reference length, cast to ESRNumberType, picks the case. ESR16 and ESR27
			// check all three parts and ESR15 checks none. Any other length fails a full ESR,
			// while for the short form only the party number is checked.
			var type = (ESRNumberType)m_referenceNum.Length;
			switch (type)
			{
				case ESRNumberType.ESR15:
				break;
                case ESRNumberType.ESR16:
				case ESRNumberType.ESR27:
					if (!IsValidString(m_referenceNum, TzCommandError.CHECK_DIGIT_INVALID_REFERENCE_NUM))
					{
						return false;
					}
					if (!IsValidString(Amount, TzCommandError.CHECK_DIGIT_INVALID_AMOUNT))
					{
						return false;
					}
					if (!IsValidString(PartyNum, TzCommandError.CHECK_DIGIT_INVALID_PARTY_NUM))
					{
						return false;
					}
				break;
				default:
					if (m_isESR) return false;
					else if (!IsValidString(PartyNum, TzCommandError.CHECK_DIGIT_INVALID_PARTY_NUM))
                    {
                        return false;
                    }
				break;
			}
			return true;
		}
		
		private bool IsValidString(string moduloString, TzCommandError errToThrow)
		{
		    // Empty or whitespace parts count as valid, so a missing amount or party number does
		    // not fail the check.
		    if (string.IsNullOrWhiteSpace(moduloString)) return true;
			
			var numString = moduloString.Substring(0, moduloString.Length - 1);
			var currentDigit = System.Convert.ToInt32(moduloString[moduloString.Length - 1].ToString());
			// A non-digit before the last character makes GetCheckDigit throw ESRException with
			// errToThrow, whereas a non-digit last character has already thrown FormatException
			// from Convert.
			var moduloChar = ESRCheckDigit.GetCheckDigit(numString, errToThrow);
		    if (moduloChar < 0) throw new ESRException(errToThrow);

		    return moduloChar == currentDigit;
		}

	    /// <summary>
	    /// Only ESRException becomes false; any other exception from the constructor reaches the
	    /// caller.
	    /// </summary>
	    public static bool IsValid(string esrString)
	    {
	        try
	        {
	            new ESRNumber(esrString);
	            return true;
	        }
	        catch(ESRException)
	        {
	            return false;
	        }
	    }

	    /// <summary>
	    /// strPayslipCode must not be null, because it is trimmed before the try. Any parse failure
	    /// returns ESR_INVALID_REFERENCE_NUM with an empty reference, and amount stays null unless
	    /// a nonzero amount was found.
	    /// </summary>
	    public static TzCommandError CheckForReference(string strPayslipCode, out string strReference, out decimal? amount)
	    {
	        strReference = string.Empty;
	        amount = null;
	        strPayslipCode = strPayslipCode.Trim();

	        if (strPayslipCode.Length == 0)
	        {
	            return TzCommandError.ESR_INVALID_REFERENCE_NUM;
	        }
	        try
	        {
	            var esrNumber = new ESRNumber(strPayslipCode);
	            strReference = esrNumber.ReferenceNum;
	            if (esrNumber.Amount != string.Empty && esrNumber.DecimalAmount != 0)
	            {
	                amount = esrNumber.DecimalAmount;
	            }
	        }
	        catch
	        {
	            return TzCommandError.ESR_INVALID_REFERENCE_NUM;
	        }
	        return TzCommandError.OK;
	    }

	    /// <summary>
	    /// Spaces are removed, and an all-digit result of length 1 to 14 or 16 to 26 is left-padded
	    /// with zeros to 27; for example, "12345" becomes 22 zeros followed by 12345. Empty,
	    /// 15-digit, 27-or-longer and non-numeric values come back unchanged apart from the removed
	    /// spaces.
	    /// </summary>
	    public static string PadPayslip(string payslip)
	    {
			payslip = payslip.Replace(" ", string.Empty);
			if(payslip.All(c => char.IsDigit(c)))
			{
				if((payslip.Length > 0 && payslip.Length < 15) ||
					(payslip.Length > 15 && payslip.Length < 27))
				{
					payslip = payslip.PadLeft(27, '0');
				}
			}
			return payslip;
	    }
    }
}
