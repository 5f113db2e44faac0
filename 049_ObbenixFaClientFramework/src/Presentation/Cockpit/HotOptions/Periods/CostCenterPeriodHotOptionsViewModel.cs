/*
 * Offers a period picker whose preset ranges are the current fiscal year plus its calendar-quarter
 * slices, rebuilt whenever the context's fiscal year changes. Picking a preset through
 * SelectDataRange only changes the local dates. OnApply then pushes them to the shared options via
 * the base class and refreshes the subtitle. The subtitle shows a preset's name when the dates
 * match one exactly, and otherwise shows the two dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions.Periods
{
    public record DateRange(string Name, DateTime DateFrom, DateTime DateUntil);

    public class CostCenterPeriodHotOptionsViewModel : HotOptionViewModel
    {
        private readonly ObservableAsPropertyHelper<IReadOnlyList<DateRange>> _ranges;

        public ReactiveCommand<DateRange, Unit> SelectDataRange { get; }
        public IReadOnlyList<DateRange> Ranges => _ranges.Value;

        public CostCenterPeriodHotOptionsViewModel(string title, CostCenterOptionsViewModel options) : base(options)
        {
            DateFrom = Context.CurrentFiscalYear.DateFrom;
            DateUntil = Context.CurrentFiscalYear.DateUntil;

            Title = title;

            // Recomputes the preset list on every CurrentFiscalYear change, so Ranges follows a
            // fiscal year switch without the view model being rebuilt.
            _ranges = Context
                .WhenAnyValue(x => x.CurrentFiscalYear)
                .Select(x =>
                {
                    return GetRanges(x.DateFrom, x.DateUntil);
                })
                .ToProperty(this, x => x.Ranges);

            // Keeps the subtitle in step with new presets, because dates that matched a named
            // range before may no longer match one, or the reverse.
            this
                .WhenAnyValue(x => x.Ranges)
                .Subscribe(x => Subtitle = GetSubtitle());

            // Sets only the local dates; the subtitle and the shared options stay unchanged until
            // the apply step runs.
            SelectDataRange = ReactiveCommand.Create<DateRange>(range =>
            {
                DateFrom = range.DateFrom;
                DateUntil = range.DateUntil;
            });

            Subtitle = GetSubtitle();
        }

        protected override void OnApply()
        {
            DateFrom = DateFrom;
            DateUntil = DateUntil;

            base.OnApply();

            // Recomputed after the base copy so the subtitle reflects the dates just applied.
            Subtitle = GetSubtitle();
        }

        private string DateFromString => DateFrom.ToShortDateString();
        private string DateUntilString => DateUntil.ToShortDateString();
        public string GetSubtitle()
        {
            var dateFrom = DateFrom;
            var dateUntil = DateUntil;

            // Takes the first match if two ranges share the same dates, e.g. a fiscal year that is
            // exactly one calendar quarter.
            var range = Ranges?.FirstOrDefault(x => x.DateFrom == dateFrom && x.DateUntil == dateUntil);
            if (range != null)
            {
                return range.Name;
            }
            else
            {
                return $"{DateFromString} - {DateUntilString}";
            }
        }

        private IReadOnlyList<DateRange> GetRanges(DateTime dateFrom, DateTime dateUntil)
        {
            var financialInfosPeriod = new DateRange(
                "Fiscal Year",
                dateFrom,
                dateUntil
            );

            var ranges = GetQuarterRanges(dateFrom, dateUntil);

            // The fiscal-year entry comes first, so when a quarter covers the whole year,
            // GetSubtitle's first-match lookup returns the fiscal-year name.
            return new[] { financialInfosPeriod }.Concat(ranges).ToArray();
        }

        private IReadOnlyList<DateRange> GetQuarterRanges(DateTime dateFrom, DateTime dateUntil)
        {
            var ranges = new List<DateRange>();

            var current = dateFrom;
            // Walks the interval quarter by quarter. For 2023-07-01..2024-06-30, current visits
            // Jul 1, Oct 1, Jan 1 and Apr 1, yielding four entries, and then Jul 1 2024 ends the
            // loop. If dateFrom is after dateUntil, no quarter is produced.
            while (current <= dateUntil)
            {
                var quarterRange = GetQuarterRange(current);

                if (quarterRange.DateUntil >= dateFrom && quarterRange.DateFrom <= dateUntil)
                {
                    // Clips the quarter to the interval. For example, a year starting Feb 15 gets
                    // a first entry from Feb 15 to Mar 31 that is still named 1st Quarter.
                    var actualFrom = quarterRange.DateFrom < dateFrom ? dateFrom : quarterRange.DateFrom;
                    var actualUntil = quarterRange.DateUntil > dateUntil ? dateUntil : quarterRange.DateUntil;

                    ranges.Add(new DateRange(quarterRange.Name, actualFrom, actualUntil));
                }

                // Jumps to the first day of the next quarter, which moves current forward on each
                // pass.
                current = quarterRange.DateUntil.AddDays(1);
            }

            return ranges;
        }


        private DateRange GetQuarterRange(DateTime date)
        {
            DateRange result;

            // Maps months 1-3 to 0, 4-6 to 1, 7-9 to 2 and 10-12 to 3. For example, May gives
            // (5-1)/3 = 1, the 2nd quarter.
            int monthIndex = (date.Month - 1) / 3;
            switch (monthIndex)
            {
                case 0:
                    result = new DateRange(
                        "1st Quarter",
                        new DateTime(date.Year, 1, 1),
                        new DateTime(date.Year, 3, 31)
                    );

                    break;

                case 1:
                    result = new DateRange(
                        "2nd Quarter",
                        new DateTime(date.Year, 4, 1),
                        new DateTime(date.Year, 6, 30)
                    );

                    break;

                case 2:
                    result = new DateRange(
                        "3rd Quarter",
                        new DateTime(date.Year, 7, 1),
                        new DateTime(date.Year, 9, 30)
                    );

                    break;

                default:
                    result = new DateRange(
                        "4th Quarter",
                        new DateTime(date.Year, 10, 1),
                        new DateTime(date.Year, 12, 31)
                    );
                    break;
            }

            return result;
        }
    }
}
