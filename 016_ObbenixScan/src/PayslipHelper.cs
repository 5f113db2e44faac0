/*
 * Parses payment slip code lines and validates their check digits. PayslipNumber keeps only digits
 * and the marks <, > and +, then walks the text right to left. The marks split it into a party
 * number, a reference number and an amount. It pads the reference, then CheckDigits sets
 * CheckResult by comparing each part against PayslipHelper.GetCheckDigit. Amount, currency and
 * party key are derived by properties from the stored strings, and CheckForRefrence wraps the
 * parse for callers that only need the reference and amount.
 */
using System;
namespace Obbenix.Scan
{
    public class PayslipHelper
	{
		/// <summary>
		/// Lookup table for the check digit: the row is the state left by the previous digit, the
		/// column is the next digit, and column 10 turns the final state into the check digit.
		/// </summary>
		public static int[][] moduloArray =
		{
			new[] {0, 9, 4, 6, 8, 2, 7, 1, 3, 5, 0},
			new[] {9, 4, 6, 8, 2, 7, 1, 3, 5, 0, 9},
			new[] {4, 6, 8, 2, 7, 1, 3, 5, 0, 9, 8},
			new[] {6, 8, 2, 7, 1, 3, 5, 0, 9, 4, 7},
			new[] {8, 2, 7, 1, 3, 5, 0, 9, 4, 6, 6},
			new[] {2, 7, 1, 3, 5, 0, 9, 4, 6, 8, 5},
			new[] {7, 1, 3, 5, 0, 9, 4, 6, 8, 2, 4},
			new[] {1, 3, 5, 0, 9, 4, 6, 8, 2, 7, 3},
			new[] {3, 5, 0, 9, 4, 6, 8, 2, 7, 1, 2},
			new[] {5, 0, 9, 4, 6, 8, 2, 7, 1, 3, 1}
		};

		public PayslipHelper()
		{
		}

		/// <summary>
		/// Trims the input and folds it from the left through moduloArray, starting at row 0.
		/// Example: "1" goes from row 0, column 1 to 9, and the end lookup moduloArray[9][10] gives
		/// check digit 1. A non-digit character makes Convert.ToInt32 throw FormatException.
		/// </summary>
		public static int GetCheckDigit(string strESRNum)
		{
			return GetNextDigit(strESRNum.Trim(), 0);
		}

		/// <summary>
		/// Consumes one character per call, so the recursion depth equals the input length.
		/// </summary>
		private static int GetNextDigit(string strESRNum, int rowIndex)
		{
			if (strESRNum.Length > 0)
			{
				var strNewESRNum = strESRNum.Remove(0, 1);

				var digit = Convert.ToInt32(strESRNum[0].ToString());
				var newRowIndex = moduloArray[rowIndex][digit];

				return GetNextDigit(strNewESRNum, newRowIndex);
			}
			return moduloArray[rowIndex][10];
		}

		/// <summary>
		/// Treats the last character as the expected check digit and the rest as the payload; check
		/// needs at least one character or Substring throws.
		/// </summary>
		public static bool CheckString(string check)
		{
			return GetCheckDigit(check.Substring(0, check.Length - 1)) == int.Parse(check.Substring(check.Length - 1, 1));
		}
	}

    /// <summary>
    /// Splits a code line in the constructor; every field is fixed there, and CheckResult holds the
    /// first failure found or OK.
    /// </summary>
    public class PayslipNumber
    {
		/// <summary>
		/// Layout of an amount that starts with 01 or 21: two prefix characters, then ten
		/// characters whose last two are decimal places.
		/// </summary>
		private readonly int m_amountIndex = 2;
		private readonly int m_amountLenght = 10;
		private readonly int m_decPlase = 2;

		public readonly string Amount = string.Empty;
		public readonly string m_referenceNum = string.Empty;
		public readonly string PartyNum = string.Empty;

		/// <summary>
		/// Only these characters survive filtering; spaces and other symbols are dropped before
		/// parsing.
		/// </summary>
		private readonly string m_correctSymbols = "0123456789<>+";
		private readonly bool m_isESR = true;
		private readonly string m_CHFcode = "CHF";
		private readonly string m_EUROcode = "EUR";

		public PayslipNumber(string esrString)
		{
			var strTmp = string.Empty;
			if (string.IsNullOrEmpty(esrString))
			{
				CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
				return;
			}

			foreach (var ch in esrString)
			{
				if (m_correctSymbols.IndexOf(ch.ToString()) != -1)
				{
					strTmp += ch;
				}
			}
			if (strTmp.Length < 1)
			{
				CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
				return;
			}

			// A line of under 15 kept characters that ends in > holds only a party number and is
			// marked non-ESR; in that form a + anywhere in the raw input is rejected.
			if (strTmp.Length < 15 && strTmp.Substring(strTmp.Length - 1, 1) == ">")
			{
				m_isESR = false;
			}

			if (!m_isESR && esrString.IndexOf("+") != -1)
			{
				CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
				return;
			}

			esrString = strTmp;

			// curParse names the mark that ends the current part while scanning leftwards. A
			// trailing > is dropped and the scan starts in the party number; an ESR line without
			// it starts in the reference.
			var curParse = "+";
			if (esrString[esrString.Length - 1].ToString() == ">")
			{
				esrString = esrString.Substring(0, esrString.Length - 1);
			}
			else
			{
				if (m_isESR)
				{
					curParse = ">";
				}
			}

			// Example: for A>R+P (trailing > removed) the scan fills PartyNum with P, switches at
			// +, fills the reference with R, switches at >, then fills Amount with A. Characters
			// are prepended, so each part keeps its order.
			for (var index = esrString.Length - 1; index >= 0; index--)
			{
				switch (curParse)
				{
					case "+":
						if (esrString[index].ToString() == "+")
						{
							curParse = ">";
						}
						else
						{
							PartyNum = PartyNum.Insert(0, esrString[index].ToString());
						}
						continue;
					case ">":
						if (esrString[index].ToString() == ">")
						{
							curParse = "<";
						}
						else
						{
							m_referenceNum = m_referenceNum.Insert(0, esrString[index].ToString());
						}
						continue;
					case "-":
					case "<":
						{
							if (esrString[index].ToString() != "<" && esrString[index].ToString() != "-")
							{
								Amount = Amount.Insert(0, esrString[index].ToString());
								continue;
							}
							// break only leaves the switch, so any character still left of the <
							// reaches default and marks the line invalid.
							curParse = "EOS";
							break;
						}
					default:
						CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
						return;
				}
			}


			// Padding must come first because CheckDigits chooses its checks by the padded length.
			m_referenceNum = PadPayslip(m_referenceNum);

			CheckDigits();
		}

		public ESRCheckResult CheckResult { get; private set; }


		/// <summary>
		/// Example: Amount 0100003949753 starts with 01, so the whole part is characters 2 to 9
		/// (00003949) and the decimals are 10 and 11 (75), giving 3949.75. The last character is
		/// the amount's check digit and is not read. With a 15-character reference, the last nine
		/// amount characters are read instead: seven whole and two decimal.
		/// </summary>
		public decimal? DecimalAmount
		{
			get
			{
				if (Amount != string.Empty)
				{
					if (Amount.Substring(0, 2) == "01" || Amount.Substring(0, 2) == "21")
					{
						var wholePart = Amount.Substring(m_amountIndex, m_amountLenght - m_decPlase);
						var decimalPart = Amount.Substring(m_amountIndex + m_amountLenght - m_decPlase, m_decPlase);

						return Convert.ToDecimal(wholePart) +
							   Convert.ToDecimal(Convert.ToDouble(decimalPart) / Math.Pow(10, m_decPlase));
					}
					if (m_referenceNum.Length == 15)
					{
						var wholePart = Amount.Substring(Amount.Length - 9, 9 - m_decPlase);
						var decimalPart = Amount.Substring(Amount.Length - m_decPlase, m_decPlase);

						return Convert.ToDecimal(wholePart) +
							   Convert.ToDecimal(Convert.ToDouble(decimalPart) / Math.Pow(10, m_decPlase));
					}
				}

				return null;
			}
		}

		/// <summary>
		/// The prefix 21 or 319 maps to EUR and 01 to CHF; any other amount, or none, gives an
		/// empty string.
		/// </summary>
		public string CurrencyCode
		{
			get
			{
				if (Amount != string.Empty)
				{
					if (Amount.Substring(0, 2) == "21" || Amount.Substring(0, 3) == "319")
					{
						return m_EUROcode;
					}
				}

				if (Amount != string.Empty)
				{
					if (Amount.Substring(0, 2) == "01")
					{
						return m_CHFcode;
					}
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Party number followed by the first six reference characters, or empty if either part is
		/// missing. After padding, a non-empty reference has at least 15 characters.
		/// </summary>
		public string UniquePartyNum
		{
			get
			{
				return (m_referenceNum == string.Empty || PartyNum == string.Empty)
						   ? string.Empty
						   : PartyNum + m_referenceNum.Substring(0, 6);
			}
		}

		public string ReferenceNum
		{
			get { return m_referenceNum; }
		}

		public bool IsESR
		{
			get { return m_isESR; }
		}

		/// <summary>
		/// Chooses checks by the padded reference length. At 15 it accepts without digit checks. At
		/// 16 or 27 it checks the reference, amount and party number in that order and stops at the
		/// first mismatch. Any other length is valid only on a non-ESR line, where the party number
		/// alone is checked. Reaching the end sets OK.
		/// </summary>
		private void CheckDigits()
		{
			switch (m_referenceNum.Length)
			{
				case 15:
					break;
				case 16:
				case 27:
					if (m_referenceNum != string.Empty)
					{
						if (Convert.ToInt32(m_referenceNum[m_referenceNum.Length - 1].ToString()) !=
							PayslipHelper.GetCheckDigit(m_referenceNum.Substring(0, m_referenceNum.Length - 1)))
						{
							CheckResult = ESRCheckResult.CHECK_DIGIT_INVALID_REFERENCE_NUM;
							return;
						}
					}
					if (Amount != string.Empty)
					{
						if (Convert.ToInt32(Amount[Amount.Length - 1].ToString()) != PayslipHelper.GetCheckDigit(Amount.Substring(0, Amount.Length - 1)))
						{
							CheckResult = ESRCheckResult.CHECK_DIGIT_INVALID_AMOUNT;
							return;
						}
					}
					if (PartyNum != string.Empty)
					{
						if (Convert.ToInt32(PartyNum[PartyNum.Length - 1].ToString()) !=
							PayslipHelper.GetCheckDigit(PartyNum.Substring(0, PartyNum.Length - 1)))
						{
							CheckResult = ESRCheckResult.CHECK_DIGIT_INVALID_PARTY_NUM;
							return;
						}
					}

					break;
				default:
					if (m_isESR)
					{
						CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
						return;
					}

					if (PartyNum == string.Empty)
					{
						CheckResult = ESRCheckResult.ESR_INVALID_PAYSLIP_CODE;
						return;
					}

					if (Convert.ToInt32(PartyNum[PartyNum.Length - 1].ToString()) !=
						PayslipHelper.GetCheckDigit(PartyNum.Substring(0, PartyNum.Length - 1)))
					{
						CheckResult = ESRCheckResult.CHECK_DIGIT_INVALID_PARTY_NUM;
						return;
					}

					break;
			}

			CheckResult = ESRCheckResult.OK;
		}

		/// <summary>
		/// Trims the code, rejects an empty one, and counts it as a reference unless it starts with
		/// -. Any exception from parsing or amount conversion maps to ESR_INVALID_REFERENCE_NUM.
		/// Otherwise it returns OK without reading the parser's CheckResult. A zero amount stays
		/// null.
		/// </summary>
		public static ESRCheckResult CheckForRefrence(string strPayslipCode, out bool isReferenceNum, out string strReference,
													  out decimal? amount)
		{
			isReferenceNum = false;
			strReference = string.Empty;

			strPayslipCode = strPayslipCode.Trim();

			amount = null;

			if (strPayslipCode.Length == 0)
			{
				return ESRCheckResult.ESR_INVALID_REFERENCE_NUM;
			}

			if (strPayslipCode[0].ToString() != "-")
			{
				isReferenceNum = true;
			}

			try
			{
				var payslipsNumber = new PayslipNumber(strPayslipCode);

				strReference = payslipsNumber.ReferenceNum;

				if (payslipsNumber.Amount != string.Empty)
				{
					if (payslipsNumber.DecimalAmount != 0)
					{
						amount = payslipsNumber.DecimalAmount;
					}
				}
			}
			catch
			{
				return ESRCheckResult.ESR_INVALID_REFERENCE_NUM;
			}

		    return ESRCheckResult.OK;
		}

		/// <summary>
		/// Left-pads with zeros to 27 characters when the length is 1 to 14 or 16 to 26; empty,
		/// 15-character and longer strings pass unchanged. Example: 12345 becomes 22 zeros followed
		/// by 12345.
		/// </summary>
		public static string PadPayslip(string payslip)
		{
			if ((payslip.Length > 0 && payslip.Length < 15) || (payslip.Length > 15 && payslip.Length < 27))
			{
				payslip = payslip.PadLeft(27, '0');
			}

			return payslip;
		}
	}
}
