/*
 * Common base for a filter editor bound to one DataViewField. It picks a starting operation from
 * the subclass's supported list and copies the field's current filter into the editor through
 * OnSetField. It repeats that copy whenever the field's single, from, to or equality values
 * change. Subclasses decide which operations they allow and how the field maps onto their own
 * properties.
 */
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

public abstract class BaseFilterValueViewModel : InitializedViewModel
{
    private Operations? operation;

    public BaseFilterValueViewModel(DataViewField field)
    {
        // GetSupportedOperations and OnSetField run here, before any subclass constructor body, so
        // overrides must not depend on state that body sets.
        var supportedOperations = GetSupportedOperations();

        // An empty list falls back to Equal; a one-entry list leaves CanChangeOperations false.
        Operation = supportedOperations.FirstOrDefault() ?? Operations.Equal;
        CanChangeOperations = supportedOperations.Count > 1;
        Field = field;
        OnSetField(field);

        this
            .WhenAnyValue(
                x => x.Field.FilterValue.SingleValue,
                x => x.Field.FilterValue.FromValue,
                x => x.Field.FilterValue.ToValue,
                x => x.Field.FilterValue.IsEqual)
            .DistinctUntilChanged()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
                OnSetField(field);
            })
            .DisposeWith(_disposables);
    }

    public DataViewField Field { get; }

    public bool CanChangeOperations { get; }

    [Reactive]
    public Operations? Operation
    {
        get => operation;
        set => this.RaiseAndSetIfChanged(ref operation, value);
    }

    public abstract IReadOnlyList<Operations> GetSupportedOperations();

    protected abstract void OnSetField(DataViewField field);

    public void Disable()
    {
        Field.FilterValue.Reset();
    }
}
