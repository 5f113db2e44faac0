/*
 * Describes a numbered VAT range over months. Contains compares only the date's month against the
 * inclusive bounds and ignores the year.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatRangeTemplate(int Number, int MonthFrom, int MonthUntil, int LastSubmissionMonth)
{
    public bool Contains(DateOnly date) => 
        date.Month >= MonthFrom && date.Month <= MonthUntil;
}
