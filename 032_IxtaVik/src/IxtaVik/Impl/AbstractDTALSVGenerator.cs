using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder;

namespace IxtaVik.Impl
{
	/// <summary>
	/// Base class for DTA/LSV payment data generators.
	/// </summary>
	internal abstract class AbstractDTALSVGenerator : PaymentDataGenerator
	{
		/// <summary>
		/// Held only while generate writes and closed at its end.
		/// </summary>
		private FileStream outStream;
		
		/// <summary>
		/// Generiert die einzelnen Datensätze. Wird von den Subklassen implementiert, da
		/// jede Datensatzart gleich/anders kodiert wird.
		/// Unified, 130/830, 161 u.s.f.
		/// </summary>
		/// <param name="record">Record holding the data.</param>
		/// <param name="index">the index of the record. First record index +1 of second index + 1 ....</param>
		public abstract string generateRecord(PaymentRecord record, int index);

		public void generateString (PaymentData data, out string paymentString)
		{
			IList records = data.Records;
			// All records of one run share the same creation date.
			DateTime now = System.DateTime.Now;
			paymentString = "";

			for (int i = 0; i  < records.Count; i ++)
			{
				PaymentRecord record = (PaymentRecord)records[i];
				record.CreationDate = new NullableDateTime(now);
				// Record indices start at 1.
				String generatedRec = generateRecord(record, i + 1);
				paymentString = paymentString + generatedRec;
			}
		}

		public void generate(PaymentData data, String fileName)
		{
			// FileMode.Create replaces an existing file.
			this.outStream = new FileStream(new FileInfo(fileName).FullName, FileMode.Create);
			DateTime now = System.DateTime.Now;

			IList records = data.Records;

			for (int i = 0; i  < records.Count; i ++)
			{
				PaymentRecord record = (PaymentRecord)records[i];
				record.CreationDate = new NullableDateTime(now);
				String generatedRec = generateRecord(record, i + 1);
				writeString(generatedRec, this.outStream);
			}
			outStream.Flush();
			outStream.Close();
		}
		private void writeString(String s, FileStream stream)
		{
		
			char[] chars = s.ToCharArray();

			for(int i = 0; i < chars.Length; i ++)
			{
				// Each character is written as its lower byte only, so characters above 255 lose
				// their upper bits.
				stream.WriteByte((byte)(chars[i])); 
			}
		}
	}

}
