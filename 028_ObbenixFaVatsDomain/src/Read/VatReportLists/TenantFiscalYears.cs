/*
 * Builds an ordered set of fiscal years that do not overlap, and maps a date range to the year
 * that holds its end date. Of drops None entries, sorts by start and then by end, rejects overlaps
 * and links each year to its neighbours before storing the list. Resolve throws, listing the known
 * years, when no year matches.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public sealed class TenantFiscalYears
{
    private readonly IReadOnlyList<TenantFiscalYear> _years;

    private TenantFiscalYears(IReadOnlyList<TenantFiscalYear> years)
        => _years = years;

    public static TenantFiscalYears Of(IReadOnlyList<TenantFiscalYear> years)
    {
        ArgumentNullException.ThrowIfNull(years);

        var orderedYears = years
            .Where(year => !year.IsNone)
            .OrderBy(year => year.Range.DateFrom.Value)
            .ThenBy(year => year.Range.DateUntil.Value)
            .ToList();

        // Sorting first is what lets the overlap check compare only adjacent pairs.
        EnsureNoOverlaps(orderedYears);
        LinkNeighbours(orderedYears);

        return new TenantFiscalYears(orderedYears.AsReadOnly());
    }

    public static TenantFiscalYears OfRanges(IReadOnlyList<DateRange> ranges)
    {
        ArgumentNullException.ThrowIfNull(ranges);

        return Of(ranges.Select(range => new TenantFiscalYear(range)).ToList());
    }

    public static TenantFiscalYears SingleYear(DateRange range)
        => OfRanges([range]);

    public TenantFiscalYear Resolve(DateRange range)
    {
        // Only DateUntil is checked, so a range that starts in one year and ends in the next
        // resolves to the later year.
        var resolvedYearByDateUntil = _years.SingleOrDefault(year => year.Contains(range.DateUntil));

        return resolvedYearByDateUntil ?? LogAndThrowException(range);
    }

    private TenantFiscalYear LogAndThrowException(DateRange range)
    {
        var actualYears = "FiscalYears: " + string.Join(", ", _years);

        throw new InvalidOperationException(
            $"Fiscal year was not found for range {range.DateFrom.Value:yyyy-MM-dd} - {range.DateUntil.Value:yyyy-MM-dd}.{Environment.NewLine}{actualYears}");
    }

    private static void EnsureNoOverlaps(IReadOnlyList<TenantFiscalYear> years)
    {
        for (var index = 1; index < years.Count; index++)
        {
            // Example: 2023-01-01..2023-12-31 followed by 2023-12-31..2024-12-30 throws, because
            // the first end equals the next start, so adjacent years may not share a day.
            if (years[index - 1].Range.DateUntil >= years[index].Range.DateFrom)
                throw new InvalidOperationException("Tenant fiscal years must not overlap.");
        }
    }

    private static void LinkNeighbours(IReadOnlyList<TenantFiscalYear> years)
    {
        for (var index = 0; index < years.Count; index++)
        {
            // The first year gets no previous link and the last gets no next link, so their
            // Previous and Next fall back to None.
            if (index > 0)
                years[index].LinkPrevious(years[index - 1]);

            if (index < years.Count - 1)
                years[index].LinkNext(years[index + 1]);
        }
    }
}
