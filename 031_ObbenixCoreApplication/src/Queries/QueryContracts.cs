using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Common.Reconciliation.CompareResults;
using Obbenix.Core.Messages.Accounting.Synchronization;

namespace Obbenix.Core.Application.Queries.AccountSynchronization.ParseCamtReport
{
    public interface IParseCamtReportQuery
    {
        /// <summary>
        /// calcBalance is passed through as a flag; the filter selects which stored reports are
        /// read.
        /// </summary>
        Task<SynchronizationResult> Parse(ReportFilter reportFilter, bool calcBalance, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.AccountSynchronization.ParseFile
{
    public interface IParseFileQuery
    {
        /// <summary>
        /// The template is nullable, so a caller may parse a file without one. The file arrives as
        /// bytes, together with its name.
        /// </summary>
        Task<ParsingResult> Parse(string accountCode, Template? template, string fileName, byte[] fileData, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.AccountSynchronization.Validate
{
    public interface IValidateQuery
    {
        /// <summary>
        /// The postings are checked against the money account named by moneyAccountCode, and one
        /// synchronization posting is returned per result.
        /// </summary>
        Task<IList<SynchronizationPosting>> Validate(string moneyAccountCode, IEnumerable<ParsedPosting> postings, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.CamtReports.ContentList
{
    public interface IContentListQuery
    {
        /// <summary>
        /// Reports are addressed by int ids here, while IReportQuery addresses reports by Guid.
        /// </summary>
        Task<ContentListResult> GetContent(int[] reportIds, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.CamtReports.List
{
    public interface IReportListQuery
    {
        Task<ListResult> GetReports(ReportFilter reportFilter, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.CamtReports.Parse
{
    public interface IParseReportQuery
    {
        /// <summary>
        /// The statement is passed as text, not as a stored report id.
        /// </summary>
        Task<StatementCompareResult[]> ParseReport(string statement, CamtParsingSettings parsingSetttings, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.CamtReports.ReconciliationList
{
    public interface IReportReconciliationListQuery
    {
        Task<StatementCompareResult[]> GetReconciliationList(ReportFilter reportFilter, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.Reports
{
    using Obbenix.Core.Common.DTO.Reports;

    public interface IReportQuery
    {
        Task<ListResult> GetReports(ReportFilter reportFilter, CancellationToken cancellationToken);

        Task<Report> GetReport(Guid reportId, CancellationToken cancellationToken);

        Task<string> GetReportFile(Guid reportId, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.StandingOrders.Generate
{
    using Obbenix.Core.Common.DTO.StandingOrders;

    public interface IGenerateStandingOrderFromTemplateUseCase
    {
        /// <summary>
        /// May return null, so callers must handle that no standing order is generated.
        /// </summary>
        Task<StandingOrder?> Generate(Guid templateInvoiceId, OrderType orderType, Periodicity periodicity, int invoiceCount, CancellationToken cancellationToken);
    }

    public interface IRegenerateStandingOrderUseCase
    {
        /// <summary>
        /// Every setting except existingInvoices is nullable; a null value is left for the
        /// implementation to decide.
        /// </summary>
        Task<StandingOrder?> Generate(OrderType? orderType, Periodicity? periodicity, int? invoiceCount, DateTime? startDate, decimal? amount,
            decimal? foreignAmount, decimal? exchangeRate, string? currencycode, StandingOrderInvoice[] existingInvoices, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.StandingOrders.Get
{
    using Obbenix.Core.Common.DTO.StandingOrders;

    public interface IGetStandingOrderQuery
    {
        /// <summary>
        /// The result is nullable when no standing order has the given id.
        /// </summary>
        Task<StandingOrder?> Get(int statndinOrderId, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Queries.StandingOrders.GetAll
{
    using Obbenix.Core.Common.DTO.StandingOrders;

    public interface IGetStandingOrderListQuery
    {
        Task<IEnumerable<StandinOrderListItem>> Get(CancellationToken cancellationToken);
    }
}
