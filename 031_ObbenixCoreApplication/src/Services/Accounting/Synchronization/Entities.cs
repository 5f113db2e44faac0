using System;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Application.Services.Accounting.Synchronization.Entities
{
    /// <summary>A posting to be synchronized, as read from a bank file or statement.</summary>
    public interface ISourcePosting
    {
        /// <summary>
        /// Nullable here, but non-null in ITargetPosting, so a source posting may not yet be linked
        /// to a booked transaction.
        /// </summary>
        Guid? TransactionId { get; set; }
        DateTime Date { get; set; }
        DateTime? ValueDate { get; set; }
        string Text { get; set; }
        string AdditionalInfo { get; set; }
        string RemittanceInfo { get; set; }
        string PartyName { get; set; }
        string ReferenceNumber { get; set; }
        bool IsDebit { get; set; }
        decimal Amount { get; set; }
        /// <summary>
        /// FcAmount and ExchangeRate are optional on the source side but FcAmount is required on
        /// the target side.
        /// </summary>
        decimal? FcAmount { get; set; }
        decimal? ExchangeRate { get; set; }
        string CurrencyCode { get; set; }
        /// <summary>
        /// The Calculated values are kept apart from Amount, FcAmount and ExchangeRate, so the
        /// values as read are not overwritten.
        /// </summary>
        decimal? CalculatedAmount { get; set; }
        decimal? CalculatedFcAmount { get; set; }
        decimal? CalculatedRate { get; set; }
        decimal? Balance { get; set; }
        decimal? FcBalance { get; set; }
        bool IsValid { get; set; }
        int PersonRole { get; set; }
        int? ReportId { get; set; }
        bool IsDebtorPayment { get; set; }
        string AccountCode { get; set; }
        string VatCode { get; set; }
        int? DocNum { get; set; }
    }

    /// <summary>A source posting after it was compared with the books.</summary>
    public interface IResultPosting : ISourcePosting
    {
        /// <summary>
        /// Filled when the posting is compared with the books.
        /// </summary>
        IPostingError[] PostingErrors { get; set; }
    }

    public class SourcePosting : IResultPosting
    {
        public Guid? TransactionId { get; set; }
        public DateTime Date { get; set; }
        public DateTime? ValueDate { get; set; }
        public string Text { get; set; }
        public string AdditionalInfo { get; set; }
        public string RemittanceInfo { get; set; }
        public string PartyName { get; set; }
        public string ReferenceNumber { get; set; }
        public bool IsDebit { get; set; }
        public decimal Amount { get; set; }
        public decimal? FcAmount { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? CalculatedAmount { get; set; }
        public decimal? CalculatedFcAmount { get; set; }
        public decimal? CalculatedRate { get; set; }
        public decimal? Balance { get; set; }
        public decimal? FcBalance { get; set; }
        public bool IsValid { get; set; }
        public int PersonRole { get; set; }
        public int? ReportId { get; set; }
        public bool IsDebtorPayment { get; set; }
        public string AccountCode { get; set; }
        public string VatCode { get; set; }
        public int? DocNum { get; set; }
        /// <summary>
        /// Starts as an empty array, so readers get no null unless a caller sets one.
        /// </summary>
        public IPostingError[] PostingErrors { get; set; } = [];
    }

    /// <summary>A posting booked on the money account.</summary>
    public interface ITargetPosting
    {
        /// <summary>
        /// Read-only for consumers; TargetPosting adds setters so it can be filled.
        /// </summary>
        string AccountCode { get; }
        string ContraAccountCode { get; }
        string VatCode { get; }
        string Text { get; }
        bool IsDebit { get; }
        decimal Amount { get; }
        decimal FcAmount { get; }
        Guid TransactionId { get; }
        int DocNum { get; }
        DateTime Date { get; }
    }

    public class TargetPosting : ITargetPosting
    {
        public string AccountCode { get; set; }
        public string ContraAccountCode { get; set; }
        public string VatCode { get; set; }
        public string Text { get; set; }
        public bool IsDebit { get; set; }
        public decimal Amount { get; set; }
        public decimal FcAmount { get; set; }
        public Guid TransactionId { get; set; }
        public int DocNum { get; set; }
        public DateTime Date { get; set; }
    }
}
