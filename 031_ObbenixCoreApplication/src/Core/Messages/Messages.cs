using System;
using System.Collections.Generic;
using MediatR;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Common.DTO.StandingOrders;
using Obbenix.Core.Common.Reconciliation.CompareResults;

namespace Obbenix.Core.Messages
{
    /// <summary>Marks a message that only reads; the client sends it as a query, not as a command.</summary>
    public interface IQuery
    {
    }
}

namespace Obbenix.Core.Messages.Accounting.Synchronization
{
    /// <summary>Postings of the stored statements selected by the filter, checked against the books.</summary>
    public class ParseCamtReportQuery : IRequest<SynchronizationResult>, IQuery
    {
        public ReportFilter ReportFilter { get; set; }
        public bool ShowBalanceErrors { get; set; }
    }

    public class SynchronizationResult
    {
        public string AccountCode { get; set; }
        public IList<SynchronizationPosting> Postings { get; set; } = new List<SynchronizationPosting>();
    }

    /// <summary>Reads the postings of a bank file for a money account; without a template the account's own is used.</summary>
    public class ParseQuery : IRequest<ParsingResult>, IQuery
    {
        public string AccountCode { get; set; }
        public Template? Template { get; set; }
        public string FileName { get; set; }
        public byte[] FileData { get; set; }
    }

    public class SaveTemplateCommand : IRequest
    {
        public string AccountCode { get; set; }
        public Template Template { get; set; }
    }

    /// <summary>Books the postings on the money account.</summary>
    public class SyncCommand : IRequest<bool>
    {
        public string MoneyAccountCode { get; set; }
        public bool CommitTransactions { get; set; }
        public bool IgnoreErrors { get; set; }
        public IEnumerable<ParsedPosting> Postings { get; set; } = [];
    }

    public class SyncPreviewQuery : IRequest<IList<SynchronizationPosting>>, IQuery
    {
        public string MoneyAccountCode { get; set; }
        public IEnumerable<ParsedPosting> Postings { get; set; } = [];
    }
}

namespace Obbenix.Core.Messages.CamtReports
{
    /// <summary>Auto-resolves one statement entry (CamtTransactionId) of the selected reports against a booked transaction.</summary>
    public class AutoResolveCommand : ReportFilter, IRequest<bool>
    {
        public Guid? TargetTransactionId { get; set; }
        public string CamtTransactionId { get; set; }
    }

    public class ContentListQuery : IRequest<ContentListResult>, IQuery
    {
        public int[] ReportIds { get; set; } = [];
    }

    /// <summary>Stores bank statement files (camt XML, one per item of Content).</summary>
    public class CreateCommand : IRequest<int[]>
    {
        public string[] Content { get; set; }
        public bool AutoResolve { get; set; }
        public CamtParsingSettings ParseSettings { get; set; }
    }

    public class DeleteCommand : IRequest
    {
        public int ReportId { get; set; }
    }

    public class ListQuery : ReportFilter, IRequest<ListResult>, IQuery
    {
    }

    public class MarkProcessedCommand : IRequest
    {
        public int ReportId { get; set; }
    }

    /// <summary>Reads a statement that is not stored and compares it (with nothing booked).</summary>
    public class ParseQuery : IRequest<StatementCompareResult[]>, IQuery
    {
        public string Statement { get; set; }
        public CamtParsingSettings ParsingSettings { get; set; }
    }

    public class ReconciliationListQuery : ReportFilter, IRequest<StatementCompareResult[]>, IQuery
    {
    }
}

namespace Obbenix.Core.Messages.Reports
{
    using Obbenix.Core.Common.DTO.Reports;

    public class DeleteCommand : IRequest
    {
        public Guid ReportId { get; set; }
    }

    public class GetFile : IRequest<string>, IQuery
    {
        public Guid ReportId { get; set; }
    }

    public class GetByIdQuery : IRequest<Report>, IQuery
    {
        public Guid ReportId { get; set; }
    }

    public class ListQuery : ReportFilter, IRequest<ListResult>, IQuery
    {
    }

    public class SaveFileCommand : IRequest
    {
        public Guid ReportId { get; set; }
        public string Content { get; set; }
    }

    public class SaveCommand : IRequest<Report>
    {
        public Report Report { get; set; }
    }
}

namespace Obbenix.Core.Messages.StandingOrders
{
    public class DeleteStandingOrderCommand : IRequest
    {
        public int StandingOrderId { get; set; }
    }

    /// <summary>A standing order made from an existing invoice; nothing is stored.</summary>
    public class GenerateStandingFromTemaplateOrderQuery : IRequest<StandingOrder>, IQuery
    {
        public Guid TemplateInvoiceId { get; set; }
        public OrderType OrderType { get; set; }
        public Periodicity Periodicity { get; set; }
        public int InvoiceCount { get; set; }
    }

    public class GetStandingOrderListQuery : IRequest<IEnumerable<StandinOrderListItem>>, IQuery
    {
    }

    public class GetStandingOrderQuery : IRequest<StandingOrder?>, IQuery
    {
        public int StandingOrderId { get; set; }
    }

    /// <summary>The invoices of an order built again from changed values; nothing is stored.</summary>
    public class RegenerateStadingOrderQuery : IRequest<StandingOrder>, IQuery
    {
        public OrderType? OrderType { get; set; }
        public Periodicity? Periodicity { get; set; }
        public int? InvoiceCount { get; set; }
        public DateTime? StartDate { get; set; }
        public decimal? Amount { get; set; }
        public decimal? ForeignAmount { get; set; }
        public decimal? ExchangeRate { get; set; }
        public string? CurrencyCode { get; set; }
        public StandingOrderInvoice[] Invoices { get; set; } = [];
    }

    public class SaveStandingOrderCommand : IRequest<int>
    {
        public StandingOrder StandingOrder { get; set; }
    }
}
