using System;
using System.Collections.Generic;
using Obbenix.Core.Common.Reconciliation.Entities;

namespace Obbenix.Core.Common.Reconciliation.Entities
{
    /// <summary>
    /// One account statement of a camt report: the account, the period with its opening and closing
    /// balance, and the booked entries.
    /// </summary>
    public class CamtStatement
    {
        public int CamtReportId { get; set; }
        public string Id { get; set; }
        public string IBAN { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public decimal BalanceFrom { get; set; }
        public decimal? BalanceUntil { get; set; }
        public List<CamtTransaction> Transactions { get; set; } = new();
    }

    /// <summary>
    /// One entry of a statement. IsDebtorPayment: money came in (a debtor paid); Id is the entry's
    /// reference in the report.
    /// </summary>
    public class CamtTransaction
    {
        public int CamtReportId { get; set; }
        public string Id { get; set; }
        public DateTime Date { get; set; }
        public DateTime? ValueDate { get; set; }
        public bool IsDebtorPayment { get; set; }
        public string Info { get; set; }
        public List<CamtPosting> Postings { get; set; } = new();
    }

    /// <summary>
    /// One transaction detail of an entry. Amount is in the account's currency, AmountFc in the
    /// instructed currency (the same when none is given).
    /// </summary>
    public class CamtPosting
    {
        public decimal Amount { get; set; }
        public decimal AmountFc { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; } = 1M;
        public bool IsDebit { get; set; }
        public string Text { get; set; }
        public string PartyName { get; set; }
        public string ReferenceNumber { get; set; }
        public string RemittanceInfo { get; set; }
    }

    /// <summary>
    /// A posting booked on the money account, as the reconciliation compares it with the report.
    /// </summary>
    public class BookedPosting
    {
        public Guid TransactionId { get; set; }
        public int DocNum { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public bool IsDebit { get; set; }
        public string Text { get; set; }
        public string ReferenceNumber { get; set; }
    }

    /// <summary>The booked postings of one account for one statement period.</summary>
    public class TargetStatement
    {
        public List<BookedPosting> Postings { get; set; } = new();
    }
}

namespace Obbenix.Core.Common.Reconciliation.CompareResults
{
    /// <summary>A statement of a report beside what the books hold for its period.</summary>
    public class StatementCompareResult
    {
        public CamtStatement Source { get; set; }
        public List<TransactionCompareResult> TransactionCompareResults { get; set; } = new();
    }

    /// <summary>An entry of the report (Source) or a booked transaction without entry (Source null).</summary>
    public class TransactionCompareResult
    {
        public CamtTransaction? Source { get; set; }
        public Guid? TargetTransactionId { get; set; }
        public List<PostingCompareResult> PostingCompareResults { get; set; } = new();
    }

    /// <summary>A posting of the report, the booked posting it matches, or both.</summary>
    public class PostingCompareResult
    {
        public CamtPosting? Source { get; set; }
        public BookedPosting? Target { get; set; }
        public bool IsMatched => Source != null && Target != null;
    }
}
