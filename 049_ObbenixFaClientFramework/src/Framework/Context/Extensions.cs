/*
 * Orders fiscal years by start date, latest first, and returns the first one that starts before
 * the given year, or FiscalYear.None if there is none.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public static class Extensions
{
    public static FiscalYear GetPreviousFiscalYear(this IEnumerable<FiscalYear> fiscalYears, FiscalYear fiscalYear)
    {
        return fiscalYears.OrderByDescending(x => x.DateFrom).Where(x => x.DateFrom < fiscalYear.DateFrom).FirstOrDefault() ?? FiscalYear.None;
    }
}
