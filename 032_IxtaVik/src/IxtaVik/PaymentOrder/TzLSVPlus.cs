using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit;

namespace IxtaVik.PaymentOrder
{
    // An LSV+ order file: one debit record (TA 875) per invoice collected, then one total record
    // (TA 890). Records are fixed-width and written one after the other, like the postal direct
    // debit records beside them (Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit).

    /// <summary>
    /// The block every LSV+ record starts with: transaction type (3), version "0" (1), "T" for a
    /// test file or "P" (1), creation date yyyyMMdd (8), sender's LSV identification (5), file
    /// creator (5), sequence number (7), currency (3) and amount with a decimal comma (12, zeros
    /// on the left).
    /// </summary>
    public abstract class TzLSVPlusRecord
    {
        protected TzLSVPlusRecord(string senderID, string creatorID, DateTime creationDate, int sequenceNumber, bool isTest)
        {
            SenderID = senderID ?? string.Empty;
            CreatorID = creatorID ?? string.Empty;
            CreationDate = creationDate;
            SequenceNumber = sequenceNumber;
            IsTest = isTest;
        }

        public string SenderID { get; }
        public string CreatorID { get; }
        public DateTime CreationDate { get; }
        public int SequenceNumber { get; }
        public bool IsTest { get; }
        public string Currency { get; set; } = string.Empty;
        public decimal Amount { get; set; }

        protected abstract TzLSVTransactionType TransactionType { get; }

        protected abstract string OnGetString();

        public override string ToString()
        {
            return ((int)TransactionType).ToString(CultureInfo.InvariantCulture) +
                   "0" +
                   (IsTest ? "T" : "P") +
                   CreationDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                   Field(SenderID, 5) +
                   Field(CreatorID, 5) +
                   Number(SequenceNumber.ToString(CultureInfo.InvariantCulture), 7) +
                   Field(Currency, 3) +
                   Number(Amount.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ','), 12) +
                   OnGetString();
        }

        /// <summary>Left-justified and filled with spaces; longer text is cut.</summary>
        protected static string Field(string text, int length) => TzDirectDebitRecord.GetStrFixLen((text ?? string.Empty).Trim(), length, " ", false);

        /// <summary>Right-justified and filled with zeros on the left.</summary>
        protected static string Number(string text, int length) => TzDirectDebitRecord.GetStrFixLen((text ?? string.Empty).Trim(), length, "0", true);
    }

    /// <summary>A name and address in four lines of 35: name, street, postal code and city, and one empty line.</summary>
    public class TzLSVPlusAddress
    {
        public string Name { get; set; } = string.Empty;
        public string Street { get; set; } = string.Empty;
        public string PostalCode { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;

        public override string ToString()
        {
            return TzDirectDebitRecord.GetStrFixLen((Name ?? string.Empty).Trim(), 35, " ", false) +
                   TzDirectDebitRecord.GetStrFixLen((Street ?? string.Empty).Trim(), 35, " ", false) +
                   TzDirectDebitRecord.GetStrFixLen(((PostalCode ?? string.Empty).Trim() + " " + (City ?? string.Empty).Trim()).Trim(), 35, " ", false) +
                   TzDirectDebitRecord.GetStrFixLen(string.Empty, 35, " ", false);
        }
    }

    /// <summary>
    /// One debit (TA 875): after the common block, the due date yyyyMMdd (8), the creditor's bank
    /// clearing number (5), IBAN (34) and address (140), the debtor's bank clearing number (5),
    /// account (34) and address (140), the message (140), the reference type and reference (1 +
    /// 27: "A" and the ESR reference number, or for IPI "B" and the invoice number) and the ESR
    /// participant number (9).
    /// </summary>
    public class TzLSVPlus875Record : TzLSVPlusRecord
    {
        public TzLSVPlus875Record(string senderID, string creatorID, DateTime creationDate, int sequenceNumber, bool isTest)
            : base(senderID, creatorID, creationDate, sequenceNumber, isTest)
        {
        }

        public DateTime DueDate { get; set; }
        public string CreditorBankCode { get; set; } = string.Empty;
        public string CreditorIBAN { get; set; } = string.Empty;
        public TzLSVPlusAddress CreditorAddress { get; } = new TzLSVPlusAddress();
        public string DebtorBankCode { get; set; } = string.Empty;
        public string DebtorAccount { get; set; } = string.Empty;
        public TzLSVPlusAddress DebtorAddress { get; } = new TzLSVPlusAddress();
        public TzDirectDebitMessage Message { get; } = new TzDirectDebitMessage();
        public TzLSVPPaymentType PaymentType { get; set; } = TzLSVPPaymentType.LSVPlus;
        public string ReferenceNum { get; set; } = string.Empty;
        public string InvoiceNum { get; set; } = string.Empty;
        public string EsrPartyNum { get; set; } = string.Empty;

        protected override TzLSVTransactionType TransactionType => TzLSVTransactionType.TA875;

        protected override string OnGetString()
        {
            string reference = PaymentType == TzLSVPPaymentType.IPI
                ? "B" + Field(InvoiceNum, 27)
                : "A" + Number(ReferenceNum, 27);
            return DueDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                   Number(CreditorBankCode, 5) +
                   Field((CreditorIBAN ?? string.Empty).Replace(" ", string.Empty), 34) +
                   CreditorAddress +
                   Number(DebtorBankCode, 5) +
                   Field((DebtorAccount ?? string.Empty).Replace(" ", string.Empty), 34) +
                   DebtorAddress +
                   Message +
                   reference +
                   Number(EsrPartyNum, 9);
        }
    }

    /// <summary>The total (TA 890): the common block with the sum of the debits, then their number (6).</summary>
    public class TzLSVPlus890Record : TzLSVPlusRecord
    {
        public TzLSVPlus890Record(string senderID, string creatorID, DateTime creationDate, int sequenceNumber, bool isTest)
            : base(senderID, creatorID, creationDate, sequenceNumber, isTest)
        {
        }

        public int NumberOfRecords { get; set; }

        protected override TzLSVTransactionType TransactionType => TzLSVTransactionType.TA890;

        protected override string OnGetString() => Number(NumberOfRecords.ToString(CultureInfo.InvariantCulture), 6);
    }

    /// <summary>An LSV+ order: its debit records in the order added, closed by their total.</summary>
    public class TzLSVPlusOrder
    {
        private readonly List<TzLSVPlus875Record> m_records = new List<TzLSVPlus875Record>();
        private readonly string m_senderID;
        private readonly string m_creatorID;
        private readonly DateTime m_creationDate;
        private readonly bool m_isTest;

        public TzLSVPlusOrder(string senderID, string creatorID, DateTime creationDate, bool isTest)
        {
            m_senderID = senderID;
            m_creatorID = creatorID;
            m_creationDate = creationDate;
            m_isTest = isTest;
        }

        public void AddRecord(TzLSVPlus875Record record)
        {
            m_records.Add(record);
        }

        /// <summary>Whether all records added are in one currency (true while there are none).</summary>
        public bool IsSameCurrecny()
        {
            return m_records.Select(r => (r.Currency ?? string.Empty).Trim().ToUpperInvariant()).Distinct().Count() <= 1;
        }

        /// <summary>The records, then the total, numbered after the last record, in the first record's currency.</summary>
        public override string ToString()
        {
            var total = new TzLSVPlus890Record(m_senderID, m_creatorID, m_creationDate,
                m_records.Count == 0 ? 1 : m_records.Max(r => r.SequenceNumber) + 1, m_isTest)
            {
                Currency = m_records.Count == 0 ? string.Empty : m_records[0].Currency,
                Amount = m_records.Sum(r => r.Amount),
                NumberOfRecords = m_records.Count,
            };
            return string.Concat(m_records.Select(r => r.ToString())) + total;
        }
    }
}
