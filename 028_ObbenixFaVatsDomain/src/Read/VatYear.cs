/*
 * Builds the fixed VAT periods of one calendar year: four quarters, or two half-years when
 * simplified. Each period has a date range and a last submission date, and one whole-year period
 * follows them. CreateVatRange accepts a requested range only when it equals one of these periods
 * exactly, and returns that period; otherwise it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read;

public class VatYear
{
    private const string InvalidVatReportRangeMessage =
        "VAT report range must match an available standard tenant VAT period.";
    /// <summary>
    /// BuildPeriods reads Number, MonthFrom, MonthUntil and LastSubmissionMonth from each template,
    /// so the period list is fixed by these tables alone.
    /// </summary>
    private static readonly IReadOnlyList<VatDateRangeTemplate> QuarterTemplates =
    [
        new VatDateRangeTemplate(1, 1, 3, 5),
        new VatDateRangeTemplate(2, 4, 6, 8),
        new VatDateRangeTemplate(3, 7, 9, 11),
        new VatDateRangeTemplate(4, 10, 12, 2)
    ];
    private static readonly IReadOnlyList<VatDateRangeTemplate> SimplifiedTemplates =
    [
        new VatDateRangeTemplate(1, 1, 6, 8),
        new VatDateRangeTemplate(2, 7, 12, 2)
    ];

    public int Year { get; }
    public bool IsSimplified { get; }
    public IReadOnlyList<VatPeriod> Periods { get; }
    /// <summary>
    /// Ranges returns the same list instance as Periods, not a copy.
    /// </summary>
    public IReadOnlyList<VatPeriod> Ranges => Periods;

    private VatYear(int year, bool isSimplified)
    {
        Year = year;
        IsSimplified = isSimplified;

        var templates = isSimplified ? SimplifiedTemplates : QuarterTemplates;
        Periods = BuildPeriods(templates);
    }

    public static VatYear Of(int year, bool isSimplified)
    {
        return new VatYear(year, isSimplified);
    }

    public VatPeriod CreateVatRange(DateOnly dateFrom, DateOnly dateUntil)
    {
        var requestedRange = new DateRange(dateFrom, dateUntil);
        var yearRange = new DateRange(new DateOnly(Year, 1, 1), new DateOnly(Year, 12, 31));

        // Matching relies on DateRange equality, so a range one day short of a period, or one
        // spanning two quarters, throws. yearRange is used only in the error message.
        return Periods.FirstOrDefault(period => period.DateRange == requestedRange)
            ?? throw new ApplicationException(
                $"{InvalidVatReportRangeMessage} Requested range: {dateFrom:yyyy-MM-dd} - {dateUntil:yyyy-MM-dd}. VAT year range: {yearRange.DateFrom:yyyy-MM-dd} - {yearRange.DateUntil:yyyy-MM-dd}.");
    }

    private IReadOnlyList<VatPeriod> BuildPeriods(IReadOnlyList<VatDateRangeTemplate> templates)
    {
        var periods = new List<VatPeriod>(templates.Count);
        foreach (var template in templates)
        {
            var dateFrom = new DateOnly(Year, template.MonthFrom, 1);
            var dateUntil = new DateOnly(Year, template.MonthUntil, DateTime.DaysInMonth(Year, template.MonthUntil));
            // Example: MonthFrom 10 with LastSubmissionMonth 2 gives Year + 1, and DaysInMonth
            // then picks day 28 or 29 of that February.
            var submissionYear = template.LastSubmissionMonth < template.MonthFrom ? Year + 1 : Year;
            var lastSubmissionDate = new DateOnly(
                submissionYear,
                template.LastSubmissionMonth,
                DateTime.DaysInMonth(submissionYear, template.LastSubmissionMonth));

            periods.Add(new VatPeriod(
                this,
                template.Number,
                new DateRange(dateFrom, dateUntil),
                lastSubmissionDate,
                false));
        }

        // The whole-year period is added after all templates and numbered Count + 1, which is 5
        // for quarters and 3 when simplified. It is flagged true, and its deadline is the end of
        // February of the following year.
        periods.Add(new VatPeriod(
            this,
            periods.Count + 1,
            new DateRange(new DateOnly(Year, 1, 1), new DateOnly(Year, 12, 31)),
            new DateOnly(Year + 1, 2, DateTime.DaysInMonth(Year + 1, 2)),
            true));

        // The list is returned as a read-only wrapper over a new array, so callers cannot add or
        // replace periods.
        return Array.AsReadOnly(periods.ToArray());
    }
}
