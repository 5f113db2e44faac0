/*
 * Fiscal year value with an id and an inclusive date range. None uses id -1 and spans
 * DateOnly.MinValue to MaxValue, so None.Contains is true for every date.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

public class FiscalYear : ValueObject
{
    public static readonly FiscalYear None = new(-1, DateOnly.MinValue, DateOnly.MaxValue);

    public static FiscalYear Of(int id, DateOnly dateFrom, DateOnly dateUntil) => new(id, dateFrom, dateUntil);

    public DateOnly DateFrom { get; }
    public DateOnly DateUntil { get; }
    public int Id { get; }

    public bool Contains(DateOnly date) => DateFrom <= date && DateUntil >= date;

    private FiscalYear(int id, DateOnly dateFrom, DateOnly dateUntil)
    {
        Id = id;
        DateFrom = dateFrom;
        DateUntil = dateUntil;
    }

    /// <summary>
    /// Returns the latest year that starts strictly before the current one's start, so a year
    /// sharing that start is skipped; an empty list or no earlier start gives None.
    /// </summary>
    public static FiscalYear GetPrevFiscalYear(FiscalYear currentFiscalYear, IEnumerable<FiscalYear> fiscalYears) =>
        fiscalYears
            .OrderByDescending(fy => fy.DateFrom)
            .FirstOrDefault(x => x.DateFrom < currentFiscalYear.DateFrom) ?? None;
}
