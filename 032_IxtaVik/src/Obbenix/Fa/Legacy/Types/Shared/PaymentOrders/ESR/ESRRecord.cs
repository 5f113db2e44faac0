/*
 * Reads fields from one fixed-column line of an ESR record file by character position. Reference
 * number and amount positions are fixed, while party and invoice number positions come from the
 * constructor. Each getter slices RecordString on demand and turns any slicing or conversion
 * failure into ESRException with PAYMENT_INVALID_ESR_FILE. A line starting with 999 is treated as
 * the total record, which has a wider amount field.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
	using System;
	
	using IxtaVik;

	public class ESRRecord
	{
		/// <summary>
		/// Both bounds are inclusive, so the reference spans 27 characters, indexes 12 to 38.
		/// </summary>
		public static int MinReferenceNumIndex = 12;
		public static int MaxReferenceNumIndex = 38;

		public static int DefPartyNumIndex = 26;
		public static int DefPartyNumLength = 6;

		public static int DefInvoiceNumIndex = 32;
		public static int DefInvoiceNumLength = 6;
		
		public static bool DefUseReferenceNum = false;
		public static bool DefUseInvoiceFreeNum = false;
		public static bool DefTrimInvoiceFreeNum = false;

		public static bool DefUsePartyFreeNum = false;
		public static bool DefTrimPartyFreeNum = false;

		private int m_partyNumIndex;
		private int m_partyNumLenght;
		private int m_invoiceNumIndex;
		private int m_invoiceNumLenght;
		private bool m_trimInvoiceFreeNum;
		private bool m_trimPartyFreeNum;

		public static int NumberIndexShift = 12;
        
        /// <summary>
        /// Amount starts at index 39; a normal record reads 10 characters and a total record 12,
        /// the last two being decimals in both cases.
        /// </summary>
        private static readonly int m_amountIndex = 39;
        private static readonly int m_amountLenght = 10;
        private static readonly int m_totalAmountLenght = 12;
        private static readonly int m_dateIndex = 71;
        private static int m_decPlase = 2;
		
		public ESRRecord(string recordString, 
			int partyNumIndex, 
			int partyNumLenght, 
			int invoiceNumIndex, 
			int invoiceNumLenght,
			bool trimPartyFreeNum,
			bool trimInvoiceFreeNum)
		{
			m_partyNumIndex = partyNumIndex;
			m_partyNumLenght = partyNumLenght;
			m_invoiceNumIndex = invoiceNumIndex;
			m_invoiceNumLenght = invoiceNumLenght;
			// Nothing is parsed here, so a malformed line only fails when a property is read.
			RecordString = recordString;
			m_trimInvoiceFreeNum = trimInvoiceFreeNum;
			m_trimPartyFreeNum = trimPartyFreeNum;
		}

		public string RecordString {get; private set;}

		public string ReferenceNum
		{
			get
			{
				try
				{
					return RecordString.Substring(MinReferenceNumIndex, 
						MaxReferenceNumIndex-MinReferenceNumIndex+1);
				}
				catch
				{
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}
		public int PartyNum
		{
			get
			{
				try
				{
					// Unlike FreePartyNum, this fails when the slice holds blanks or letters.
					return System.Convert.ToInt32(RecordString.Substring(m_partyNumIndex, m_partyNumLenght));
				}
				catch
				{
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}

		public int InvoiceNum
		{
			get
			{
				try
				{
					return System.Convert.ToInt32(RecordString.Substring(m_invoiceNumIndex, m_invoiceNumLenght));
				}
				catch
				{
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}

		public string FreePartyNum
		{
			get
			{
				try
				{
					var nstr = RecordString.Substring(m_partyNumIndex, m_partyNumLenght);
					if (!string.IsNullOrWhiteSpace(nstr) && m_trimPartyFreeNum)
					{
						// Leading zeros are trimmed only when enabled and the slice is not blank,
						// so an all-zero slice becomes empty.
						return nstr.TrimStart('0');
					}
					return nstr;
				}
				catch
				{
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}

		public string FreeInvoiceNum
		{
			get
			{
				try
				{
					var nstr = RecordString.Substring(m_invoiceNumIndex, m_invoiceNumLenght);
					if (!string.IsNullOrWhiteSpace(nstr) && m_trimInvoiceFreeNum)
					{
						return nstr.TrimStart('0');
					}
					return nstr;
				}
				catch
				{
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}

		public decimal Amount
		{
            get
            {
                try
                {
                    var decimalStr = string.Empty;
                    var decimalPartStr = string.Empty;

                    // For example, a normal record with 0000012345 at index 39 reads 00000123 plus
                    // 45/100, giving 123.45; a total record reads ten integer digits and two
                    // decimals from the same start.
                    if (IsTotal)
                    {
                        decimalStr = RecordString.Substring(m_amountIndex, m_totalAmountLenght - m_decPlase);
                        decimalPartStr = RecordString.Substring(m_amountIndex + m_totalAmountLenght - m_decPlase, m_decPlase);
                    }
                    else
                    {
                        decimalStr = RecordString.Substring(m_amountIndex, m_amountLenght - m_decPlase);
                        decimalPartStr = RecordString.Substring(m_amountIndex + m_amountLenght - m_decPlase, m_decPlase);
                    }

                    return System.Convert.ToDecimal(decimalStr) + System.Convert.ToDecimal(Convert.ToDouble(decimalPartStr) / Math.Pow(10, m_decPlase));
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
		}

        public DateTime Date
        {
            get
            {
                try
                {
                    // Six digits at index 71 are read as two-digit year, month and day, with the
                    // year taken as 2000 plus the first pair; an impossible date also becomes
                    // ESRException.
                    return new DateTime(2000 + System.Convert.ToInt32(RecordString.Substring(m_dateIndex, 2)),
                        System.Convert.ToInt32(RecordString.Substring(m_dateIndex + 2, 2)),
                            System.Convert.ToInt32(RecordString.Substring(m_dateIndex + 4, 2))); 
                }
                catch
                {
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
                }
            }
        }

        public bool IsTotal
        {
            get
            {
                // Not wrapped: a line shorter than three characters throws
                // ArgumentOutOfRangeException here.
                return RecordString.Substring(0, 3) == "999";
            }
        }
		
		public bool InvalidReferenceNum
		{
			get
			{
				try
				{
					// True means the last reference digit differs from the digit computed over the
					// first 26. An ESRException is rethrown with its own error code, and anything
					// else becomes PAYMENT_INVALID_ESR_FILE.
					var moduloChar = System.Convert.ToInt32(ESRCheckDigit.GetCheckDigit(ReferenceNum.Substring(0, ReferenceNum.Length - 1), TzCommandError.CHECK_DIGIT_INVALID_REFERENCE_NUM));
					var currentDigit = System.Convert.ToInt32(ReferenceNum[ReferenceNum.Length - 1].ToString());
					return moduloChar != currentDigit;
				}
				catch(Exception ex)
				{
					if (ex is ESRException)
						throw new ESRException((ex as ESRException).CommandError);
					
					throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
				}
			}
		}
	}
}
