/*
 * Builds a two-level tree of VAT periods for a period picker: a header row per year with that
 * year's periods under it, then a custom-period section. SetRanges rebuilds the item list and an
 * id-to-range map together, so GetRangeByItemId and GetItemIdByRange translate between rows and
 * ranges as of the latest call. It also sets date bounds from the supplied ranges. Close and
 * custom-range requests are raised as events for the view to handle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Vats;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    public class VatPeriodSelectionViewModel : ViewModel
    {
        /// <summary>
        /// Fixed rows use negative ids and the custom period uses 0, so none can collide with
        /// generated ids, which start at 1.
        /// </summary>
        private const int ParentNodeId = -1;
        private const int CustomPeriodTreeNodeId = -2;
        private const int CustomPeriodAddingId = -3;
        private const int CustomPeriodId = 0;

        /// <summary>
        /// Holds only checkable period rows built by SetRanges; year headers and custom rows have
        /// no entry.
        /// </summary>
        private readonly Dictionary<int, VatDateRange> _rangeMap;

        [Reactive]
        public ObservableCollection<ItemViewModel> Items { get; private set; }

        [Reactive]
        public VatDateRange SelectedRange { get; set; }

        [Reactive]
        public DateOnly? MinDate { get; private set; }

        [Reactive]
        public DateOnly? MaxDate { get; private set; }

        public VatDateRange CustomRange { get; set; }

        public event EventHandler CloseRequested;

        public void RequestClose()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ShowCustomRangeRequested;

        public void RequestShowCustomRange() => ShowCustomRangeRequested?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Both collections are cleared first, so a repeated call replaces the tree rather than
        /// appending to it. Example: Q1 and Q2 of 2023 plus Q1 of 2024 give ids 1 (2023 header), 2
        /// (Q1), 3 (Q2), 4 (2024 header), 5 (Q1). Null ranges are treated as empty.
        /// </summary>
        public void SetRanges(VatDateRange[] ranges, VatDateRange selectedRange, VatDateRange customRange = null)
        {
            CustomRange = customRange;

            _rangeMap.Clear();
            Items.Clear();

            var nextId = 1;

            foreach (var yearGroup in (ranges ?? Array.Empty<VatDateRange>()).GroupBy(r => r.Year).OrderBy(g => g.Key))
            {
                var parentId = nextId++;
                Items.Add(new ItemViewModel
                {
                    Id = parentId,
                    ParentId = ParentNodeId,
                    Name = yearGroup.Key.ToString(),
                    IsCheckable = false,
                    FontSize = 12,
                    IsLightFontColor = true,
                    IsSemiBold = true
                });

                foreach (var range in yearGroup.OrderBy(r => r.Number))
                {
                    var itemId = nextId++;
                    _rangeMap[itemId] = range;

                    Items.Add(new ItemViewModel
                    {
                        Id = itemId,
                        ParentId = parentId,
                        Name = range.Name,
                        IsCheckable = true
                    });
                }
            }

            Items.Add(new ItemViewModel
            {
                Id = CustomPeriodTreeNodeId,
                ParentId = ParentNodeId,
                Name = VatLocalization.VatControl_Periods_CustomPeriod,
                IsCheckable = false,
                FontSize = 12,
                IsSemiBold = true
            });

            // A clickable but not checkable row under the custom header, carrying the same
            // localized label.
            Items.Add(new ItemViewModel
            {
                Id = CustomPeriodAddingId,
                ParentId = CustomPeriodTreeNodeId,
                Name = VatLocalization.VatControl_Periods_CustomPeriod,
                IsCheckable = false,
                IsClickable = true
            });

            // The checkable custom row appears only when a custom range is passed in.
            if (customRange != null)
            {
                Items.Add(new ItemViewModel
                {
                    Id = CustomPeriodId,
                    ParentId = CustomPeriodTreeNodeId,
                    Name = customRange.Name,
                    IsCheckable = true
                });
            }

            if (ranges != null && ranges.Length > 0)
            {
                // Reconciliation and custom periods are left out of both bounds, and the upper
                // bound also ignores periods ending after the current fiscal year's end.
                MinDate = ranges.Where(x => x.PeriodType != VatPeriodType.Reconciliation && x.PeriodType != VatPeriodType.Custom).Min(r => r.DateFrom);
                MaxDate = ranges.Where(x => x.PeriodType != VatPeriodType.Reconciliation && x.PeriodType != VatPeriodType.Custom &&
                    x.DateUntil <= DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil)).Max(r => r.DateUntil);
            }
            else
            {
                MinDate = null;
                MaxDate = null;
            }

            // Set last, so anything reacting to the change sees the rebuilt items and map.
            SelectedRange = selectedRange;
        }

        /// <summary>
        /// Id 0 resolves to the current custom range; header ids and unknown ids give null.
        /// </summary>
        public VatDateRange GetRangeByItemId(int itemId)
        {
            if (itemId == CustomPeriodId)
                return CustomRange;

            return _rangeMap.TryGetValue(itemId, out var range) ? range : null;
        }

        public int? GetItemIdByRange(VatDateRange range)
        {
            if (range == null)
                return null;

            // A custom range whose dates equal the stored custom range is matched to the custom
            // row before the generated periods are searched.
            if (range.PeriodType == VatPeriodType.Custom && CustomRange != null &&
                range.DateFrom == CustomRange.DateFrom && range.DateUntil == CustomRange.DateUntil)
                return CustomPeriodId;

            // A generated period must match on start, end and period type; the first such entry
            // found is returned.
            foreach (var kvp in _rangeMap)
            {
                if (kvp.Value.DateFrom == range.DateFrom &&
                    kvp.Value.DateUntil == range.DateUntil &&
                    kvp.Value.PeriodType == range.PeriodType)
                    return kvp.Key;
            }

            // As a last resort, a range of any type whose dates equal the custom range maps to the
            // custom row.
            if (CustomRange != null && range.DateFrom == CustomRange.DateFrom && range.DateUntil == CustomRange.DateUntil)
                return CustomPeriodId;

            return null;
        }

        /// <summary>
        /// The collections are created once here and later cleared, never replaced, by SetRanges.
        /// </summary>
        public VatPeriodSelectionViewModel()
        {
            Items = new ObservableCollection<ItemViewModel>();
            _rangeMap = new Dictionary<int, VatDateRange>();
        }
    }
}
