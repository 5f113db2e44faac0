/*
 * Splits ESR file text into lines and stores an ESRRecord for each data line, checking the running
 * sum of amounts against the total record. All records share the party and invoice positions given
 * to the constructor, which parses at once. The list methods then return one field per stored
 * record. SaveFile writes the stored lines back out with newline endings.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR
{
    #region using

    using System;
    using System.Collections;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
	

	using System.IO;
	using IxtaVik;

    #endregion

    public class ESRRecordsCollection : CollectionBase
    {
        public const int recordLenght=128;

		private int m_partyNumIndex;
		private int m_partyNumLenght;
		private int m_invoiceNumIndex;
		private int m_invoiceNumLenght;
		private bool m_trimInvoiceFreeNum;
		private bool m_trimPartyFreeNum;
		private string m_RecordString;
		
		public ESRRecordsCollection(string recordString, 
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
			m_trimInvoiceFreeNum = trimInvoiceFreeNum;
			m_trimPartyFreeNum = trimPartyFreeNum;
			m_RecordString = recordString;

			// ESRException passes through with its own code; any other failure, such as a line too
			// short to read, becomes PAYMENT_INVALID_ESR_FILE.
			try
			{
				GenerateRecords();
			}
			catch(ESRException)
			{
				throw;
			}
			catch
			{
				throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
			}
		}

        #region Properties
        public ESRRecord this[int index]
        {
            get 
            {
                return (ESRRecord)List[index];
            }
        }
        #endregion

        #region Private
        private void GenerateRecords()
        {
            List.Clear();
			// Splits on CRLF, LF or CR, so an empty string still yields one empty line, which
			// fails as soon as its IsTotal is read.
			var recordStr = Regex.Split(m_RecordString, "\\r?\\n|\\r");
			decimal amount = 0;
            foreach (var t in recordStr)
            {
                var record = new ESRRecord(t, m_partyNumIndex, m_partyNumLenght, m_invoiceNumIndex, m_invoiceNumLenght, m_trimPartyFreeNum, m_trimInvoiceFreeNum);
                // The first total record ends parsing: it is not stored, and lines after it are
                // ignored, so a trailing empty line is harmless only after a total. If the sum of
                // earlier amounts differs from the total, PAYMENT_INVALID_ESR_TOTAL_AMOUNT is
                // thrown; with no total line, every line is stored and summed.
                if(!record.IsTotal)
                    amount += record.Amount;
                else if (amount != record.Amount) 
                    throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_TOTAL_AMOUNT);
                else
                    break;
                List.Add(record);
            }
        }

        private string[] Split(string inputString)
        {
            var result = new List<string> {string.Empty};
            foreach (var t in inputString)
            {
                if (result[result.Count - 1].Length == recordLenght)
                {
                    result.Add(string.Empty);
                }
                result[result.Count - 1] += t;
            }
            return result.ToArray();
        }

        #endregion

        #region Public functions
		
		/// <summary>
		/// Each list holds one value per stored non-total record, in file order; InvoiceNum and
		/// PartyNum can throw ESRException for a non-numeric slice.
		/// </summary>
		public IList GetReferenceNumList()
		{
			IList result = new ArrayList();
			
			foreach (ESRRecord record in List)
			{
				if (!record.IsTotal)
				{
					result.Add(record.ReferenceNum);
				}
			}
			return result;
		}

		public IList GetInvoceNumList()
		{
			IList result = new ArrayList();
			
			foreach (ESRRecord record in List)
			{
				if (!record.IsTotal)
				{
					result.Add(record.InvoiceNum);
				}
			}
			return result;
		}
		
		public IList GetInvoceFreeNumList()
		{
			IList result = new ArrayList();
			
			foreach (ESRRecord record in List)
			{
				if (!record.IsTotal)
				{
					result.Add(record.FreeInvoiceNum);
				}
			}
			return result;
		}
		
		public IList GetFreePartyNumList()
		{
			IList result = new ArrayList();
			
			foreach (ESRRecord record in List)
			{
				if (!record.IsTotal)
				{
					result.Add(record.FreePartyNum);
				}
			}
			return result;
		}
		
		public IList GetPartyNumList()
		{
			IList result = new ArrayList();
			
			foreach (ESRRecord record in List)
			{
				if (!record.IsTotal)
				{
					result.Add(record.PartyNum);
				}
			}
			return result;
		}

        /// <summary>
        /// Only stored records are written, so the total line and anything after it are absent from
        /// the file; a write failure becomes PAYMENT_INVALID_ESR_FILE.
        /// </summary>
        public void SaveFile(string filePath)
        {
            var currentRecordString = string.Empty;
            foreach (ESRRecord record in List)
            {
                currentRecordString += record.RecordString + "\n";
            }
			try
			{
				File.WriteAllText(filePath, currentRecordString);
			}
			catch
			{
				throw new ESRException(TzCommandError.PAYMENT_INVALID_ESR_FILE);
			}
        }

        #endregion
    }
}
