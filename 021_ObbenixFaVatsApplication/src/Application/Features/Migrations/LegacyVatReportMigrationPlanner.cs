/*
 * Decides how each legacy VAT report is migrated. Plan pairs every report with its best match
 * against its VAT year's periods and marks reports already present among saved reports as Skip. It
 * then groups the matched reports by target period and makes one report per group Standard and the
 * rest Custom; anything still undecided becomes Custom. The result leaves out skipped reports, and
 * each item carries a target range chosen by its kind.
 */
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using Obbenix.Fa.Vats.Migrations;

namespace Obbenix.Fa.Vats.Application.Application.Features.Migrations;

internal static class LegacyVatReportMigrationPlanner
{
    public static IReadOnlyList<LegacyVatReportMigrationPlanItem> Plan(
        IReadOnlyList<VatReport> legacyReports,
        IReadOnlyList<SavedVatReportInfo> savedReports,
        bool isSimplified)
    {
        if (legacyReports.Count == 0)
            return [];

        // Keyed by LegacyReportId; ToDictionary throws if two legacy reports share an id.
        var candidates = legacyReports.ToDictionary(
            x => x.LegacyReportId,
            x => new LegacyVatReportCandidateState(x, CreateMatchCandidate(x, isSimplified)));
        // A legacy id found among the saved reports' VatReportId values marks that report Skip, so
        // it joins no group and is left out of the result.
        var alreadyMigratedLegacyIds = savedReports.Select(x => x.VatReportId).ToHashSet();

        foreach (var state in candidates.Values)
            if (alreadyMigratedLegacyIds.Contains(state.Report.LegacyReportId))
                state.Kind = LegacyVatReportMigrationKind.Skip;

        // Custom matches have a null target range and are not grouped here; they become Custom
        // below.
        foreach (var group in candidates.Values
            .Where(x => x.Kind == LegacyVatReportMigrationKind.Undecided && x.Match.TargetRange is not null)
            .GroupBy(x => x.Match.TargetRange!))
        {
            var exactOrJanuaryWinners = group
                .Where(x => x.Match.Type is LegacyVatReportMatchType.Exact or LegacyVatReportMatchType.JanuaryStart)
                .ToList();

            // Exact and JanuaryStart outrank partial matches: the earliest by generation date,
            // then start date, takes the period, and every other member, partial ones included,
            // becomes Custom.
            if (exactOrJanuaryWinners.Count > 0)
            {
                var winner = SelectEarliest(exactOrJanuaryWinners);
                winner.Kind = LegacyVatReportMigrationKind.Standard;

                foreach (var loser in group.Where(x => x != winner))
                    loser.Kind = LegacyVatReportMigrationKind.Custom;

                continue;
            }

            var partialCandidates = group
                .Where(x => x.Match.Type == LegacyVatReportMatchType.PartialEndDate)
                .ToList();

            if (partialCandidates.Count == 0)
                continue;

            // If some state already holds this range as Standard, every partial candidate becomes
            // Custom instead of a second Standard.
            if (IsTargetAlreadyTaken(candidates.Values, group.Key))
            {
                foreach (var candidate in partialCandidates)
                    candidate.Kind = LegacyVatReportMigrationKind.Custom;

                continue;
            }

            var partialWinner = SelectEarliest(partialCandidates);
            partialWinner.Kind = LegacyVatReportMigrationKind.Standard;

            foreach (var loser in partialCandidates.Where(x => x != partialWinner))
                loser.Kind = LegacyVatReportMigrationKind.Custom;
        }

        foreach (var state in candidates.Values.Where(x => x.Kind == LegacyVatReportMigrationKind.Undecided))
            state.Kind = LegacyVatReportMigrationKind.Custom;

        // Built only after every Kind is final, so CreateCustomTargetRange sees the complete set.
        var standardTargetRanges = candidates.Values
            .Where(x => x.Kind == LegacyVatReportMigrationKind.Standard)
            .Select(x => x.Match.TargetRange)
            .Where(x => x is not null)
            .Cast<DateRange>()
            .ToHashSet();

        return candidates.Values
            .Where(x => x.Kind != LegacyVatReportMigrationKind.Skip)
            .OrderBy(x => x.Report.GenerationDate)
            .ThenBy(x => x.Report.DateFrom)
            .Select(x => new LegacyVatReportMigrationPlanItem(
                x.Report,
                x.Kind,
                x.Kind == LegacyVatReportMigrationKind.Standard
                    ? x.Match.TargetRange!
                    : CreateCustomTargetRange(x, standardTargetRanges)))
            .ToList();
    }

    /// <summary>
    /// Example: with two Exact reports for Q1, the later one is Custom but still targets Q1 because
    /// Q1 is a Standard range. Other reports keep their own DateFrom–DateUntil.
    /// </summary>
    private static DateRange CreateCustomTargetRange(
        LegacyVatReportCandidateState state,
        IReadOnlySet<DateRange> standardTargetRanges)
    {
        if ((state.Match.Type is LegacyVatReportMatchType.Exact or LegacyVatReportMatchType.JanuaryStart)
            && state.Match.TargetRange is not null
            && standardTargetRanges.Contains(state.Match.TargetRange))
        {
            return state.Match.TargetRange;
        }

        return new DateRange(state.Report.DateFrom, state.Report.DateUntil);
    }

    private static LegacyVatReportMatchCandidate CreateMatchCandidate(
        VatReport report,
        bool isSimplified)
    {
        // The year comes from the end date, so a report crossing a year boundary is matched
        // against the later year. Only periods with the report's reconciliation flag are compared,
        // and the January and partial rules also require non-reconciliation, so a reconciliation
        // report can only match Exact.
        var year = VatYear.Of(report.DateUntil.Year, isSimplified);
        var sourceRange = new DateRange(report.DateFrom, report.DateUntil);
        var comparableCustomPeriods = year.Periods
            .Where(x => x.IsReconciliation == report.Reconciliation)
            .ToList();

        var exactPeriod = comparableCustomPeriods.FirstOrDefault(x => x.DateRange == sourceRange);

        if (exactPeriod is not null)
            return new LegacyVatReportMatchCandidate(LegacyVatReportMatchType.Exact, exactPeriod.DateRange);

        // Tried only after the exact check fails: the report must start on 1 January of its end
        // year and end with the period, e.g. Jan 1–Jun 30 against a period ending Jun 30.
        var januaryPeriod = comparableCustomPeriods.FirstOrDefault(x =>
            x.DateRange.DateUntil == sourceRange.DateUntil
            && report.DateFrom == new DateOnly(report.DateUntil.Year, 1, 1)
            && !x.IsReconciliation);

        if (januaryPeriod is not null)
            return new LegacyVatReportMatchCandidate(LegacyVatReportMatchType.JanuaryStart, januaryPeriod.DateRange);

        // Same end date and a period range that Contains the source, e.g. report Mar 15–Mar 31
        // against period Mar 1–Mar 31.
        var partialPeriod = comparableCustomPeriods.FirstOrDefault(x =>
            x.DateRange.DateUntil == sourceRange.DateUntil
            && x.DateRange.Contains(sourceRange)
            && !x.IsReconciliation);

        if (partialPeriod is not null)
            return new LegacyVatReportMatchCandidate(LegacyVatReportMatchType.PartialEndDate, partialPeriod.DateRange);

        return new LegacyVatReportMatchCandidate(LegacyVatReportMatchType.Custom, null);
    }

    /// <summary>
    /// OrderBy is stable, so ties on both keys keep input order; First throws on empty input, and
    /// both callers pass non-empty lists.
    /// </summary>
    private static LegacyVatReportCandidateState SelectEarliest(
        IEnumerable<LegacyVatReportCandidateState> candidates)
    {
        return candidates
            .OrderBy(x => x.Report.GenerationDate)
            .ThenBy(x => x.Report.DateFrom)
            .First();
    }

    private static bool IsTargetAlreadyTaken(
        IEnumerable<LegacyVatReportCandidateState> states,
        DateRange targetRange)
    {
        return states.Any(x => x.Kind == LegacyVatReportMigrationKind.Standard && x.Match.TargetRange == targetRange);
    }

    /// <summary>
    /// Report and Match are fixed at creation; Kind starts at the enum default and Plan reassigns
    /// it.
    /// </summary>
    private sealed class LegacyVatReportCandidateState
    {
        public LegacyVatReportCandidateState(VatReport report, LegacyVatReportMatchCandidate match)
        {
            Report = report;
            Match = match;
        }

        public VatReport Report { get; }
        public LegacyVatReportMatchCandidate Match { get; }
        public LegacyVatReportMigrationKind Kind { get; set; }
    }
}

internal sealed record LegacyVatReportMigrationPlanItem(
    VatReport LegacyReport,
    LegacyVatReportMigrationKind Kind,
    Obbenix.Fa.Vats.Domain.Read.ValueObjects.DateRange TargetRange);

/// <summary>
/// TargetRange is null only for the Custom match type.
/// </summary>
internal sealed record LegacyVatReportMatchCandidate(
    LegacyVatReportMatchType Type,
    Obbenix.Fa.Vats.Domain.Read.ValueObjects.DateRange? TargetRange);
