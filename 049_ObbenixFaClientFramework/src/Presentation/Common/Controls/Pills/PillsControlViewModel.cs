/*
 * View model for a strip of pills that either wraps onto rows or scrolls sideways through a
 * horizontal LeftOffset. The pill list is replaced only as a whole, through SetPills or
 * ClearPills. RedrawNeeded turns changes to layout properties, and to each pill's Status, Bounds
 * or IsDisabled, into ticks. After optional throttling, these ticks are moved to the main thread
 * and recompute the can-scroll flags, the enabled state of the scroll commands and MaxItemBottom.
 * Changes to Size or Pills clamp LeftOffset so the content never scrolls past its end. Focus moves
 * pill by pill through FocusNext and FocusPrev.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills
{
    public class PillsControlViewModel : ViewModelBase
    {
        private readonly bool _canScrollExecute;
        private readonly bool _scrollLeftExecute;
        private readonly bool _scrollRightExecute;

        [ObservableAsProperty] public bool CanScroll { get; } = false;
        [ObservableAsProperty] public bool CanScrollLeft { get; } = false;
        [ObservableAsProperty] public bool CanScrollRight { get; } = false;

        [ObservableAsProperty] public int MaxItemBottom { get; set; } = 0;

        private int _leftOffset;

        [Reactive]
        public int LeftOffset
        {
            get => _leftOffset;
            private set => this.RaiseAndSetIfChanged(ref _leftOffset, value);
        }

        private IReadOnlyList<PillItemViewModel> _pills;

        [Reactive]
        public IReadOnlyList<PillItemViewModel> Pills
        {
            get => _pills;
            private set => this.RaiseAndSetIfChanged(ref _pills, value);
        }

        private bool _wrapPills;

        [Reactive]
        public bool WrapPills
        {
            get => _wrapPills;
            set => this.RaiseAndSetIfChanged(ref _wrapPills, value);
        }

        private Size _size;

        [Reactive]
        public Size Size
        {
            get => _size;
            set => this.RaiseAndSetIfChanged(ref _size, value);
        }

        private bool _focused;

        [Reactive]
        public bool Focused
        {
            get => _focused;
            set => this.RaiseAndSetIfChanged(ref _focused, value);
        }

        private bool _focusable;

        [Reactive]
        public bool Focusable
        {
            get => _focusable;
            set => this.RaiseAndSetIfChanged(ref _focusable, value);
        }

        private int _scrollWidth;

        [Reactive]
        public int ScrollWidth
        {
            get => _scrollWidth;
            set => this.RaiseAndSetIfChanged(ref _scrollWidth, value);
        }

        private bool _isSmall;

        [Reactive]
        public bool IsSmall
        {
            get => _isSmall;
            set => this.RaiseAndSetIfChanged(ref _isSmall, value);
        }

        private PillItemViewModel? _selectedPill;

        [Reactive]
        public PillItemViewModel? SelectedPill
        {
            get => _selectedPill;
            set => this.RaiseAndSetIfChanged(ref _selectedPill, value);
        }

        /// <summary>
        /// Pills that share a Bounds.Y are counted as one row, so a single unwrapped line gives 1
        /// and an empty list gives 0.
        /// </summary>
        public int RowCount => Pills.Select(x => x.Bounds.Y).Distinct().Count();

        public int RowHeight
        {
            get
            {
                // Takes the first pill that does not sit at Y 0, which means a pill on the second
                // or a later row. When every pill is on the top row, the result is 0.
                var pillInRow = Pills.FirstOrDefault(x => x.Bounds.Y > 0);

                if (pillInRow == null)
                {
                    return 0;
                }

                return pillInRow.Bounds.Height;
            }
        }

        /// <summary>
        /// This is read only inside the constructor, so a change affects only instances built
        /// afterwards. A value of 0 or less turns off throttling.
        /// </summary>
        public static int ThrottlePeriodMs { get; set; } = 10;

        public ReactiveCommand<Unit,Unit> ScrollRightCommand { get; }
        public ReactiveCommand<Unit,Unit> ScrollLeftCommand { get; }
        public Subject<PillItemViewModel> PillClicks { get; } = new Subject<PillItemViewModel>();


        public PillsControlViewModel()
        {
            Pills = [];

            LeftOffset = 0;
            ScrollWidth = 0;
            Focusable = true;

            // Wrapped pills are never scrolled horizontally, so turning wrapping on resets the
            // offset.
            this
                .WhenAnyValue(x => x.WrapPills)
                .Subscribe(_ =>
               {
                   if (WrapPills)
                   {
                       LeftOffset = 0;
                   }
               });

            // Every subscriber to RedrawNeeded gets its own set of property watchers, so each
            // Select and ToPropertyEx chain below listens on its own.
            var redrawNeeded = RedrawNeeded;

            if (ThrottlePeriodMs > 0)
            {
                redrawNeeded = redrawNeeded.Throttle(TimeSpan.FromMilliseconds(ThrottlePeriodMs));
            }

            var redrawOnMainThread = redrawNeeded.ObserveOn(RxApp.MainThreadScheduler);

            var canScrollRightChanged = redrawOnMainThread.Select(_ => GetCanScrollRight());

            ScrollRightCommand = ReactiveCommand.Create(ScrollRight, canScrollRightChanged);
            canScrollRightChanged
                .ToPropertyEx(this, x => x.CanScrollRight);

            var canScrollLeftChanged = redrawOnMainThread.Select(_ => GetCanScrollLeft());

            ScrollLeftCommand = ReactiveCommand.Create(ScrollLeft, canScrollLeftChanged);
            canScrollLeftChanged
                .ToPropertyEx(this, x => x.CanScrollLeft);

            // MaxItemBottom is the lowest Bottom edge among the pills, or 0 when the list is
            // empty.
            redrawOnMainThread
                .ObserveOn(RxApp.MainThreadScheduler)
                .Select(_ => Pills.Any() ? Pills.Max(p => p.Bounds.Bottom) : 0)
                .ToPropertyEx(this, x => x.MaxItemBottom);

            this.WhenAnyValue(
                    x => x.CanScrollLeft,
                    x => x.CanScrollRight)
                .Select(x => x.Item1 || x.Item2)
                .ToPropertyEx(this, x => x.CanScroll);

            var contentChanges = this
                .WhenAnyValue(x => x.Size, x => x.Pills);

            if (ThrottlePeriodMs > 0)
            {
                contentChanges = contentChanges
                    .Throttle(TimeSpan.FromMilliseconds(ThrottlePeriodMs));
            }

            contentChanges
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    AdjustOffsetToFit();
                });

            // Gaining focus moves it onto the selected pill, or onto the first pill if none is
            // selected.
            this.WhenAnyValue(x => x.Focused)
                .Subscribe(_ => HandleFocused());

            // Only pills that are selectable are marked Selected. Other pills keep their Selected
            // flag as it is.
            this.WhenAnyValue(x => x.SelectedPill)
                .WhereNotNull()
                .Subscribe(x =>
                {
                    if (!x.IsSelectable)
                    {
                        return;
                    }

                    x.Selected = true;
                });
        }

        public void SelectByTag(object tag)
        {
            foreach (var pillItem in Pills)
            {
                // The operands are typed as object, so == compares references: a pill matches only
                // when its Tag is the same instance as the tag passed in.
                pillItem.Selected = pillItem.Tag == tag;
            }
        }

        public bool FocusNext()
        {
            if (!Focusable || Pills.Count == 0)
            {
                return false;
            }

            // Finds the index of the first focused pill, or -1 when no pill has focus.
            var focusedIndex = Pills
                .Select((p, i) => (Pill: p, Index: i))
                .FirstOrDefault(t => t.Pill.Focused, (null!, -1)).Index;

            // With nothing focused, focus starts at the first pill. At the last pill, false is
            // returned and focus stays where it is.
            if (focusedIndex < 0)
            {
                // Focusable is true here because of the guard above, so this assignment sets
                // focus.
                Pills[0].Focused = Focusable;
                return true;
            }

            if (focusedIndex >= Pills.Count - 1)
            {
                return false;
            }

            Pills[focusedIndex + 1].Focused = Focusable;
            return true;
        }

        public bool FocusPrev()
        {
            if (!Focusable || Pills.Count == 0)
            {
                return false;
            }

            var focusedIndex = Pills
                .Select((p, i) => (Pill: p, Index: i))
                .FirstOrDefault(t => t.Pill.Focused, (null!, -1)).Index;

            // With nothing focused, focus starts at the last pill. At the first pill, false is
            // returned.
            if (focusedIndex < 0)
            {
                Pills[Pills.Count - 1].Focused = Focusable;
                return true;
            }

            if (focusedIndex == 0)
            {
                return false;
            }

            Pills[focusedIndex - 1].Focused = Focusable;
            return true;
        }

        public void SetPills(params PillData[] pills)
        {
            // The selection id, the offset and the pill count are captured before Pills is
            // replaced, because the new list holds new instances.
            var selectedPillId = SelectedPill?.Id;

            var offset = LeftOffset;

            var previousCount = Pills.Count;

            var pillItems = PillDataToPillItems(pills);
            foreach (var newPill in pillItems)
            {
                // Copying Bounds and margins from the old pill with the same Id keeps scrolling
                // and offset maths working with the old layout until the view measures again.
                var existingPill = Pills.FirstOrDefault(p => p.Id == newPill.Id);

                if (existingPill != null)
                {
                    newPill.SetViewInfo(new ViewInfo(existingPill.Bounds, existingPill.LeftMargin,
                        existingPill.RightMargin));
                }
            }

            Pills = pillItems;

            // When the count is unchanged, the previous offset is restored and the selection is
            // looked up again by Id. If the selected Id is gone, the selection is cleared and the
            // offset is not restored. When the count changes, only the selection is restored, and
            // AdjustOffsetToFit clamps the offset later.
            if (Pills.Count == previousCount)
            {
                if (selectedPillId != null)
                {
                    var selectedPill = Pills.FirstOrDefault(p => p.Id == selectedPillId);

                    if (selectedPill != null)
                    {
                        SelectedPill = selectedPill;
                        LeftOffset = offset;
                    }
                    else
                    {
                        SelectedPill = null;
                    }

                    return;
                }

                LeftOffset = offset;

                return;
            }

            if (selectedPillId != null)
            {
                SelectedPill = Pills.FirstOrDefault(p => p.Id == selectedPillId);
            }
        }

        private PillItemViewModel[] PillDataToPillItems(PillData[] pillData)
        {
            var orderNo = 0;

            // A pill with a null or empty Id is given a new Guid, so it never matches an existing
            // pill in SetPills. ToArray evaluates the items at once, so orderNo counts up from 0
            // in input order.
            return pillData.Select<PillData, PillItemViewModel>(x =>
                                                                    new PillItemViewModel(this,
                                                                        !string.IsNullOrEmpty(x.Id)
                                                                            ? x.Id
                                                                            : Guid.NewGuid().ToString(),
                                                                        x.Title, orderNo++, x.Tag, x.Subtitle,
                                                                        x.IsSelectable,
                                                                        x.IsDisabled)).ToArray();
        }

        public PillItemViewModel? GetPill(string pillId)
        {
            // SingleOrDefault throws if two pills share the Id and returns null if none has it.
            return Pills.SingleOrDefault(x => x.Id == pillId);
        }

        public IObservable<Unit> RedrawNeeded
        {
            get
            {
                return Observable.Create<Unit>(observer =>
                {
                    // The subscriptions are also added to the view model's Disposables, so
                    // disposing the view model ends them.
                    var subscriptions = new CompositeDisposable();
                    subscriptions.DisposeWith(Disposables);

                    this.WhenAnyValue(
                            vm => vm.Size,
                            vm => vm.WrapPills,
                            vm => vm.ScrollWidth,
                            vm => vm.LeftOffset,
                            vm => vm.Focused,
                            vm => vm.Pills)
                        .Select(_ => Unit.Default)
                        .Subscribe(observer)
                        .DisposeWith(subscriptions);

                    // SerialDisposable disposes the previous pills' watchers each time a new list
                    // is assigned, so pills that were removed stop sending ticks.
                    var pillSubscriptions = new SerialDisposable()
                        .DisposeWith(subscriptions);

                    this.WhenAnyValue(vm => vm.Pills)
                        .Subscribe(newPills =>
                        {
                            var pillChanges = new CompositeDisposable();

                            // The selection is cleared when the new list does not hold that exact
                            // instance. SetPills then looks it up again by Id.
                            if (SelectedPill != null && !newPills.Any(x => x == SelectedPill))
                            {
                                SelectedPill = null;
                            }

                            foreach (var pill in newPills)
                            {
                                pill.WhenAnyValue(p => p.Status, p => p.Bounds, p => p.IsDisabled)
                                    .Select(_ => Unit.Default)
                                    .Subscribe(observer)
                                    .DisposeWith(pillChanges);
                            }

                            pillSubscriptions.Disposable = pillChanges;
                        })
                        .DisposeWith(subscriptions);

                    return subscriptions;
                });
            }
        }

        private void HandleFocused()
        {
            if (Focused && Pills.Count > 0)
            {
                (SelectedPill ?? Pills[0]).Focused = Focusable;
            }
        }

        private void AdjustOffsetToFit()
        {
            // Example: total 180 and viewport 100 give maxOffset 80, so an offset of 120 becomes
            // 80. A viewport of 200 resets the offset to 0.
            var totalWidth = TotalContentWidth();
            var viewportWidth = Size.Width;

            if (totalWidth <= viewportWidth)
            {
                LeftOffset = 0;
                return;
            }

            var maxOffset = totalWidth - viewportWidth;
            if (LeftOffset > maxOffset)
            {
                LeftOffset = maxOffset;
            }
        }

        private int TotalContentWidth()
        {
            // Each pill counts its width plus both margins.
            return Pills.Sum(p => p.Bounds.Size.Width + p.LeftMargin + p.RightMargin);
        }

        private void ScrollRight()
        {
            if (!GetCanScrollRight())
            {
                return;
            }

            // Finds the first pill whose right edge, without its right margin, lies past the
            // viewport. The offset is then moved so that edge lines up with the viewport's right
            // side, capped at the content end. Example: three pills of width 50 with margins 5 and
            // 5, viewport 100, offset 0. The second pill ends at 115, so the new offset is 15,
            // below the cap of 180 - 100 = 80.
            var accumulatedWidth = 0;
            foreach (var pill in Pills)
            {
                var pillWidth = pill.LeftMargin + pill.Bounds.Size.Width;
                var pillEndInContent = accumulatedWidth + pillWidth;

                if (pillEndInContent > LeftOffset + Size.Width)
                {
                    var newOffset = pillEndInContent - Size.Width;
                    LeftOffset = Math.Min(newOffset, TotalContentWidth() - Size.Width);
                    return;
                }

                accumulatedWidth += pillWidth + pill.RightMargin;
            }
        }

        private void ScrollLeft()
        {
            if (!GetCanScrollLeft())
            {
                return;
            }

            // Finds the first pill whose extent, margins included, reaches the current offset, and
            // scrolls so the content starts just left of that pill. Example with the pills above:
            // at offset 80, the first pill covers 0 to 60, which is less than 80. The second
            // covers 60 to 120, so the offset becomes 60 - 5 = 55. At offset 15, the result is
            // max(-5, 0) = 0.
            var accumulatedWidth = 0;
            foreach (var pill in Pills)
            {
                var pillWidth = pill.LeftMargin + pill.Bounds.Size.Width + pill.RightMargin;

                if (accumulatedWidth + pillWidth >= LeftOffset)
                {
                    LeftOffset = Math.Max(accumulatedWidth - pill.LeftMargin, 0);
                    return;
                }

                accumulatedWidth += pillWidth;
            }
        }

        private bool GetCanScrollRight()
        {
            if (WrapPills || Pills.Count == 0)
            {
                return false;
            }

            var accumulatedWidth = 0;
            // While the strip is already scrollable, the visible width checked against is widened
            // by ScrollWidth.
            var additionalWidth = (CanScroll) ? ScrollWidth : 0;

            foreach (var pill in Pills)
            {
                var pillWidth = pill.LeftMargin + pill.Bounds.Size.Width;
                // Example with the pills above and offset 0: the first pill ends at 55, which fits
                // in 100. The second starts at 60 and ends at 115, which is more than 100, so
                // scrolling right is possible.
                if (accumulatedWidth + pillWidth > LeftOffset + Size.Width + additionalWidth)
                {
                    return true;
                }

                accumulatedWidth += pillWidth + pill.RightMargin;
            }

            return false;
        }

        private bool GetCanScrollLeft()
        {
            return !WrapPills && LeftOffset > 0;
        }

        public void ClearPills()
        {
            Pills = [];
        }

        public void AdjustOffsetToFitSelectedPill(PillItemViewModel pill)
        {
            if (WrapPills)
            {
                return;
            }

            // Bounds are compared with 0 and Size.Width, so they are treated as viewport
            // coordinates. A pill at Left -20 with LeftMargin 5 lowers the offset by 25. A pill
            // whose Right is 130 in a viewport of 100 raises it by 30. A pill wider than the
            // viewport gets both shifts.
            if (pill.Bounds.Left < 0)
            {
                LeftOffset += pill.Bounds.Left - pill.LeftMargin;
            }

            if (pill.Bounds.Right > Size.Width)
            {
                LeftOffset += pill.Bounds.Right - Size.Width;
            }
        }
    }
}
