/*
 * Yes/no filter editor with Equal as its only operation. It keeps a nullable SingleValue in step
 * with the field's filter value.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class BoolFilterValueViewModel : BaseFilterValueViewModel
{
    private bool? singleValue;

    public BoolFilterValueViewModel(DataViewField field)
        : base(field)
    {
        // Emits at once with the value OnSetField already read, then on every edit, and writes
        // each value back into the field.
        this
            .WhenAnyValue(x => x.SingleValue)
            .Subscribe(value =>
            {
                if (Field != null)
                    Field.FilterValue.SingleValue = value;
            });
    }

    [Reactive]
    public bool? SingleValue
    {
        get => singleValue;
        set => this.RaiseAndSetIfChanged(ref singleValue, value);
    }

    public override IReadOnlyList<Operations> GetSupportedOperations()
    {
        return new List<Operations>
        {
            Operations.Equal
        };
    }

    protected override void OnSetField(DataViewField field)
    {
        // A stored value that is not a bool reads as null.
        SingleValue = field.FilterValue.SingleValue as bool?;
    }
}
