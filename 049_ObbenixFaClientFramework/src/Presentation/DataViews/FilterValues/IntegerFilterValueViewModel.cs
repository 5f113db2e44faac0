/*
 * Whole-number filter editor that offers only Equal. SingleValue mirrors the field's filter value
 * in both directions.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public class IntegerFilterValueViewModel : BaseFilterValueViewModel
{
    private int? singleValue;

    public IntegerFilterValueViewModel(DataViewField field)
        : base(field)
    {
        // Emits the current value immediately and then on each change, pushing it into the field.
        // The subscription ends with the inherited _disposables.
        this
            .WhenAnyValue(x => x.SingleValue)
            .Subscribe(value =>
            {
                if (Field != null)
                    Field.FilterValue.SingleValue = value;
            })
            .DisposeWith(_disposables);
    }

    [Reactive]
    public int? SingleValue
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
        // A stored value that is not a boxed int, such as a long or a string, reads as null.
        SingleValue = field.FilterValue.SingleValue as int?;
    }
}
