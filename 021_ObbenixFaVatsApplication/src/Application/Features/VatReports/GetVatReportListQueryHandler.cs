/*
 * Builds the VAT report list for the caller's tenant over a requested date range. The handler
 * loads tenant info and asks the list factory for regular and custom filing periods. It then maps
 * each period to a VatReportItem carrying a localized name, short name, description, subtitle and
 * delete message. Six shared prefixes are resolved once per request, while per-period keys are
 * looked up inside the static helpers. The tenant's VatSimplified flag chooses between simplified
 * and standard keys throughout.
 */
using System.Linq;
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Resources.Localization;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal sealed class GetVatReportListQueryHandler
    : IRequestHandler<GetVatReportListQuery, VatReportListDto>
{
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly IStringLocalizer<Localization> _localizer;
    private readonly IVatReportListFactory _vatReportListFactory;
    private readonly ITenantService _tenantService;
    
    public GetVatReportListQueryHandler(
        IExecutionContextAccessor executionContextAccessor,
        IStringLocalizer<Localization> localizer,
        IVatReportListFactory vatReportListFactory,
        ITenantService tenantService)
    {
        _executionContextAccessor = executionContextAccessor;
        _localizer = localizer;
        _vatReportListFactory = vatReportListFactory;
        _tenantService = tenantService;
    }

    public async Task<VatReportListDto> Handle(
        GetVatReportListQuery request,
        CancellationToken cancellationToken)
    {
        // The request carries no tenant, so the tenant is taken from the execution context.
        var tenantId = _executionContextAccessor.TenantId;

        // Both bounds pass through ToSqlSafeDateTime before they form the DateRange handed to the
        // factory.
        var dateFrom = request.DateFrom.ToSqlSafeDateTime();
        var dateUntil = request.DateUntil.ToSqlSafeDateTime();

        var tenantInfo = await _tenantService.GetTenantInfo(tenantId, cancellationToken);

        var lists = await _vatReportListFactory
            .Create(tenantInfo, new DateRange(dateFrom, dateUntil), cancellationToken);
        
        // One LocalizedPeriodNames instance is shared by the mappings of both Periods and
        // CustomPeriods, so the prefix lookups are not repeated for each item.
        var localizedPeriodNames = GetVatPeriodNames();
        
        // Regular and custom periods are mapped the same way but kept as two separate read-only
        // lists in the DTO, in the order the factory returns them.
        var items = lists.Periods
            .Select(p => ToVatReportItem(p, tenantInfo.VatSimplified, localizedPeriodNames, _localizer))
            .ToList()
            .AsReadOnly();

        var custom = lists.CustomPeriods
            .Select(p => ToVatReportItem(p, tenantInfo.VatSimplified, localizedPeriodNames, _localizer))
            .ToList()
            .AsReadOnly();

        return new VatReportListDto(items, custom);
    }
    
    private LocalizedPeriodNames GetVatPeriodNames()
    {
        return new LocalizedPeriodNames(
            _localizer["VatPeriod.ShortName.Prefix"],
            _localizer["VatPeriod.ShortName.Prefix.Simplified"],
            _localizer["VatPeriod.CustomName.Prefix"],
            _localizer["VatPeriod.CustomName.Prefix.Simplified"],
            _localizer["VatPeriod.CustomShortName.Prefix"],
            _localizer["VatPeriod.CustomShortName.Prefix.Simplified"]);
    }
    
    /// <summary>
    /// Reconciliation periods are named by the year text alone. Any other type looks up a key with
    /// the period number appended directly, e.g. a simplified period 2 reads
    /// "VatPeriod.Name.Prefix.Simplified2".
    /// </summary>
    private static string GetPeriodName(bool isSimplified, int vatPeriodNumber, VatFilingPeriodType vatFilingPeriodType, string year, IStringLocalizer<Localization> localizer)
    {
        return vatFilingPeriodType switch
        {
            _ when vatFilingPeriodType == VatFilingPeriodType.Reconciliation => year,
            _ => isSimplified ? 
                localizer[$"VatPeriod.Name.Prefix.Simplified{vatPeriodNumber}"] : 
                localizer[$"VatPeriod.Name.Prefix{vatPeriodNumber}"]
        };
    }
    
    private static VatReportItem ToVatReportItem(
        VatFilingPeriod period,
        bool isSimplified,
        LocalizedPeriodNames localizedPeriodNames,
        IStringLocalizer<Localization> localizer)
    {
        var vatPeriod = period.VatPeriod;
        
        // Custom periods all get the one shared custom name. Other periods are named per number
        // and type by GetPeriodName.
        var name = period.Kind != VatFilingPeriodKind.Custom ? 
            GetPeriodName(isSimplified, vatPeriod.Number, period.PeriodType, vatPeriod.VatYear.Year.ToString(), localizer) :
            localizedPeriodNames.CustomName;
        
        // For a non-custom, non-reconciliation period 3, the short name is the ShortName prefix
        // followed by "3", or the SimplifiedShortName prefix when simplified. Reconciliation uses
        // the year as text, and custom uses the shared custom short name.
        var shortName = period.Kind != VatFilingPeriodKind.Custom ?
            (period.PeriodType != VatFilingPeriodType.Reconciliation ? $"{(isSimplified ? localizedPeriodNames.SimplifiedShortName : localizedPeriodNames.ShortName)}{vatPeriod.Number}" : vatPeriod.VatYear.Year.ToString()) :
            localizedPeriodNames.CustomShortName;
            
        var description = period.PeriodType == VatFilingPeriodType.Reconciliation
            ? localizer["VatReport.Description.Reconciliation"].Value
            : localizer["VatReport.Description.Return"].Value;
        
        var subtitle = GetSubtitle(period, isSimplified, localizer);

        // If a transaction id is set, a paid invoice picks the Paid message and an unpaid one
        // picks Linked. Without a transaction id, the NotLinked message is used.
        var deleteMessageKey =
            period?.TransactionId is not null
                ? (period.IsInvoicePaid ? "VatPeriod.Delete.Message.Paid" : "VatPeriod.Delete.Message.Linked")
                : "VatPeriod.Delete.Message.NotLinked";

        var deleteMessage = localizer[deleteMessageKey];

        // The range bounds are explicitly cast to DateOnly. The flag passed after subtitle is the
        // negation of IsInvoicePaid, so a paid period gets false there.
        return new VatReportItem(
            period.SavedReportId,
            name,
            shortName,
            vatPeriod.Number,
            vatPeriod.VatYear.Year,
            (DateOnly)vatPeriod.DateRange.DateFrom,
            (DateOnly)vatPeriod.DateRange.DateUntil,
            vatPeriod.LastSubmissionDate,
            period.Kind == VatFilingPeriodKind.Custom,
            period.PeriodType == VatFilingPeriodType.Reconciliation,
            isSimplified,
            period.IsSaved,
            period.IsCurrent,
            period.CanLock,
            period.CanUnlock,
            description,
            subtitle,
            !period.IsInvoicePaid,
            deleteMessage,
            period.TransactionId,
            period.IsEmpty);
    }

    private static string GetSubtitle(
        VatFilingPeriod period,
        bool isSimplified,
        IStringLocalizer<Localization> localizer)
    {
        // Custom periods show their date range, each bound formatted with the "d" short-date
        // pattern of the current culture.
        if (period.Kind == VatFilingPeriodKind.Custom)
        {
            return $"{period.VatPeriod.DateRange.DateFrom.Value:d} - {period.VatPeriod.DateRange.DateUntil.Value:d}";
        }

        if (period.PeriodType == VatFilingPeriodType.Reconciliation)
        {
            return period.VatPeriod.VatYear.Year.ToString();
        }

        // Simplified tenants use semester keys and others use quarter keys, with the number after
        // a dot, e.g. period 3 non-simplified reads "VatPeriod.Subtitle.Quarter.3".
        var periodTypeText = isSimplified ? "VatPeriod.Subtitle.Semester" : "VatPeriod.Subtitle.Quarter";
        return localizer[$"{periodTypeText}.{period.VatPeriod.Number}"].Value;
    }
}
