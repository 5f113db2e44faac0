/*
 * Names a numbered VAT period by its inclusive month span; Contains ignores the year.
 */
namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record VatDateRangeTemplate(int Number, int MonthFrom, int MonthUntil, int LastSubmissionMonth)
{
	public bool Contains(DateOnly date) => date.Month >= MonthFrom && date.Month <= MonthUntil;
}
