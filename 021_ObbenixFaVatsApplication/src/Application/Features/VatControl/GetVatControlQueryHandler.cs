/*
 * Builds the VAT control view for the current tenant and one fiscal year, answering a MediatR
 * query. Handle loads the tenant's settings and its list of filing periods, turns those periods
 * into localized date-range DTOs, and picks the selected period from them. It then widens that
 * period to the range the calculation needs, loads the VAT codes, accounts, amounts, saved reports
 * and VAT groups for that range, and runs the domain VatControl.Calculate. The rest of the class
 * maps the result, section by section, into DTOs whose captions come from the shared localizer.
 * Account messages and message definitions are mapped only when the result's IncludeMessages is
 * set.
 */
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatControls;
using Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using AccountSummary = Obbenix.Fa.Shared.Dto.Vat.AccountSummary;
using VatSummary = Obbenix.Fa.Shared.Dto.Vat.VatSummary;
using VatControlTotalType = Obbenix.Fa.Shared.Dto.Vat.VatControlTotalType;
using VatControlVisibilityState = Obbenix.Fa.Shared.Dto.Vat.VatControlVisibilityState;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl
{
    internal sealed class GetVatControlQueryHandler : IRequestHandler<GetVatControlQuery, VatControlDto>
    {
        private readonly IExecutionContextAccessor _executionContextAccessor;
        private readonly IVatFinder _vatFinder;
        private readonly IAccountFinder _accountFinder;
        private readonly IVatReportFinder _vatReportFinder;
        private readonly IVatReportListFactory _vatReportListFactory;
        private readonly ITenantService _tenantService;
        private readonly IStringLocalizer<GetVatControlQueryHandler> _localizer;

        public GetVatControlQueryHandler(
            IExecutionContextAccessor executionContextAccessor,
            IVatFinder vatFinder,
            IAccountFinder accountFinder,
            IVatReportFinder vatReportFinder,
            IVatReportListFactory vatReportListFactory,
            ITenantService tenantService,
            IStringLocalizer<GetVatControlQueryHandler> localizer)
        {
            _executionContextAccessor = executionContextAccessor;
            _vatFinder = vatFinder;
            _accountFinder = accountFinder;
            _vatReportFinder = vatReportFinder;
            _vatReportListFactory = vatReportListFactory;
            _tenantService = tenantService;
            _localizer = localizer;
        }

        /// <summary>
        /// The order of steps matters. The period DTOs must exist before a selected period can be
        /// matched against them, and the selected range must be known before the calculation range
        /// can be derived. Every data fetch below uses the calculation range rather than the
        /// selected range.
        /// </summary>
        public async Task<VatControlDto> Handle(GetVatControlQuery request, CancellationToken cancellationToken)
        {
            // The tenant comes from the execution context, not from the request, and every finder
            // call below is scoped to it.
            var tenantId = _executionContextAccessor.TenantId;

            var tenantInfo = await _tenantService.GetTenantInfo(tenantId, cancellationToken);

            var reportList = await _vatReportListFactory.Create(
                tenantInfo, new DateRange(request.FiscalYearDateFrom, request.FiscalYearDateUntil), cancellationToken);

            // The tenant's VatSimplified flag is passed along because it chooses which
            // localization keys name each period.
            var allDateRanges = reportList.Periods
                .Select(p => ToDateRangeDto(p, tenantInfo.VatSimplified)).ToList();

            var selectedPeriod = ResolveSelectedPeriod(reportList, request, allDateRanges);
            var selectedRange = new DateRange(selectedPeriod.DateFrom, selectedPeriod.DateUntil);

            var fiscalYear = FiscalYear.Of(
                new DateRange(request.FiscalYearDateFrom, request.FiscalYearDateUntil), tenantInfo.VatSimplified);
            // This range bounds every fetch below. The `!.Value` accesses assume both ends are
            // set; a null end throws InvalidOperationException here, before anything is loaded.
            var requiredCalculationRange = fiscalYear.GetRequiredCalculationRange(selectedRange);

            // Fetch domain data
            var vats = await _vatFinder.GetVats(tenantId, cancellationToken);
            var accounts = await _accountFinder.GetAccounts(tenantId, cancellationToken);
            // The accounts are materialized once into a list, and that list is what the
            // calculation receives.
            var domainAccounts = accounts.ToList();
            var vatAmounts = await _vatReportFinder.GetVatAccountAmounts(
                tenantId, requiredCalculationRange.DateFrom!.Value, requiredCalculationRange.DateUntil!.Value,
                tenantInfo.VatPaymentBased, cancellationToken);
            var savedReports = await _vatReportFinder.GetSavedVatReportsBetweenDates(
                requiredCalculationRange.DateFrom!.Value, requiredCalculationRange.DateUntil!.Value, tenantId, cancellationToken);

            // The settings take their currency from the tenant's currency code. The currency the
            // result is shown in is passed to Calculate separately and comes from the request.
            var settings = new VatSettings(
                tenantInfo.VatPaymentBased,
                tenantInfo.VatSimplified,
                tenantInfo.VatSwissRounded,
                tenantInfo.SubtractPreviousVatReports,
                Domain.Common.ValueObjects.Currency.Of(tenantInfo.CurrencyCode),
                false);

            // This second FiscalYear is built over the widened calculation range, not the
            // request's fiscal-year bounds. Both the calculation and the previous-periods range
            // use it.
            var calculationFiscalYear = FiscalYear.Of(requiredCalculationRange, tenantInfo.VatSimplified);

            var vatGroups = await _vatFinder.GetVatGroups(tenantId,
                requiredCalculationRange.DateFrom!.Value,
                requiredCalculationRange.DateUntil!.Value, cancellationToken);
            var vatDefinitionResolver = VatControlMappers.ToVatDefinitionResolver(vats, vatGroups);

            // A null HighlightedMessages stays null. Entries that the mapper turns into null are
            // dropped, and Cast then narrows the nullable elements to VatControlMessageType.
            var highlightedMessages = request.HighlightedMessages?
                .Select(x => VatControlMappers.ToVatControlMessageType(x))
                .Where(x => x != null)
                .Cast<VatControlMessageType>()
                .ToList();

            // The reconciliation flag follows the selected period's type. A custom period sent
            // without a type defaults to Reconciliation in ResolveSelectedPeriod, so it also sets
            // this flag.
            var vatControl = Domain.Read.VatControls.VatControl.Calculate(
                settings, domainAccounts,
                vatDefinitionResolver,
                vatAmounts, savedReports, calculationFiscalYear,
                selectedRange, Domain.Common.ValueObjects.Currency.Of(request.CurrencyCode),
                selectedPeriod.PeriodType == VatPeriodType.Reconciliation,
                highlightedMessages);

            // This may be null; MapToDto then sends a null previous-periods range in the DTO.
            var previousPeriodsRange = calculationFiscalYear.GetPreviousPeriodsRange(selectedRange);

            return MapToDto(vatControl, allDateRanges, selectedPeriod, previousPeriodsRange);
        }

        /// <summary>
        /// Builds the display names from localization keys that include the period number. For
        /// example, period 2 of a non-simplified year reads the key "VatPeriod.Name.Prefix2" for
        /// its name, and its short name is the localized short prefix followed by 2. A
        /// reconciliation period uses one shared name key and its year as the short name.
        /// </summary>
        private VatDateRangeDto ToDateRangeDto(VatFilingPeriod period, bool isSimplified)
        {
            var vatPeriod = period.VatPeriod;
            var isReconciliation = period.PeriodType == VatFilingPeriodType.Reconciliation;
            var vatYear = vatPeriod.VatYear;
            var year = vatYear.Year;
            var number = vatPeriod.Number;
            var name = isReconciliation
                ? _localizer["VatPeriod.Name.Reconciliation"].Value
                : (isSimplified
                    ? _localizer[$"VatPeriod.Name.Prefix.Simplified{number}"]
                    : _localizer[$"VatPeriod.Name.Prefix{number}"]);
            var shortName = isReconciliation
                ? year.ToString()
                : $"{(isSimplified ? _localizer["VatPeriod.ShortName.Prefix.Simplified"].Value : _localizer["VatPeriod.ShortName.Prefix"].Value)}{number}";
            var periodType = ToDtoPeriodType(period.PeriodType);

            return new VatDateRangeDto(
                number,
                year,
                periodType,
                shortName,
                name,
                vatPeriod.DateRange.DateFrom!.Value,
                vatPeriod.DateRange.DateUntil!.Value);
        }

        /// <summary>
        /// Picks the period the view shows, in order of priority: custom dates from the caller,
        /// then the report list's active period, then the first listed period, and finally a
        /// synthetic range covering the whole fiscal year.
        /// </summary>
        private static VatDateRangeDto ResolveSelectedPeriod(
            VatReportList reportList,
            GetVatControlQuery request,
            IReadOnlyList<VatDateRangeDto> allDateRanges)
        {
            // Custom dates supplied by the caller take priority
            if (request.SelectedPeriodDateFrom.HasValue && request.SelectedPeriodDateUntil.HasValue)
            {
                // This branch runs only when both custom dates are present; with just one of them,
                // the custom dates are ignored entirely. A match needs exact start and end dates,
                // plus the same period type when the caller sends one.
                var match = allDateRanges.FirstOrDefault(d =>
                    d.DateFrom == request.SelectedPeriodDateFrom.Value &&
                    d.DateUntil == request.SelectedPeriodDateUntil.Value &&
                    (request.SelectedPeriodType == null || d.PeriodType == request.SelectedPeriodType));

                if (match != null) return match;

                // Custom period not in predefined list – build a synthetic DTO
                var name = $"{request.SelectedPeriodDateFrom.Value:yyyy-MM-dd} - {request.SelectedPeriodDateUntil.Value:yyyy-MM-dd}";
                // A synthetic period has number 0 and the start date's year, and both its names
                // are the two dates in yyyy-MM-dd form joined by " - ".
                return new VatDateRangeDto(
                    0,
                    request.SelectedPeriodDateFrom.Value.Year,
                    request.SelectedPeriodType ?? VatPeriodType.Reconciliation,
                    name,
                    name,
                    request.SelectedPeriodDateFrom.Value,
                    request.SelectedPeriodDateUntil.Value);
            }

            // Through the report list.
            var activePeriod = reportList.ActivePeriod;
            // If the active period is not found among the mapped ranges, the first range is used
            // instead, and the synthetic full-year range only when the list is empty.
            if (activePeriod != null)
            {
                return allDateRanges.FirstOrDefault(d =>
                           d.DateFrom == activePeriod.VatPeriod.DateRange.DateFrom!.Value
                           && d.DateUntil  == activePeriod.VatPeriod.DateRange.DateUntil!.Value)
                       ?? allDateRanges.FirstOrDefault()
                       ?? FallbackRange(request.FiscalYearDateFrom, request.FiscalYearDateUntil);
            }

            // No context: fall back to first available or synthetic full-year range
            return allDateRanges.FirstOrDefault()
                   ?? FallbackRange(request.FiscalYearDateFrom, request.FiscalYearDateUntil);
        }

        /// <summary>
        /// Same shape as the synthetic custom period: number 0, the start date's year,
        /// Reconciliation type, and the date pair as both names.
        /// </summary>
        private static VatDateRangeDto FallbackRange(DateOnly dateFrom, DateOnly dateUntil)
        {
            var name = $"{dateFrom:yyyy-MM-dd} - {dateUntil:yyyy-MM-dd}";
            return new VatDateRangeDto(0, dateFrom.Year, VatPeriodType.Reconciliation, name, name, dateFrom, dateUntil);
        }

        /// <summary>
        /// The filing period type is reduced to two flags, reconciliation and semester, and
        /// VatPeriodTypeMapper turns that pair into the DTO type.
        /// </summary>
        private static VatPeriodType ToDtoPeriodType(VatFilingPeriodType periodType) =>
            VatPeriodTypeMapper.ToDtoPeriodType(
                periodType == VatFilingPeriodType.Reconciliation,
                periodType == VatFilingPeriodType.Semester);

        // ---------------------------------------------------------------
        // Domain → DTO
        // ---------------------------------------------------------------

        private VatControlDto MapToDto(
            Domain.Read.VatControls.VatControl vatControl,
            IReadOnlyList<VatDateRangeDto> allDateRanges,
            VatDateRangeDto selectedPeriod,
            Domain.Read.ValueObjects.DateRange? previousPeriodsRange)
        {
            // Each section mapper returns null when its section's state is Excluded, so any of
            // these four DTO sections may be null.
            var salesTax = MapSalesTaxSection(vatControl.SalesTaxSection, vatControl.IncludeMessages);
            var inputTax = MapInputTaxSection(vatControl.InputTaxSection, vatControl.IncludeMessages);
            var acquisitionTax = MapAcquisitionTaxSection(vatControl.AcquisitionTaxSection, vatControl.IncludeMessages);
            var noVat = MapNoVatSection(vatControl.NoVatSection, vatControl.IncludeMessages);

            var totals = MapTotals(vatControl);

            var currency = vatControl.Currency.Code;
            var availableCurrencies = vatControl.AvailableCurrencies.Select(x => x.Code).ToList();

            // The selected period is already a DTO and is passed through unchanged.
            var selectedPeriodDto = selectedPeriod;
            var previousPeriodsRangeDto = previousPeriodsRange is null
                ? null
                : new VatPreviousPeriodsRangeDto(previousPeriodsRange.DateFrom!.Value, previousPeriodsRange.DateUntil!.Value);

            // Message definitions follow the same IncludeMessages switch as the account messages.
            // When it is off, both are empty, so the client gets neither.
            var messageDefinitions = vatControl.IncludeMessages
                ? VatControlMappers.ToAllMessageDefinitions(_localizer)
                : Array.Empty<VatControlMessageDefinition>();

            return new VatControlDto(
                salesTax,
                inputTax,
                acquisitionTax,
                noVat,
                totals,
                currency,
                availableCurrencies,
                allDateRanges,
                selectedPeriodDto,
                previousPeriodsRangeDto,
                messageDefinitions);
        }

        /// <summary>
        /// One total DTO per domain total, in the domain's order. For each one, ToDtoType is
        /// evaluated first and throws on an unknown type.
        /// </summary>
        private IReadOnlyList<VatControlTotalDto> MapTotals(Domain.Read.VatControls.VatControl vatControl) =>
            vatControl.Totals.Select(total => new VatControlTotalDto(
                ToDtoType(total.Type),
                BuildTotalCaption(total.Type, vatControl),
                ToDtoState(total.State),
                ToTotalAmounts(total.Amount)
            )).ToList();

        /// <summary>
        /// The Difference total gets a caption built from the actual previous periods. A type
        /// outside the four yields an empty string, although MapTotals has already thrown in
        /// ToDtoType before reaching this for such a type.
        /// </summary>
        private string BuildTotalCaption(Domain.Read.VatControls.VatControlTotalType type, Domain.Read.VatControls.VatControl vatControl)
        {
            if (type == Domain.Read.VatControls.VatControlTotalType.Sales) return _localizer["VatControl.Total.Sales.Name"];
            if (type == Domain.Read.VatControls.VatControlTotalType.Input) return _localizer["VatControl.Total.Input.Name"];
            if (type == Domain.Read.VatControls.VatControlTotalType.Difference) return BuildPreviousPeriodsCaption(vatControl);
            if (type == Domain.Read.VatControls.VatControlTotalType.GrandTotal) return _localizer["VatControl.Total.TotalVat.Name"];

            return string.Empty;
        }

        /// <summary>
        /// A reconciliation period is labeled by its year, and any other period by the short prefix
        /// (simplified or regular, from its VAT year) plus its number. With two regular periods 1
        /// and 2, the caption is the base name followed by "(prefix1/prefix2)". With no previous
        /// periods it is the base name alone.
        /// </summary>
        private string BuildPreviousPeriodsCaption(Domain.Read.VatControls.VatControl vatControl)
        {
            var baseName = _localizer["VatControl.Total.PreviousPeriodsDifference.Name"].Value;
            var periodLabels = vatControl.PreviousPeriods.Select(previousPeriod => previousPeriod.IsReconciliation
                ? previousPeriod.VatYear.Year.ToString()
                : $"{(previousPeriod.VatYear.IsSimplified ? _localizer["VatPeriod.ShortName.Prefix.Simplified"].Value : _localizer["VatPeriod.ShortName.Prefix"].Value)}{previousPeriod.Number}"
            ).ToList();

            return periodLabels.Count > 0 ? $"{baseName} ({string.Join('/', periodLabels)})" : baseName;
        }

        /// <summary>
        /// Uses the section's own highlight flags and lists one summary per VAT code.
        /// </summary>
        private SalesTaxSectionDto? MapSalesTaxSection(SalesTaxSection section, bool includeMessages)
        {
            if (section.State == Domain.Read.VatControls.VatControlVisibilityState.Excluded) return null;

            return new SalesTaxSectionDto(
                _localizer["VatControl.Group.Sales.Name"],
                _localizer["VatControl.GroupTotal.Sales.Name"],
                ToAmounts(section.TotalAmount),
                MapVatSummaries(section.VatAmounts, includeMessages),
                section.HasHighlightedErrors,
                section.HasHighlightedWarnings);
        }

        /// <summary>
        /// The top-level list comes from DisplayVatAmounts rather than VatAmounts. The four fixed
        /// subgroups are always mapped, each with its own caption and total-caption keys.
        /// </summary>
        private InputTaxSectionDto? MapInputTaxSection(InputTaxSection section, bool includeMessages)
        {
            if (section.State == Domain.Read.VatControls.VatControlVisibilityState.Excluded) return null;

            return new InputTaxSectionDto(
                _localizer["VatControl.Group.Input.Name"],
                _localizer["VatControl.GroupTotal.Input.Name"],
                ToAmounts(section.TotalAmount),
                MapVatSummaries(section.DisplayVatAmounts, includeMessages),
                MapSubGroup(
                    _localizer["VatControl.SubGroup.Input.MaterialAndServiceCosts.Name"],
                    _localizer["VatControl.SubGroup.Input.MaterialAndServiceCosts.TotalName"],
                    section.MaterialAndServiceCostsSection, includeMessages),
                MapSubGroup(
                    _localizer["VatControl.SubGroup.Input.OperatingExpenses.Name"],
                    _localizer["VatControl.SubGroup.Input.OperatingExpenses.TotalName"],
                    section.OperatingExpensesSection, includeMessages),
                MapSubGroup(
                    _localizer["VatControl.SubGroup.Input.AdjustmentsAndReductions.Name"],
                    _localizer["VatControl.SubGroup.Input.AdjustmentsAndReductions.TotalName"],
                    section.AdjustmentsAndReductionsSection, includeMessages),
                MapSubGroup(
                    _localizer["VatControl.SubGroup.Input.NoCategory.Name"],
                    _localizer["VatControl.SubGroup.Input.NoCategory.TotalName"],
                    section.NoCategorySection, includeMessages),
                section.HasHighlightedErrors,
                section.HasHighlightedWarnings);
        }

        /// <summary>
        /// Shaped like the sales section, except that the total caption comes from a "Total" key
        /// rather than a "GroupTotal" key.
        /// </summary>
        private AcquisitionTaxSectionDto? MapAcquisitionTaxSection(AcquisitionTaxSection section, bool includeMessages)
        {
            if (section.State == Domain.Read.VatControls.VatControlVisibilityState.Excluded) return null;

            return new AcquisitionTaxSectionDto(
                _localizer["VatControl.Group.Acquisition.Name"],
                _localizer["VatControl.Total.Acquisition.Name"],
                ToAmounts(section.TotalAmount),
                MapVatSummaries(section.VatAmounts, includeMessages),
                section.HasHighlightedErrors,
                section.HasHighlightedWarnings);
        }

        /// <summary>
        /// Unlike the other sections, this one lists account entries directly rather than grouping
        /// them under VAT summaries, and it carries an extra per-item caption.
        /// </summary>
        private NoVatSectionDto? MapNoVatSection(NoVatSection section, bool includeMessages)
        {
            if (section.State == Domain.Read.VatControls.VatControlVisibilityState.Excluded) return null;

            return new NoVatSectionDto(
                _localizer["VatControl.Group.EmptyVat.Name"],
                _localizer["VatControl.Total.EmptyVat.Name"],
                _localizer["VatControl.Item.EmptyVat.Name"],
                ToAmounts(section.TotalAmount),
                section.AccountAmounts.Select(x => MapAccountEntry(x, includeMessages)).ToList(),
                section.HasHighlightedErrors,
                section.HasHighlightedWarnings);
        }

        /// <summary>
        /// A subgroup is never nulled out: its visibility state is passed on as a DTO state
        /// instead. Its highlight flags are derived from its VAT summaries: errors or warnings on
        /// any summary mark the whole subgroup.
        /// </summary>
        private VatSubGroup MapSubGroup(
            string name, string totalCaption, VatControlSectionBase section, bool includeMessages)
        {
            var vats = MapVatSummaries(section.VatAmounts, includeMessages);
            return new VatSubGroup(
                name,
                totalCaption,
                ToDtoState(section.State),
                ToAmounts(section.TotalAmount),
                vats,
                vats.Any(x => x.HasHighlightedErrors),
                vats.Any(x => x.HasHighlightedWarnings));
        }

        /// <summary>
        /// Each VAT amount becomes a summary with the VAT's id, code and description, its total
        /// amounts, and its mapped account entries.
        /// </summary>
        private List<VatSummary> MapVatSummaries(
            IReadOnlyList<Domain.Read.VatControls.VatControlVatAmount> vatAmounts, bool includeMessages) =>
            vatAmounts.Select(vatAmount => new VatSummary(
                vatAmount.Vat.Id,
                vatAmount.Vat.Code,
                vatAmount.Vat.Description,
                ToAmounts(vatAmount.TotalAmount),
                vatAmount.AccountAmounts.Select(x => MapAccountEntry(x, includeMessages)).ToList(),
                vatAmount.HasHighlightedErrors,
                vatAmount.HasHighlightedWarnings)).ToList();

        private AccountSummary MapAccountEntry(Domain.Read.VatControls.VatControlAccountAmount entry, bool includeMessages)
        {
            // Messages are localized only when they are included and present; otherwise the entry
            // carries an empty list.
            var messages = includeMessages && entry.Messages.Count > 0
                ? entry.Messages.Select(t => VatControlMappers.ToVatControlMessage(t, _localizer)).ToList()
                : [];

            return new AccountSummary(
                entry.Account.Id,
                entry.Account.Code,
                entry.Account.Name,
                entry.VatRate.Rate,
                entry.VatRate.Quote,
                ToAmounts(entry.Amount),
                messages,
                entry.HasHighlightedErrors,
                entry.HasHighlightedWarnings);
        }

        /// <summary>
        /// Row amounts carry four values: net, booked VAT, calculated VAT and their difference.
        /// Totals carry only net and VAT.
        /// </summary>
        private static Amounts ToAmounts(Domain.VatControls.VatControlAmount t) =>
            new(t.NetAmount, t.VatAmount, t.CalcualtedVatAmount, t.DifferenceAmount);

        private static TotalAmounts ToTotalAmounts(Domain.VatControls.VatControlTotalAmount t) =>
            new(t.NetAmount, t.VatAmount);

        /// <summary>
        /// The `when` guards compare with ==, and any value outside the four known types throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static VatControlTotalType ToDtoType(Domain.Read.VatControls.VatControlTotalType type) => type switch
        {
            _ when type == Domain.Read.VatControls.VatControlTotalType.Sales      => VatControlTotalType.Sales,
            _ when type == Domain.Read.VatControls.VatControlTotalType.Input      => VatControlTotalType.Input,
            _ when type == Domain.Read.VatControls.VatControlTotalType.Difference => VatControlTotalType.Difference,
            _ when type == Domain.Read.VatControls.VatControlTotalType.GrandTotal => VatControlTotalType.GrandTotal,
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };

        /// <summary>
        /// Only Included maps to Visible; every other domain state becomes Excluded.
        /// </summary>
        private static VatControlVisibilityState ToDtoState(Domain.Read.VatControls.VatControlVisibilityState state)
            => state == Domain.Read.VatControls.VatControlVisibilityState.Included
                ? VatControlVisibilityState.Visible
                : VatControlVisibilityState.Excluded;
    }
}
