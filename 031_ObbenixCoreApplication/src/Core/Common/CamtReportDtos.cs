using System;
using System.Collections.Generic;

namespace Obbenix.Core.Common.DTO.CamtReports
{
    /// <summary>
    /// Selects stored bank statement reports; a null or empty field does not narrow the selection.
    /// </summary>
    public class ReportFilter
    {
        public string BankAccountNumber { get; set; }
        public string IBAN { get; set; }
        public string AltIBAN { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateUntil { get; set; }
        public int? Type { get; set; }
        public int[] ReportIds { get; set; }
        public bool OnlyUnprocessed { get; set; }
        public CamtParsingSettings ParsingSettings { get; set; }
    }

    /// <summary>
    /// How camt entries become postings: by default each transaction detail of an entry is one
    /// posting; with SplitBatchBookings off a batch entry stays one posting.
    /// </summary>
    public class CamtParsingSettings
    {
        public bool SplitBatchBookings { get; set; } = true;
    }

    /// <summary>
    /// A stored bank statement report as the client sees it, with the file's text in Content.
    /// </summary>
    public class Report
    {
        public int camtReportId { get; set; }
        public string IBAN { get; set; }
        public int Type { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public DateTime CreationDate { get; set; }
        public bool Processed { get; set; }
        public string Content { get; set; }
    }

    public class ListResult
    {
        public IList<Report> Reports { get; set; } = new List<Report>();
    }

    public class ReportContent
    {
        public int ReportId { get; set; }
        public string Content { get; set; }
    }

    public class ContentListResult
    {
        public IList<ReportContent> ReportContents { get; set; } = new List<ReportContent>();
    }
}

namespace Obbenix.Core.Common.DTO.Reports
{
    /// <summary>
    /// A report definition. ClientDependent / FiscalYearDependent bind it to the current client or
    /// fiscal year.
    /// </summary>
    public class Report
    {
        public Guid Id { get; set; }
        public int ReportType { get; set; }
        public string Name { get; set; }
        public bool ClientDependent { get; set; }
        public bool ClientManaged { get; set; }
        public bool FiscalYearDependent { get; set; }
        public bool WithoutFrame { get; set; }
        public bool ShowProperties { get; set; }
    }

    /// <summary>Empty Types: all reports.</summary>
    public class ReportFilter
    {
        public int[] Types { get; set; } = [];
    }

    public class ListResult
    {
        public IEnumerable<Report> Reports { get; set; } = [];
    }
}

namespace Obbenix.Core.Common.DTO.StandingOrders
{
    public enum OrderType
    {
        /// <summary>Every invoice carries the full amount.</summary>
        StandingOrder = 0,

        /// <summary>The amount is split into equal instalments over the invoices.</summary>
        Installment = 1,
    }

    public enum Periodicity
    {
        Monthly = 0,
        Quarterly = 1,
        HalfYearly = 2,
        Yearly = 3,
    }

    /// <summary>
    /// A standing order as the client edits it; no Id means a new order. Invoices[0] is the template
    /// invoice.
    /// </summary>
    public class StandingOrder
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public OrderType OrderType { get; set; }
        public Periodicity Periodicity { get; set; }
        public int Recurrences { get; set; }
        public bool IsDebit { get; set; }
        public DateTime StartDate { get; set; }
        public decimal Amount { get; set; }
        public decimal? ForeignAmount { get; set; }
        public string CurrencyCode { get; set; }
        public StandingOrderInvoice[] Invoices { get; set; } = [];
    }

    /// <summary>
    /// One invoice of a standing order; an empty InvoiceId means the invoice is still to be created.
    /// </summary>
    public class StandingOrderInvoice
    {
        public Guid InvoiceId { get; set; }
        public bool IsDebit { get; set; }
        public string ReferenceNumber { get; set; }
        public DateTime Date { get; set; }
        public string Text { get; set; }
        public decimal Amount { get; set; }
        public decimal? ForeignAmount { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string CurrencyCode { get; set; }
        public bool Paid { get; set; }
    }

    public class StandinOrderListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public bool IsDebit { get; set; }
        public Periodicity Periodicity { get; set; }
        public int Recurrences { get; set; }
    }
}

namespace Obbenix.Core.Common.DTO.Invoices
{
    /// <summary>
    /// An open invoice found for a payment: its document, party, amounts (total, still open, net),
    /// reference number, whether it was dunned, and the discount its payment term still grants
    /// (and until when) and the write-off tolerated on it.
    /// </summary>
    public class Invoice
    {
        public Invoice(Guid id, int documentType, int partyId, DateTime documentDate, int documentNumber, decimal amount, decimal outstandingAmount,
            string partyName, string referenceNumber, bool hasDunnings, decimal discountToleranceAmount, decimal writeOffToleranceAmount,
            DateTime discountToleranceDate, decimal netAmount, string partyFreeNumber)
        {
            Id = id;
            DocumentType = documentType;
            PartyId = partyId;
            DocumentDate = documentDate;
            DocumentNumber = documentNumber;
            Amount = amount;
            OutstandingAmount = outstandingAmount;
            PartyName = partyName;
            ReferenceNumber = referenceNumber;
            HasDunnings = hasDunnings;
            DiscountToleranceAmount = discountToleranceAmount;
            WriteOffToleranceAmount = writeOffToleranceAmount;
            DiscountToleranceDate = discountToleranceDate;
            NetAmount = netAmount;
            PartyFreeNumber = partyFreeNumber;
        }

        public Guid Id { get; set; }
        public int DocumentType { get; set; }
        public int PartyId { get; set; }
        public DateTime DocumentDate { get; set; }
        public int DocumentNumber { get; set; }
        public decimal Amount { get; set; }
        public decimal OutstandingAmount { get; set; }
        public string PartyName { get; set; }
        public string ReferenceNumber { get; set; }
        public bool HasDunnings { get; set; }
        public decimal DiscountToleranceAmount { get; set; }
        public decimal WriteOffToleranceAmount { get; set; }
        public DateTime DiscountToleranceDate { get; set; }
        public decimal NetAmount { get; set; }
        public string PartyFreeNumber { get; set; }
    }
}
