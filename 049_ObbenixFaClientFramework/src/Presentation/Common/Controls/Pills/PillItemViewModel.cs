/*
 * Holds the state of one pill in a pills control and keeps it consistent with its parent view
 * model and its sibling pills. Subscriptions set up in the constructor allow only one selected
 * pill among the selectable ones and only one focused pill overall. They also copy the selection
 * into the parent's SelectedPill. Status is recomputed whenever focus, selection, pressed or
 * disabled state changes, and it feeds the CSS class string. Click and MouseUp drive the pressed
 * state, and layout data arrives through SetViewInfo.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills
{
    public class PillItemViewModel : ReactiveObject
    {
        private readonly PillsControlViewModel _parent;

        /// <summary>
        /// These are re-entry guards: writing Selected or Focused inside its own subscription would
        /// otherwise run the same handler again.
        /// </summary>
        private bool _suppressSelection;
        private bool _suppressFocusing;

        [Reactive] public Rectangle Bounds { get; private set; }
        [Reactive] public int RightMargin { get; private set; }
        [Reactive] public int LeftMargin { get; private set; }
        [Reactive] public bool Selected { get; set; }
        [Reactive] public bool Focused { get; set; }
        [Reactive] public bool Pressed { get; set; }
        [Reactive] public bool IsSelectable { get; set; }
        [Reactive] public bool IsDisabled { get; set; }
        [Reactive] public StatusEnumeration Status { get; private set; }

        /// <summary>
        /// Example: a selectable pill with Status Selected, in a parent that wraps small pills,
        /// gives "pill pill-normal-selected wrappill-small " followed by an empty disabled slot.
        /// </summary>
        public string PillLayoutCssClass =>
            $"pill pill-{(IsSelectable ? "normal" : "static")}-{Status.ToString().ToLower()} {(_parent.WrapPills ? _parent.IsSmall ? "wrappill-small" : "wrappill" : string.Empty)} {(IsDisabled ? "pill-disabled" : string.Empty)}";

        public string Id { get; }
        public object Tag { get; }
        public string Title { get; }
        public string Subtitle { get; }
        public bool HasSubtitle => !string.IsNullOrEmpty(Subtitle);
        public int Order { get; }

        internal PillItemViewModel(PillsControlViewModel parent, string id, string title, int order, object tag,
            string subtitle = null, bool isSelectable = true, bool isDisabled = false)
        {
            Id = id;
            Title = title;
            Subtitle = subtitle;
            Tag = tag;
            Order = order;
            _parent = parent;

            IsSelectable = isSelectable;
            IsDisabled = isDisabled;

            // Selecting a disabled or non-selectable pill sets Selected back to false. Selecting a
            // selectable pill clears every other selectable pill and makes this pill the parent's
            // SelectedPill. Deselecting clears SelectedPill only when it points at this pill.
            this.WhenAnyValue(x => x.Selected).Subscribe(sel =>
            {
                if (_suppressSelection)
                {
                    return;
                }

                // The flag is set before any Selected write below, so the nested notification
                // returns early instead of recursing.
                _suppressSelection = true;

                try
                {
                    if (sel)
                    {
                        if (IsDisabled)
                        {
                            Selected = false;
                        }
                        else if (IsSelectable)
                        {
                            _parent.Pills.Where(x => x != this && x.IsSelectable).ToList()
                                .ForEach(x => x.Selected = false);

                            if (_parent.SelectedPill != this)
                            {
                                _parent.SelectedPill = this;
                            }
                        }
                        else
                        {
                            Selected = false;
                        }
                    }
                    else
                    {
                        if (_parent.SelectedPill == this)
                        {
                            _parent.SelectedPill = null;
                        }
                    }
                }
                finally
                {
                    _suppressSelection = false;
                }
            });

            // Only changes to true are handled. A disabled pill drops focus at once; otherwise
            // every sibling loses focus.
            this.WhenAnyValue(x => x.Focused).Where(x => x).Subscribe(_ =>
            {
                if (_suppressFocusing)
                {
                    return;
                }

                if (IsDisabled)
                {
                    Focused = false;
                    return;
                }

                _suppressFocusing = true;

                try
                {
                    _parent.Pills.Where(x => x != this).ToList().ForEach(x => x.Focused = false);
                }
                finally
                {
                    _suppressFocusing = false;
                }
            });

            // When the parent stops being focusable or loses focus, this pill loses focus too.
            _parent.WhenAnyValue(x => x.Focusable).Where(x => !x).Subscribe(_ => { Focused = false; });
            _parent.WhenAnyValue(x => x.Focused).Where(x => !x).Subscribe(_ => { Focused = false; });

            // A change to any of these four values recomputes Status, and with it the text of
            // PillLayoutCssClass.
            this.WhenAnyValue(x => x.Focused, x => x.Selected, x => x.Pressed, x => x.IsDisabled)
                .Subscribe(_ => { Status = GetStatus(); });

            this.WhenAnyValue(x => x.Selected)
                .Where(x => x)
                .Subscribe(_ => { _parent.AdjustOffsetToFitSelectedPill(this); });
        }

        public void SetViewInfo(ViewInfo info)
        {
            Bounds = info.Bounds;
            LeftMargin = info.LeftMargin;
            RightMargin = info.RightMargin;
        }

        public void Click()
        {
            if (IsDisabled)
            {
                return;
            }

            // The pill takes focus only when the parent allows focusing.
            Focused = _parent.Focusable;

            if (IsSelectable)
            {
                Selected = true;
            }

            // Clicks are published even for non-selectable pills, and Pressed is set afterwards,
            // so subscribers still see Pressed as false.
            _parent.PillClicks.OnNext(this);

            if (!Pressed)
            {
                Pressed = true;
            }
        }
        
        public void MouseUp()
        {
            if (Pressed)
            {
                Pressed = false;
            }
        }
        
        /// <summary>
        /// Pressed outranks everything else. Otherwise, for example, Selected true with Focused
        /// true gives Current, and Selected true with Focused false gives Selected.
        /// </summary>
        private StatusEnumeration GetStatus()
        {
            if (Pressed)
            {
                return StatusEnumeration.Pressed;
            }

            return (Selected, Focused) switch
            {
                (true, true) => StatusEnumeration.Current,
                (true, _) => StatusEnumeration.Selected,
                (_, true) => StatusEnumeration.Focused,
                _ => StatusEnumeration.None
            };
        }

        public override string ToString()
        {
            return $"{Title}: {Bounds}";
        }
    }
}
