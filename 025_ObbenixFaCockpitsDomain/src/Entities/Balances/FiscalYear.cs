/*
 * Fiscal year as a date range plus a result account id. The comparison operators and Contains look
 * only at the range.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

public record FiscalYear(DateRange DateRange, AccountId ResultAccountId) : IComparable<FiscalYear>
{
    public static bool operator <(FiscalYear left, FiscalYear right) => left.DateRange < right.DateRange;

    public static bool operator >(FiscalYear left, FiscalYear right) => left.DateRange > right.DateRange;

    public static bool operator <=(FiscalYear left, FiscalYear right) => left.DateRange <= right.DateRange;

    public static bool operator >=(FiscalYear left, FiscalYear right) => left.DateRange >= right.DateRange;

    public bool Contains(Date date) => DateRange.Contains(date);
    public bool Contains(DateRange dateRange) => DateRange.Contains(dateRange);

    /// <summary>
    /// A null other sorts before this year, so the result is 1. Otherwise the ranges decide, and
    /// ResultAccountId plays no part, although record equality does include it.
    /// </summary>
    public int CompareTo(FiscalYear? other)
    {
        if (other is null)
        {
            return 1;
        }

        return DateRange.CompareTo(other.DateRange);
    }
}
