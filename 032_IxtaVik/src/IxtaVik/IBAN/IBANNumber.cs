using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;


namespace IxtaVik.IBAN
{
	/// <summary>
	/// Defines an IBAN(International Bank Account Number)number. 
	/// </summary>
	public class IBANNumber
	{
		public class IBANInstructionRecord
		{
			public readonly string CountryCode;
			public readonly int ClearingNumberLength;
			public readonly int AccountNumberLength;
			public bool IsAlphanumeric;

			/// <summary>
			/// The clearing part starts right after the country code and the two check digits.
			/// </summary>
			private const int clearingStartNum = 4;

			public IBANInstructionRecord(string countryCode, int clearingNumberLength, int accountNumberLength, bool isAlphanumeric)
			{
				CountryCode = countryCode;
				ClearingNumberLength = clearingNumberLength;
				AccountNumberLength = accountNumberLength;
				IsAlphanumeric = isAlphanumeric;
			}

			/// <summary>
			/// Returns the Clearing number from the given iban code depending on the country
			/// </summary>
			/// <param name="IBAN">IBAN code</param>
			/// <returns>Clearing number</returns>
			public string GetClearingNumber(string IBAN)
			{
				// Leading zeros are removed, so a clearing part of 00762 gives 762.
				return IBAN.Substring(clearingStartNum, ClearingNumberLength).TrimStart(new char[] { '0' });
			}

			/// <summary>
			/// Returns the account number from the given iban code depending on the country
			/// </summary>
			/// <param name="IBAN">IBAN code</param>
			/// <returns>Account number</returns>
			public string GetAccountNumber(string IBAN)
			{
				return IBAN.Substring(clearingStartNum + ClearingNumberLength, AccountNumberLength).TrimStart(new char[] { '0' });
			}
		}

		public const string alphaNumreicCharacters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public const string iniRegExp = "\\s*(?<contryCode>\\w{2})\\s*=\\s*(?<clearing>\\d{1,2});\\s*(?<account>\\d{1,2});\\s*(?<chartype>(n|an))[\\n\\r]+";

        public static Dictionary<string, IBANInstructionRecord> instructions; // Countrycode, NumberDefinitionRecord.

		private bool m_isCorrect;
		private string m_clearingNumber = string.Empty;
		private string m_accountNumber = string.Empty;
		private string m_countryCode = string.Empty;

        public IBANNumber(string iban)
        {
            try
            {
                // Spaces and other characters are removed and letters upper-cased before checking,
                // so the input may be typed in groups.
                iban = EliminateWrongSymbols(iban);
                InitInstructions();

                m_isCorrect = (CheckIBAN(iban) == TzCommandError.OK);
                if (m_isCorrect)
                {
                    m_countryCode = iban.Substring(0, 2).ToUpper();
                    // A valid checksum alone is not enough; the country must also be in the
                    // instruction table.
                    if (instructions.ContainsKey(m_countryCode))
                    {
                        IBANInstructionRecord rec = instructions[m_countryCode];
                        m_clearingNumber = rec.GetClearingNumber(iban);
                        m_accountNumber = rec.GetAccountNumber(iban);
                    }
                    else
                        m_isCorrect = false;
                }
            }
            catch
            {
                m_isCorrect = false;
            }
        }

		public bool IsCorrect
		{
			get
			{
				return m_isCorrect;
			}

		}
		public string ClearingNumber
		{
			get
			{
				return m_clearingNumber;
			}

		}
		public string AccountNumber
		{
			get
			{
				return m_accountNumber;
			}

		}
		public string CountryCode
		{
			get
			{
				return m_countryCode;
			}

		}


		/// <summary>
		/// Checks weather the user input for the iban code is correct or not
		/// </summary>
		/// <returns>OK if iban code is ok</returns>
		public static TzCommandError CheckIBAN(string iban)
		{
			string testIban = EliminateWrongSymbols(iban);
			// Lengths below 5 or above 34 after cleaning are rejected before the checksum.
			if(testIban.Length > 34 || testIban.Length < 5)
			{
				return TzCommandError.IBAN_INVALID_IBAN_NUMBER;
			}
			// The number is correct when, with the first four characters moved to the end and
			// letters turned into numbers, the value modulo 97 is 1.
			testIban = testIban.Remove(0,4) + testIban.Substring(0,4); // remove first 4 chars and put them to the end
			testIban = ReplaceAlphaCharacters(testIban);

			int last = GetLastReminder(testIban, string.Empty);
			if(last != 1)
			{
				return TzCommandError.IBAN_INVALID_IBAN_NUMBER;
			}
			
			return TzCommandError.OK;
		}

		/// <summary>
		/// Stores the IBAN settingrules in a list if not filled
		/// </summary>
		private static void InitInstructions()
		{
			// Filled only once; later calls return at once. Two threads arriving together while it
			// is still null may both create it.
			if(instructions == null)
				instructions = new Dictionary<string, IBANInstructionRecord>();
			else
			{
				return;
			}
			lock(instructions)
			{
				Regex insRegEx = new Regex(iniRegExp);
				foreach(Match m in insRegEx.Matches(TzTypesSettings.IBAN))
				{
					instructions.Add(m.Groups["contryCode"].Value,
						new IBANInstructionRecord(m.Groups["contryCode"].Value.ToUpper(), 
						int.Parse(m.Groups["clearing"].Value),
						int.Parse(m.Groups["account"].Value),
						(m.Groups["chartype"].Value == "n") ? true : false
						)
						);
				}
			}
		}

		/// <summary>
		/// Takes all allowed characters (defined in alphaNumreicCharacters) out of the given string
		/// </summary>
		/// <param name="inputString">String to be converted</param>
		/// <returns>String with allowed chars</returns>
		private static string EliminateWrongSymbols(string inputString) 
		{
			string outputString = string.Empty;
			string test = inputString; 
			int i = 0;
			char currentChar;
			for(i=0; i<test.Length;i++) 
			{
				currentChar = test[i];
				if(alphaNumreicCharacters.IndexOf(currentChar.ToString().ToUpper())!=-1)
				{
					outputString += currentChar.ToString().ToUpper();
				}
			}

			return outputString; 
		} 

		/// <summary>
		/// Converts all alphabetical chars into numerical chars (furtherly used for modulo calculation
		/// </summary>
		/// <param name="inputString">String which contains alpha numerical chars</param>
		/// <returns>String which contains only numerical numbers</returns>
		private static string ReplaceAlphaCharacters(string inputString) 
		{
			string outputString = string.Empty;
			string test = inputString; 
			int i=0;
			char currentChar;
			for(i=0; i<test.Length ; i ++) 
			{
				currentChar = test[i];
				// Letters become their index in alphaNumreicCharacters, so A is 10 and Z is 35;
				// digits stay the same.
				outputString += alphaNumreicCharacters.IndexOf(currentChar).ToString();
			}

			return outputString;
		} 

		/// <summary>
		/// Does the calculation from the given string and returns the last reminder
		/// </summary>
		/// <param name="inputString">String which is to be calculated</param>
		/// <param name="inputRemainder">excessive reminder</param>
		/// <returns>last reminder</returns>
		private static int GetLastReminder(string inputString, string inputRemainder) 
		{
			int outputReturn = 0;

			// Works in pieces of up to nine digits with the previous remainder in front, so each
			// piece fits into a long; for example remainder 12 joins with the next seven digits.
			if(inputString.Length > 9-inputRemainder.Length) 
			{
				string calcString = inputRemainder + inputString.Substring(0, 9-inputRemainder.Length);

				outputReturn = GetLastReminder(inputString.Remove(0,9-inputRemainder.Length), 
					(Convert.ToInt64(calcString)%97).ToString());
			} 
			else 
			{
				outputReturn = Convert.ToInt32(inputRemainder + inputString)%97;
			}
			return outputReturn;
		}
	} 
}
