/*
 * Models a fiscal year as a date range together with the VAT periods that fall inside it. The
 * periods are built once, when the object is created. Periods come from the VatYear of each
 * calendar year the range touches. A period is matched only by exact DateRange equality, not by
 * containment. When no period matches, the previous-period queries give an empty list or null, and
 * GetRequiredCalculationRange returns the whole fiscal year. Each DateOnly overload wraps its
 * dates in a DateRange and delegates.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read
{
    public class FiscalYear
    {
        public DateRange Range { get; }
        public bool IsSimplified { get; }
        public IReadOnlyList<VatPeriod> Periods { get; }

        private FiscalYear(DateRange range, bool isSimplified)
        {
            // A start equal to the end is allowed, which gives a one-day range.
            if (range.DateFrom > range.DateUntil)
            {
                throw new ArgumentException("Fiscal year range start must be before or equal to range end.", nameof(range));
            }

            Range = range;
            IsSimplified = isSimplified;

            Periods = BuildPeriods(range, isSimplified);
        }

        public static FiscalYear Of(DateRange range, bool isSimplified)
        {
            return new FiscalYear(range, isSimplified);
        }

        public VatPeriod? GetPeriod(DateRange range)
        {
            return Periods.SingleOrDefault(x => x.DateRange == range);
        }

        public VatPeriod? GetPeriod(DateOnly dateFrom, DateOnly dateUntil)
        {
            return GetPeriod(new DateRange(dateFrom, dateUntil));
        }

        public IReadOnlyList<VatPeriod> GetPreviousPeriods(DateRange range)
        {
            return GetPeriod(range)?.GetPreviousPeriods() ?? [];
        }

        public IReadOnlyList<VatPeriod> GetPreviousPeriods(DateOnly dateFrom, DateOnly dateUntil)
        {
            return GetPreviousPeriods(new DateRange(dateFrom, dateUntil));
        }

        public DateRange? GetPreviousPeriodsRange(DateRange range)
        {
            return GetPeriod(range)?.GetPreviousPeriodsRange();
        }

        public DateRange? GetPreviousPeriodsRange(DateOnly dateFrom, DateOnly dateUntil)
        {
            return GetPreviousPeriodsRange(new DateRange(dateFrom, dateUntil));
        }

        /// <summary>
        /// The end always stays at the fiscal year end, and only the start can move earlier. For
        /// example, with a 2024-01-01..2024-12-31 year and history starting 2023-10-01, the result
        /// is 2023-10-01..2024-12-31.
        /// </summary>
        public DateRange GetRequiredCalculationRange(DateRange selectedRange)
        {
            var period = GetPeriod(selectedRange);
            if (period is null)
            {
                return Range;
            }

            var historicalRange = period.GetPreviousPeriodsRange();
            if (historicalRange is null)
            {
                return Range;
            }

            var required20FiscalYear = new DateRange(
                historicalRange.DateFrom < Range.DateFrom ? historicalRange.DateFrom : Range.DateFrom,
                Range.DateUntil);

            return required20FiscalYear;
        }

        public DateRange GetRequiredCalculationRange(
            DateOnly dateFrom,
            DateOnly dateUntil)
        {
            return GetRequiredCalculationRange(new DateRange(dateFrom, dateUntil));
        }

        private static IReadOnlyList<VatPeriod> BuildPeriods(DateRange range, bool isSimplified)
        {
            // The count is inclusive, so 2023-07-01..2024-06-30 covers years 2023 and 2024. A
            // period is kept when its end date lies in the range, so a period that starts before
            // the range but ends inside it is included.
            IEnumerable<VatPeriod> periods = Enumerable
                .Range(range.DateFrom.Year, range.DateUntil.Year - range.DateFrom.Year + 1)
                .SelectMany(year => VatYear.Of(year, isSimplified).Periods)
                .Where(period => period.DateRange.DateUntil >= range.DateFrom && period.DateRange.DateUntil <= range.DateUntil);

            // The periods are materialized into an array once, so the lazy query is not run again
            // on each access.
            return Array.AsReadOnly(periods.ToArray());
        }
    }
}
