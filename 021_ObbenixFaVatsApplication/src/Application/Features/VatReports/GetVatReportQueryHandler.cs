/*
 * Answers a VAT report query for the current tenant in one of two ways: it loads a stored report
 * by id, or it calculates a fresh snapshot for a requested date range. Either way it looks up the
 * matching entry in the period list built by IVatReportListFactory, which supplies the transaction
 * id and the lock, unlock, export and delete flags, and it fails if no entry matches. MapToDto
 * turns domain group amounts into the DTO shape through VatReportDerivedGroupMapper. When HTML is
 * requested, every configured VAT group is filled in, including those with no amounts, before the
 * report goes to the renderer.
 */
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using ResourceHelper = Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services.ResourceHelper;
using Vat = Obbenix.Fa.Vats.Application.Application.Interfaces.Vat;
using VatGroup = Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroup;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports
{
    internal sealed class GetVatReportQueryHandler : IRequestHandler<GetVatReportQuery, VatReportDto>
    {
        private readonly IExecutionContextAccessor _executionContextAccessor;
        private readonly IStringLocalizer<GetVatReportQuery> _localizer;
        private readonly IVatReportFinder _vatReportFinder;
        private readonly IVatReportListFactory _vatReportListFactory;
        private readonly ITenantService _tenantService;
        private readonly IVatFinder _vatFinder;
        private readonly IVatReportHtmlRenderer _vatReportHtmlRenderer;

        public GetVatReportQueryHandler(
            IExecutionContextAccessor executionContextAccessor,
            IStringLocalizer<GetVatReportQuery> localizer,
            IVatReportFinder vatReportFinder,
            IVatReportListFactory vatReportListFactory,
            ITenantService tenantService,
            IVatFinder vatFinder,
            IVatReportHtmlRenderer vatReportHtmlRenderer)
        {
            _executionContextAccessor = executionContextAccessor;
            _localizer = localizer;
            _vatReportFinder = vatReportFinder;
            _vatReportListFactory = vatReportListFactory;
            _tenantService = tenantService;
            _vatFinder = vatFinder;
            _vatReportHtmlRenderer = vatReportHtmlRenderer;
        }

        /// <summary>
        /// The tenant id comes from the execution context and the tenant settings from the tenant
        /// service. A supplied VatReportId takes precedence, so DateFrom and DateUntil are not read
        /// for stored reports.
        /// </summary>
        public async Task<VatReportDto> Handle(GetVatReportQuery request, CancellationToken cancellationToken)
        {
            var tenantId = _executionContextAccessor.TenantId;
            var tenant = await _tenantService.GetTenantInfo(tenantId, cancellationToken);

            var vatReport = request.VatReportId.HasValue
                ? await GetSavedReportAsync(request.VatReportId.Value, tenantId, tenant, cancellationToken)
                : await BuildCurrentReportAsync(request, tenantId, tenant, cancellationToken);

            // HTML is added after either path has produced its DTO, so stored and calculated
            // reports are rendered the same way.
            if (request.WithHtml)
            {
                vatReport = await AddHtmlContentAsync(vatReport, tenantId, tenant, cancellationToken);
            }

            return vatReport;
        }

        private async Task<VatReportDto> GetSavedReportAsync(Guid vatReportId, Guid tenantId, TenantInfo tenant, CancellationToken cancellationToken)
        {
            // Throws NotFoundException when the tenant has no report with this id.
            var savedReport = await _vatReportFinder.GetVatReportById(vatReportId, tenantId, cancellationToken)
                              ?? throw new NotFoundException("VatReport", vatReportId);

            // The period list is built for the stored report's own range, so the report's entry
            // can be found by SavedReportId and its current flags read.
            var reportList = await _vatReportListFactory.Create(
                tenant,
                new DateRange(savedReport.VatReportInfo.DateFrom, savedReport.VatReportInfo.DateUntil),
                cancellationToken);

            var matchingPeriod = reportList.Periods.Concat(reportList.CustomPeriods)
                .FirstOrDefault(x => x.SavedReportId == vatReportId);
            // A stored report that is absent from its own period list is reported as an
            // InvalidOperationException, not as a not-found error.
            if (matchingPeriod is null)
            {
                throw new InvalidOperationException($"Should be report for the period from {savedReport.VatReportInfo.DateFrom} to {savedReport.VatReportInfo.DateUntil}.");
            }

            // Settings, amounts and IsEmpty come from the stored report, but Swiss rounding comes
            // from the tenant's current setting. IsSaved fills both the locked and the export
            // flag, and delete is allowed only while the invoice is not paid.
            return MapToDto(
                savedReport.VatReportInfo.DateFrom,
                savedReport.VatReportInfo.DateUntil,
                savedReport.VatReportInfo.PaymentBased,
                savedReport.VatReportInfo.Simplified,
                savedReport.VatReportInfo.IsReconciliation,
                savedReport.VatReportInfo.SubtractPreviousVatReports,
                tenant.VatSwissRounded,
                savedReport.VatReportInfo.IsEmpty,
                savedReport.GroupAmounts,
                matchingPeriod.TransactionId,
                matchingPeriod.IsSaved,
                matchingPeriod.CanLock,
                matchingPeriod.CanUnlock,
                matchingPeriod.IsSaved,
                !matchingPeriod.IsInvoicePaid,
                savedReport.VatReportInfo.GenerationDate);
        }

        private async Task<VatReportDto> BuildCurrentReportAsync(GetVatReportQuery request, Guid tenantId, TenantInfo tenant, CancellationToken cancellationToken)
        {
            // Throws ValidationException if either requested date is missing.
            var (dateFrom, dateUntil) = GetDateRange(request);
            // The VAT year is taken from the end date, so a range that starts in December and ends
            // in January is calculated within the January's year.
            var yearInfo = VatYear.Of(dateUntil.Year, tenant.VatSimplified);
            var vatRange = yearInfo.CreateVatRange(dateFrom, dateUntil);

            // Amounts, saved reports and VAT groups are loaded for the whole calendar year of that
            // VAT year, from 1 January to 31 December, and not just for the requested range.
            var vatYearDateFrom = new DateOnly(yearInfo.Year, 1, 1);
            var vatYearDateUntil = new DateOnly(yearInfo.Year, 12, 31);
            var vats = await _vatFinder.GetVats(tenantId, cancellationToken);
            var fiscalYearAmounts = await _vatReportFinder.GetVatAccountAmounts(tenantId, vatYearDateFrom, vatYearDateUntil, tenant.VatPaymentBased, cancellationToken);
            var savedReports = await _vatReportFinder.GetSavedVatReportsBetweenDates(vatYearDateFrom, vatYearDateUntil, tenantId, cancellationToken);
            var fiscalYear = FiscalYear.Of(new DateRange(vatYearDateFrom, vatYearDateUntil), tenant.VatSimplified);
            // A subtract flag on the request overrides the tenant default; when the request leaves
            // it null, the tenant setting is used.
            var subtractPreviousVatReports = request.SubtractPreviousVatReports ?? tenant.SubtractPreviousVatReports;
            var vatGroups = await _vatFinder.GetVatGroups(tenantId, vatYearDateFrom, vatYearDateUntil, cancellationToken);
            var vatDefinitionResolver = VatControlMappers.ToVatDefinitionResolver(vats, vatGroups);

            var reportList = await _vatReportListFactory.Create(
                tenant,
                new DateRange(dateFrom, dateUntil),
                cancellationToken);
            // Both ends must equal the requested dates exactly; a range that is neither a regular
            // nor a custom period throws below.
            var matchingPeriod = reportList.Periods.Concat(reportList.CustomPeriods).FirstOrDefault(x =>
                x.VatPeriod.DateRange.DateFrom == Domain.Common.ValueObjects.Date.Of(dateFrom) &&
                x.VatPeriod.DateRange.DateUntil == Domain.Common.ValueObjects.Date.Of(dateUntil));
            if (matchingPeriod is null)
            {
                throw new InvalidOperationException($"Should be report for the period from {dateFrom} to {dateUntil}.");
            }

            // The snapshot combines tenant settings, the VAT definition resolver, the full-year
            // amounts, the saved reports and the fiscal year layout, restricted to vatRange.
            var vatReport = Domain.Read.VatReports.VatSnapshot.Calculate(
                new VatSettings(
                    tenant.VatPaymentBased,
                    tenant.VatSimplified,
                    tenant.VatSwissRounded,
                    subtractPreviousVatReports,
                    Domain.Common.ValueObjects.Currency.Of(tenant.CurrencyCode)),
                vatDefinitionResolver,
                fiscalYearAmounts,
                savedReports,
                fiscalYear,
                vatRange);

            // IsEmpty is true only when every group amount rounds to Amount.Empty; an empty group
            // list also gives true, because All over no elements is true. No generation date is
            // passed, so it stays null for calculated reports.
            return MapToDto(
                Domain.Common.ValueObjects.Date.Of(dateFrom),
                Domain.Common.ValueObjects.Date.Of(dateUntil),
                tenant.VatPaymentBased,
                tenant.VatSimplified,
                vatRange.IsReconciliation,
                subtractPreviousVatReports,
                tenant.VatSwissRounded,
                vatReport.VatGroupAmounts.All(group => group.Amount.Round() == Domain.Common.ValueObjects.Amount.Empty),
                vatReport.VatGroupAmounts,
                matchingPeriod.TransactionId,
                matchingPeriod.IsSaved,
                matchingPeriod.CanLock,
                matchingPeriod.CanUnlock,
                matchingPeriod.IsSaved,
                !matchingPeriod.IsInvoicePaid);
        }

        /// <summary>
        /// VATs and groups are loaded here because the stored-report path does not load them;
        /// groups are fetched as of the report's end date.
        /// </summary>
        private async Task<VatReportDto> AddHtmlContentAsync(VatReportDto vatReport, Guid tenantId, TenantInfo tenant, CancellationToken cancellationToken)
        {
            var vats = await _vatFinder.GetVats(tenantId, cancellationToken);
            var vatGroups = await _vatFinder.GetVatGroups(tenantId, vatReport.DateUntil, cancellationToken);

            // Only the renderer sees the merged groups; the returned DTO keeps its original
            // GroupAmounts and gains only PageContent.
            var reportWithHtmlGroups = vatReport with { GroupAmounts = GetHtmlGroupAmounts(vatReport, vatGroups, vats) };
            // The HTML template and CSS are chosen from the resources of the assembly that holds
            // ResourceHelper, by end date, the simplified flag and the reconciliation flag.
            var pageData = ResourceHelper.GetVatReportFiles(
                vatReport.DateUntil,
                vatReport.Simplified,
                vatReport.IsReconciliation,
                typeof(ResourceHelper).Assembly);
            // Rendering uses the invariant culture, so number and date formatting does not depend
            // on the server locale.
            var body = _vatReportHtmlRenderer.Render(pageData.Html, tenant, reportWithHtmlGroups, _localizer, System.Globalization.CultureInfo.InvariantCulture);

            return vatReport with { PageContent = new PageContent(body, pageData.Css) };
        }

        /// <summary>
        /// Each configured group keeps its report entry or gets a zero net/VAT entry, and report
        /// groups whose code is not configured are kept unchanged. The combined list is sorted by
        /// code, so a configured group with no amounts still appears in the HTML.
        /// </summary>
        private static IReadOnlyList<VatGroupAmount> GetHtmlGroupAmounts(VatReportDto vatReport, IReadOnlyList<VatGroup> vatGroups, IReadOnlyList<Vat> vats)
        {
            var reportGroups = vatGroups.Select(vatGroup =>
            {
                var existingGroupAmount = vatReport.GroupAmounts.FirstOrDefault(x => x.Code == vatGroup.Code);
                if (existingGroupAmount is not null)
                {
                    // A zero rate in the report is replaced by the group's computed rate as of the
                    // report end date; any non-zero rate is kept.
                    var rate = existingGroupAmount.Rate != 0
                        ? existingGroupAmount.Rate
                        : GetGroupRate(vatGroup, vats, vatReport.DateUntil);

                    return existingGroupAmount with { Rate = rate };
                }

                return new VatGroupAmount(
                    vatGroup.Code,
                    GetGroupRate(vatGroup, vats, vatReport.DateUntil),
                    0,
                    0);
            });

            return vatReport.GroupAmounts
                .Where(groupAmount => vatGroups.All(vatGroup => vatGroup.Code != groupAmount.Code))
                .Concat(reportGroups)
                .OrderBy(groupAmount => groupAmount.Code)
                .ToList();
        }

        /// <summary>
        /// Averages the rates in effect on rateDate over the group's VATs, taking for each VAT the
        /// latest rate whose DateFrom is not after rateDate. For example, two VATs at 8.1 and 2.6
        /// give 5.35. Unknown VAT ids and VATs with no rate yet in effect are skipped, and the
        /// result is 0 when nothing remains.
        /// </summary>
        private static decimal GetGroupRate(VatGroup vatGroup, IReadOnlyList<Vat> vats, DateOnly rateDate)
        {
            var groupVats = vatGroup.VatIds
                .Select(vatId => vats.FirstOrDefault(v => v.Id == vatId))
                .Where(vat => vat is not null);

            var groupRates = groupVats
                .Select(vat => vat!.Rates
                    .Where(r => r.DateFrom <= rateDate)
                    .OrderByDescending(r => r.DateFrom)
                    .FirstOrDefault())
                .Where(rate => rate is not null)
                .Select(rate => rate!.Rate)
                .ToArray();

            return groupRates.Length == 0
                ? 0m
                : groupRates.Average();
        }

        private (DateOnly DateFrom, DateOnly DateUntil) GetDateRange(GetVatReportQuery request)
        {
            // The error is keyed on DateFrom even when only DateUntil is missing, and its message
            // is localized through the query's localizer.
            if (request.DateFrom == null || request.DateUntil == null)
            {
                throw new ValidationException(nameof(request.DateFrom), _localizer[$"DateFrom or dateUntil can't be empty"].Value);
            }

            return (request.DateFrom.Value, request.DateUntil.Value);
        }

        /// <summary>
        /// Group amounts pass through VatReportDerivedGroupMapper.PrepareReportGroups with the
        /// simplified and Swiss-rounding flags, then are flattened to code, rate, net value and VAT
        /// value. The sixth constructor argument is always passed as null here.
        /// </summary>
        private static VatReportDto MapToDto(
            Domain.Common.ValueObjects.Date dateFrom,
            Domain.Common.ValueObjects.Date dateUntil,
            bool paymentBased,
            bool simplified,
            bool isReconciliation,
            bool subtractPreviousVatReports,
            bool swissRounding,
            bool isEmpty,
            IReadOnlyList<Domain.Common.ValueObjects.VatGroupAmount> groupAmounts,
            Guid? transactionId,
            bool IsLocked,
            bool CanLock,
            bool CanUnlock,
            bool CanExport,
            bool CanDelete,
            DateTime? generationDate = null) => new(
                dateFrom.Value,
                dateUntil.Value,
                paymentBased,
                simplified,
                VatReportDerivedGroupMapper.PrepareReportGroups(groupAmounts, simplified, swissRounding)
                    .Select(g => new VatGroupAmount(
                        g.Code,
                        g.Rate,
                        g.Amount.NetAmount.Value,
                        g.Amount.VatAmount.Value
                    )).ToList(),
                null,
                transactionId,
                IsLocked,
                CanLock,
                CanUnlock,
                CanExport,
                CanDelete,
                subtractPreviousVatReports,
                isReconciliation,
                isEmpty,
                generationDate
            );
    }
}
