/*
 * Builds the list of VAT filing periods for the fiscal year that contains a requested range.
 * Planned periods are computed from that fiscal year, and the earliest saved report for each
 * matching period replaces its planned entry. Other saved reports ending in the year and inside
 * the planned span become custom periods. The first Future-status period is then activated, and
 * each standard period is linked to its same-VAT-year neighbours, reaching one period into the
 * previous and next fiscal years. Build runs these helpers in that order on one shared list, and
 * ActivePeriod and FindPeriod then search only the standard periods.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public record VatReportList
{
    /// <summary>
    /// Private, so instances come only from Build.
    /// </summary>
    private VatReportList(
        IReadOnlyList<VatFilingPeriod> periods,
        IReadOnlyList<VatFilingPeriod> customPeriods)
    {
        Periods = periods;
        CustomPeriods = customPeriods;
    }

    public IReadOnlyList<VatFilingPeriod> Periods { get; }
    public IReadOnlyList<VatFilingPeriod> CustomPeriods { get; }

    /// <summary>
    /// Null when no standard period is current; custom periods are never considered.
    /// </summary>
    public VatFilingPeriod? ActivePeriod =>
        Periods.FirstOrDefault(p => p.IsCurrent);

    public VatFilingPeriod? FindPeriod(DateRange range) =>
        Periods.FirstOrDefault(p => p.Matches(range));

    public static VatReportList Build(
        TenantFiscalYears fiscalYears,
        DateRange range,
        bool isSimplified,
        IReadOnlyList<SavedVatReportInfo> savedReports)
    {
        var fiscalYear = fiscalYears.Resolve(range);
        // Planned periods follow the resolved fiscal year's own range, not the requested range, so
        // any range inside the year yields the same list.
        var calculated = FiscalYear.Of(fiscalYear.Range, isSimplified)
            .Periods
            .Select(VatFilingPeriod.CreatePlanned)
            .ToList();

        var (periods, customPeriods) =
            MergeWithSaved(
                calculated,
                savedReports,
                fiscalYear,
                isSimplified);

        // Runs after merging, so the Future status it looks for reflects saved reports already
        // swapped in.
        ActivateFirstUnsaved(periods);
        // Runs after activation: the activated period replaces its list entry, and the neighbour
        // copy taken inside is built from the list as it then stands.
        ApplySequenceActions(
            periods,
            savedReports,
            fiscalYear,
            isSimplified);

        return new VatReportList(periods, customPeriods);
    }

    private static (
        List<VatFilingPeriod> Periods,
        List<VatFilingPeriod> CustomPeriods) MergeWithSaved(
            List<VatFilingPeriod> calculated,
            IReadOnlyList<SavedVatReportInfo> savedReports,
            TenantFiscalYear fiscalYear,
            bool isSimplified)
    {
        // Spans the earliest start to the latest end of the planned periods; for quarters Jan
        // 1–Mar 31 through Oct 1–Dec 31 it is Jan 1–Dec 31. Null when nothing was planned, which
        // lets the custom filter below accept every range.
        var visibleRange = calculated.Count == 0
            ? null
            : new DateRange(
                calculated.Min(period => period.VatPeriod.DateRange.DateFrom.Value),
                calculated.Max(period => period.VatPeriod.DateRange.DateUntil.Value));

        var standardKeys = calculated
            .Select(period => (
                period.VatPeriod.DateRange.DateFrom.Value,
                period.VatPeriod.DateRange.DateUntil.Value,
                period.VatPeriod.IsReconciliation))
            .ToHashSet();

        // Reports for the same dates and reconciliation flag share a group, ordered by
        // GenerationDate and then VatReportId, so First is the earliest generated and ties resolve
        // by id.
        var savedByPeriod = savedReports
            .GroupBy(r => (r.DateFrom, r.DateUntil, r.IsReconciliation))
            .ToDictionary(
                g => g.Key,
                g => g.OrderBy(r => r.GenerationDate).ThenBy(r => r.VatReportId).ToList());

        // Only groups matching a planned period feed the merge, each with its earliest report.
        var savedLookup = savedByPeriod
            .Where(x => standardKeys.Contains(x.Key))
            .ToDictionary(x => x.Key, x => x.Value.First());

        var mergedCalculated = calculated
            .Select(period =>
            {
                var key = (period.VatPeriod.DateRange.DateFrom.Value,
                           period.VatPeriod.DateRange.DateUntil.Value,
                           period.VatPeriod.IsReconciliation);
                // Keeps the planned order; periods without a saved report stay planned.
                return savedLookup.TryGetValue(key, out var saved)
                    ? VatFilingPeriod.CreateSaved(
                        period.VatPeriod,
                        saved,
                        VatFilingPeriodKind.Standard)
                    : period;
            })
            .ToList();

        // A group for a planned period gives up its first report to the merge, so with two reports
        // for Jan 1–Mar 31 the later one becomes custom. Groups for non-planned ranges contribute
        // every report. Sorting puts non-reconciliation before reconciliation on equal dates.
        var customPeriods = savedByPeriod
            .Where(group => fiscalYear.Contains(
                Fa.Vats.Domain.Common.ValueObjects.Date.Of(group.Key.DateUntil)))
            .Where(group =>
                visibleRange is null ||
                visibleRange.Contains(new DateRange(group.Key.DateFrom, group.Key.DateUntil)))
            .SelectMany(group => standardKeys.Contains(group.Key)
                ? group.Value.Skip(1)
                : group.Value)
            .Select(saved => CreateSavedPeriod(
                saved,
                isSimplified,
                VatFilingPeriodKind.Custom))
            .OrderBy(period => period.VatPeriod.DateRange.DateFrom.Value)
            .ThenBy(period => period.VatPeriod.DateRange.DateUntil.Value)
            .ThenBy(period => period.VatPeriod.IsReconciliation)
            .ToList();

        return (mergedCalculated, customPeriods);
    }

    private static void ActivateFirstUnsaved(
        List<VatFilingPeriod> periods)
    {
        // When no period is Future, nothing is activated.
        var firstUnsaved = periods.FindIndex(p => p.Status == VatFilingPeriodStatus.Future);
        if (firstUnsaved >= 0)
        {
            periods[firstUnsaved] = periods[firstUnsaved].Activate();
        }
    }

    private static void ApplySequenceActions(
        List<VatFilingPeriod> periods,
        IReadOnlyList<SavedVatReportInfo> savedReports,
        TenantFiscalYear currentFiscalYear,
        bool isSimplified)
    {
        // A copy, so inserting the previous-year neighbour does not shift the caller's list;
        // offset maps periods[i] to sequencePeriods[offset + i].
        var sequencePeriods = periods.ToList();
        var previousFiscalYear = currentFiscalYear.Previous;
        var nextFiscalYear = currentFiscalYear.Next;
        var firstPeriod = sequencePeriods.FirstOrDefault();
        var lastPeriod = sequencePeriods.LastOrDefault();
        var offset = 0;

        if (firstPeriod is not null)
        {
            var previousPeriod = CreateAdjacentPeriod(
                firstPeriod,
                -1,
                previousFiscalYear,
                savedReports,
                isSimplified);

            if (previousPeriod is not null)
            {
                sequencePeriods.Insert(0, previousPeriod);
                offset = 1;
            }
        }

        if (lastPeriod is not null)
        {
            var nextPeriod = CreateAdjacentPeriod(
                lastPeriod,
                1,
                nextFiscalYear,
                savedReports,
                isSimplified);

            if (nextPeriod is not null)
            {
                sequencePeriods.Add(nextPeriod);
            }
        }

        // A neighbour counts only if it has the same VatYear.Year as the current period; otherwise
        // null is passed.
        for (var index = 0; index < periods.Count; index++)
        {
            var sequenceIndex = offset + index;
            var current = sequencePeriods[sequenceIndex];
            var previous = sequenceIndex > 0 &&
                           sequencePeriods[sequenceIndex - 1].VatPeriod.VatYear.Year == current.VatPeriod.VatYear.Year
                ? sequencePeriods[sequenceIndex - 1]
                : null;
            var next = sequenceIndex < sequencePeriods.Count - 1 &&
                       sequencePeriods[sequenceIndex + 1].VatPeriod.VatYear.Year == current.VatPeriod.VatYear.Year
                ? sequencePeriods[sequenceIndex + 1]
                : null;

            // Called in place on the list entry, which is the same object found at
            // sequencePeriods[sequenceIndex].
            periods[index].SetStandardSequence(previous, next);
        }
    }

    private static VatFilingPeriod? CreateAdjacentPeriod(
        VatFilingPeriod current,
        int offset,
        TenantFiscalYear adjacentFiscalYear,
        IReadOnlyList<SavedVatReportInfo> savedReports,
        bool isSimplified)
    {
        if (adjacentFiscalYear.IsNone)
        {
            return null;
        }

        // Searches the current period's VAT year for the non-reconciliation period numbered one
        // step away; returns null when no period has that number.
        var adjacentVatPeriod = VatYear.Of(current.VatPeriod.VatYear.Year, isSimplified)
            .Periods
            .FirstOrDefault(period =>
                !period.IsReconciliation &&
                period.Number == current.VatPeriod.Number + offset);

        // The found period must also fall inside the adjacent fiscal year.
        if (adjacentVatPeriod is null || !adjacentFiscalYear.Contains(adjacentVatPeriod))
        {
            return null;
        }

        // Takes the first match in list order, without the GenerationDate ordering used when
        // merging.
        var savedReport = savedReports.FirstOrDefault(report =>
            report.DateFrom == adjacentVatPeriod.DateRange.DateFrom.Value &&
            report.DateUntil == adjacentVatPeriod.DateRange.DateUntil.Value &&
            report.IsReconciliation == adjacentVatPeriod.IsReconciliation);

        return savedReport is null
            ? VatFilingPeriod.CreatePlanned(adjacentVatPeriod)
            : VatFilingPeriod.CreateSaved(
                adjacentVatPeriod,
                savedReport,
                VatFilingPeriodKind.Standard);
    }

    private static VatFilingPeriod CreateSavedPeriod(
        SavedVatReportInfo saved,
        bool isSimplified,
        VatFilingPeriodKind kind)
    {
        // The VAT year comes from the report's end date, so a report spanning a year boundary
        // belongs to the later year.
        var vatYear = VatYear.Of(saved.DateUntil.Year, isSimplified);
        var savedRange = new DateRange(saved.DateFrom, saved.DateUntil);
        // Falls back in three steps: an exact range match, then the period containing DateFrom,
        // then the first period with the same reconciliation flag. First throws if no period has
        // that flag.
        var calculatedPeriod =
            vatYear.Periods.FirstOrDefault(period =>
                period.IsReconciliation == saved.IsReconciliation &&
                period.DateRange == savedRange) ??
            vatYear.Periods.FirstOrDefault(period =>
                period.IsReconciliation == saved.IsReconciliation &&
                period.DateRange.Contains(Fa.Vats.Domain.Common.ValueObjects.Date.Of(saved.DateFrom))) ??
            vatYear.Periods.First(period => period.IsReconciliation == saved.IsReconciliation);

        // Keeps the saved range but borrows the number and last submission date of the matched
        // period. A report for Feb 1–Mar 31 inside a calculated Jan 1–Mar 31 period gets that
        // period's number and deadline.
        var period = new ValueObjects.VatPeriod(
            vatYear,
            calculatedPeriod.Number,
            savedRange,
            calculatedPeriod.LastSubmissionDate,
            saved.IsReconciliation);

        return VatFilingPeriod.CreateSaved(period, saved, kind);
    }
}
