/*
 * Filter editor for comparisons against one value, a lower bound, an upper bound or both, driven
 * by the chosen Operation. MapToFilter pushes the editor's values into Field.FilterValue.
 * MapFromFilter reads the field's values back and infers the operation from them. Switching the
 * operation carries an entered value over to the input that becomes visible and clears the inputs
 * that no longer apply.
 */
using System.Linq.Expressions;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public abstract class RangeFilterValueViewModel : BaseFilterValueViewModel
{
    /// <summary>
    /// Typed as object so each subclass's view can bind its own value type; a null value means that
    /// input is unset.
    /// </summary>
    private object? singleValue;
    private object? fromValue;
    private object? toValue;
    private bool isEqual;
    private bool singleValueVisible;
    private bool fromValueVisible;
    private bool toValueVisible;

    public RangeFilterValueViewModel(DataViewField field)
        : base(field)
    {
        // Edits to any value or to IsEqual sync to the field without moving values between inputs.
        // MapToFilter's own writes to these properties come back through here and stop once the
        // values settle.
        this
            .WhenAnyValue(x => x.SingleValue, x => x.FromValue, x => x.ToValue, x => x.IsEqual)
            .DistinctUntilChanged()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
                MapToFilter(false);
            });

        // Runs at once with the operation the base constructor chose, then on every switch.
        // Passing true lets the old input's value move into the newly used one.
        this
            .WhenAnyValue(x => x.Operation)
            .Subscribe(operation =>
            {
                // Equal shows only SingleValue; the greater-than pair shows FromValue, the
                // less-than pair shows ToValue, and both Between forms show both bounds.
                SingleValueVisible = operation == Operations.Equal;
                FromValueVisible = operation == Operations.GreaterThan || operation == Operations.GreaterThanOrEqual || operation == Operations.Between || operation == Operations.BetweenOrEqual;
                ToValueVisible = operation == Operations.LessThan || operation == Operations.LessThanOrEqual || operation == Operations.Between || operation == Operations.BetweenOrEqual;
                MapToFilter(true);
            });
    }

    [Reactive]
    public object? SingleValue
    {
        get => singleValue;
        set => this.RaiseAndSetIfChanged(ref singleValue, value);
    }

    [Reactive]
    public object? FromValue
    {
        get => fromValue;
        set => this.RaiseAndSetIfChanged(ref fromValue, value);
    }

    [Reactive]
    public object? ToValue
    {
        get => toValue;
        set => this.RaiseAndSetIfChanged(ref toValue, value);
    }

    [Reactive]
    public bool IsEqual
    {
        get => isEqual;
        set => this.RaiseAndSetIfChanged(ref isEqual, value);
    }

    [Reactive]
    public bool SingleValueVisible
    {
        get => singleValueVisible;
        private set => this.RaiseAndSetIfChanged(ref singleValueVisible, value);
    }

    [Reactive]
    public bool FromValueVisible
    {
        get => fromValueVisible;
        private set => this.RaiseAndSetIfChanged(ref fromValueVisible, value);
    }

    [Reactive]
    public bool ToValueVisible
    {
        get => toValueVisible;
        private set => this.RaiseAndSetIfChanged(ref toValueVisible, value);
    }

    /// <summary>
    /// Seven operations, so the base constructor sets CanChangeOperations to true and starts on
    /// Equal.
    /// </summary>
    public override IReadOnlyList<Operations> GetSupportedOperations()
    {
        return
        [
            Operations.Equal,
            Operations.GreaterThan,
            Operations.LessThan,
            Operations.GreaterThanOrEqual,
            Operations.LessThanOrEqual,
            Operations.Between,
            Operations.BetweenOrEqual
        ];
    }

    /// <summary>
    /// Reads the field back at construction and whenever the base sees the field's values change.
    /// </summary>
    protected override void OnSetField(DataViewField field)
    {
        MapFromFilter();
    }

    /// <summary>
    /// Derives the operation from whichever bounds are set: single value means Equal; one bound
    /// gives greater or less; both give between. IsEqual picks the inclusive variant. If nothing is
    /// set, the values are cleared and Operation is left unchanged.
    /// </summary>
    private void MapFromFilter()
    {
        IsEqual = Field.FilterValue.IsEqual;

        // A set SingleValue wins over any bounds. Inputs outside the chosen branch are left alone
        // here; MapToFilter later nulls those the operation does not use. Example: From 5, To null
        // and IsEqual true give FromValue 5 and GreaterThanOrEqual.
        if (Field.FilterValue.SingleValue != null)
        {
            SingleValue = Field.FilterValue.SingleValue;
            Operation = Operations.Equal;
        }
        else if (Field.FilterValue.FromValue != null && Field.FilterValue.ToValue == null)
        {
            FromValue = Field.FilterValue.FromValue;

            if (Field.FilterValue.IsEqual)
                Operation = Operations.GreaterThanOrEqual;
            else
                Operation = Operations.GreaterThan;
        }
        else if (Field.FilterValue.ToValue != null && Field.FilterValue.FromValue == null)
        {
            ToValue = Field.FilterValue.ToValue;

            if (Field.FilterValue.IsEqual)
                Operation = Operations.LessThanOrEqual;
            else
                Operation = Operations.LessThan;
        }
        else if (Field.FilterValue.ToValue != null && Field.FilterValue.FromValue != null)
        {
            FromValue = Field.FilterValue.FromValue;
            ToValue = Field.FilterValue.ToValue;

            if (Field.FilterValue.IsEqual)
                Operation = Operations.BetweenOrEqual;
            else
                Operation = Operations.Between;
        }
        else
        {
            SingleValue = null;
            FromValue = null;
            ToValue = null;
        }
    }

    /// <summary>
    /// Writes the editor into Field.FilterValue for the current operation. It nulls, in both
    /// places, the inputs that operation does not use, and sets IsEqual from whether the operation
    /// is inclusive; Equal always sets it to true. With autoSetValue, the input being kept is first
    /// filled from the first non-null of the old inputs.
    /// </summary>
    private void MapToFilter(bool autoSetValue)
    {
        if (Field == null)
            return;

        if (Operation == Operations.Equal)
        {
            if (autoSetValue)
            {
                // Example: leaving Between with From 5 and To 10 gives SingleValue 5.
                var value = CoalesceNotNull(SingleValue, FromValue, ToValue);

                SingleValue = value;
            }

            Field.FilterValue.SingleValue = SingleValue;
            Field.FilterValue.FromValue = FromValue = null;
            Field.FilterValue.ToValue = ToValue = null;
            Field.FilterValue.IsEqual = IsEqual = true;
        }
        else if (Operation == Operations.GreaterThan || Operation == Operations.GreaterThanOrEqual)
        {
            if (autoSetValue)
            {
                // ToValue is tried first, so switching from LessThan with To 8 to GreaterThan
                // gives FromValue 8.
                var value = CoalesceNotNull(ToValue, SingleValue, FromValue);

                FromValue = value;
            }

            Field.FilterValue.SingleValue = SingleValue = null;
            Field.FilterValue.FromValue = FromValue;
            Field.FilterValue.ToValue = ToValue = null;
            Field.FilterValue.IsEqual = IsEqual = Operation == Operations.GreaterThanOrEqual;
        }
        else if (Operation == Operations.LessThan || Operation == Operations.LessThanOrEqual)
        {
            if (autoSetValue)
            {
                // Example: Equal with SingleValue 7, switched to LessThanOrEqual, gives ToValue 7
                // and IsEqual true.
                var value = CoalesceNotNull(FromValue, SingleValue, ToValue);

                ToValue = value;
            }

            Field.FilterValue.SingleValue = SingleValue = null;
            Field.FilterValue.FromValue = FromValue = null;
            Field.FilterValue.ToValue = ToValue;
            Field.FilterValue.IsEqual = IsEqual = Operation == Operations.LessThanOrEqual;
        }
        else if (Operation == Operations.Between || Operation == Operations.BetweenOrEqual)
        {
            if (autoSetValue)
            {
                // Each bound tries its own old value, then SingleValue, then the opposite bound.
                // So GreaterThan with From 3, switched to Between, gives From 3 and To 3.
                var valueFrom = CoalesceNotNull(FromValue, SingleValue, ToValue);
                var valueTo = CoalesceNotNull(ToValue, SingleValue, FromValue);

                FromValue = valueFrom;
                ToValue = valueTo;
            }

            Field.FilterValue.SingleValue = SingleValue = null;
            Field.FilterValue.FromValue = FromValue;
            Field.FilterValue.ToValue = ToValue;
            Field.FilterValue.IsEqual = IsEqual = Operation == Operations.BetweenOrEqual;
        }
    }

    /// <summary>
    /// Returns the first non-null argument, or null when every argument is null.
    /// </summary>
    internal static object? CoalesceNotNull(params object?[] values)
    {
        return values.Where(x => x != null).FirstOrDefault();
    }
}
