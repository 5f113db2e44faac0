/*
 * Describes one numbered period of a VAT year, with its date range, last submission date and
 * reconciliation flag. It also finds the periods listed before it in its year and the range they
 * span together.
 */
using System.Linq;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record VatPeriod
{
	public VatYear VatYear { get; }
	public int Number { get; }
	public DateRange DateRange { get; }
	public DateOnly LastSubmissionDate { get; }
	public bool IsReconciliation { get; }

	internal VatPeriod(VatYear vatYear, int number, DateRange dateRange, DateOnly lastSubmissionDate, bool isReconciliation)
	{
		VatYear = vatYear;
		Number = number;
		DateRange = dateRange;
		LastSubmissionDate = lastSubmissionDate;
		IsReconciliation = isReconciliation;
	}

	public IReadOnlyList<VatPeriod> GetPreviousPeriods()
	{
		// Finds this period's position by record equality; -1 marks absence, and Single throws if
		// two entries match.
		var numberOfCurrentPeriod = VatYear.Periods
			.Select((currentPeriod, index) => new {
				currentPeriod,
				index
			})
			.Where(x => x.currentPeriod == this)
			.Select(x => x.index)
			.DefaultIfEmpty(-1)
			.Single();
		
		if (numberOfCurrentPeriod < 0)
		{
			throw new ArgumentException("The period does not belong to its VAT year.");
		}
        
		// Takes the periods ahead of that position, so position 2 yields the first two.
		return Array.AsReadOnly(VatYear.Periods
			.Take(numberOfCurrentPeriod)
			.ToArray());
	}

	public DateRange? GetPreviousPeriodsRange()
	{
		var periods = GetPreviousPeriods();
		// Null when there are no earlier periods.
		if (periods.Count == 0)
			return null;
					
		return new DateRange(
			periods.Min(x => x.DateRange.DateFrom), 
			periods.Max(x => x.DateRange.DateUntil));
	}

}
