/*
 * Turns a payment data file into PaymentData. DataFileReader hands over one joined record string
 * at a time, and the three-digit transaction type is read from it. The subclass then vets that
 * type and builds a PaymentRecord from a StringWorker over the same string. Once the whole file is
 * read, transaction numbers must be unique and every sender ID must match the first record's
 * before the subclass assembles the result. parse itself does not call checkRecordType,
 * getNextRecordType, checkPaymentRecordEnd or validateAccountPrefix; they consume fields from a
 * StringWorker they are given.
 */
using System;
using System.Collections;
using System.IO;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation.Parser;

namespace IxtaVik.Impl;

internal abstract class AbstractDTALSVParser : PaymentDataParser
{
    protected internal abstract PaymentRecord createPaymentRecord(StringWorker sw, TRANSACTION_TYPE transactionType, int index);
    protected internal abstract PaymentData createPaymentData(PaymentRecord[] paymentRecords);
    protected internal abstract void checkTransactionType(TRANSACTION_TYPE transactionType);

    public PaymentData parse(string fileName)
    {
        try
        {
            FileInfo file = new FileInfo(fileName);
            int recordIndex = 0;
            IList records = new ArrayList(10);

            DataFileReader reader = new DataFileReader(file);
            while (reader.hasNext())
            {
                string nextRecord = reader.nextPaymentRecord();
                StringWorker sw = new StringWorker(nextRecord);
                TRANSACTION_TYPE transactionType = getTransactionType(nextRecord);
                // The type is checked before createPaymentRecord runs, so a rejected type stops
                // parsing before any field is read. The cast in getTransactionType accepts any
                // integer.
                checkTransactionType(transactionType);
                // recordIndex is zero-based and counts joined records, not the fixed-length blocks
                // inside them.
                PaymentRecord paymentRecord = createPaymentRecord(sw, transactionType, recordIndex);
                records.Add(paymentRecord);
                recordIndex++;
            }

            // records always has at least one entry here, because hasNext is true before the first
            // read, so validateDataFileSender can safely index records[0].
            validateTransactionNumbers(records);
            validateDataFileSender(records);

            PaymentRecord[] recordsArr = new PaymentRecord[records.Count];
            for (int i = 0; i < recordsArr.Length; i++)
            {
                recordsArr[i] = (PaymentRecord)records[i];
            }

            return createPaymentData(recordsArr);
        }
        catch (IOException e)
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.IO, e);
        }
        catch (FormatException e)
        {
            // Any FormatException that reaches this handler gets this code. That includes the
            // empty-field case that StringWorker.getInt and getDouble throw while a subclass reads
            // fields.
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_TRANSACTION_TYPE, "invalid transaction type format", e);
        }
    }

    public static TRANSACTION_TYPE getTransactionType(string record)
    {
        // The type sits at offsets 48 to 50. A record shorter than 51 characters throws
        // ArgumentOutOfRangeException, which neither handler in parse translates.
        return (TRANSACTION_TYPE)int.Parse(record.Substring(48, 3));
    }

    protected virtual void checkRecordType(StringWorker sw, int recordIndex)
    {
        // The two-digit prefix must start with "0" plus the index, so index 2 needs "02". From
        // index 10 on, the expected prefix is three characters long and can never match a
        // two-character field.
        if (!sw.getN(2, true).StartsWith("0" + recordIndex))
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_RECORD_FORMAT, "internal record " + recordIndex + " has invalid prefix");
        }
    }

    protected virtual int getNextRecordType(StringWorker sw)
    {
        return sw.getInt(2);
    }

    protected virtual void checkPaymentRecordEnd(StringWorker sw, int recordIndex)
    {
        // The message counts from one, so recordIndex 0 is reported as record 1.
        if (sw.hasNext())
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE, "record " + (recordIndex + 1) + " has invalid length");
        }
    }

    protected virtual void validateAccountPrefix(StringWorker sw, int recordIndex)
    {
        // The comparison is made on the converted and trimmed text, so CONVERSION_TABLE's output
        // for these three characters must read "/C/".
        if (!sw.getX(3, true).Equals("/C/"))
        {
            throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_FIELD_FORMAT, "invalid account prefix, must be \"/C/\"");
        }
    }

    protected virtual void validateTransactionNumbers(IList records)
    {
        IList transactionNumbers = new ArrayList();
        for (int i = 0; i < records.Count; i++)
        {
            PaymentRecord record = (PaymentRecord)records[i];

            // Each number is compared with all earlier ones through ArrayList.Contains, which uses
            // Equals. The error names the later of the two records.
            if (transactionNumbers.Contains(record.TransactionNumber))
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE, "record [" + record.EntrySequenceNumber + "] has non-unique transaction number");
            }
            transactionNumbers.Add(record.TransactionNumber);
        }
    }

    protected virtual void validateDataFileSender(IList records)
    {
        IList transactionNumbers = new ArrayList();
        // Sender IDs are compared with Equals against the first record, starting from index 1.
        string dataFileSenderId = ((PaymentRecord)records[0]).DataFileSenderID;
        for (int i = 1; i < records.Count; i++)
        {
            PaymentRecord record = (PaymentRecord)records[i];

            if (!record.DataFileSenderID.Equals(dataFileSenderId))
            {
                throw new PaymentDataParsingException(PaymentDataParsingException.ERROR_CODE.INVALID_DATA_FILE, "data file sender of the record " + record.EntrySequenceNumber + " must be identical with the first record");
            }
            transactionNumbers.Add(record.TransactionNumber);
        }
    }
}
