/*
 * Holds the filter rows for a data view state and the list of field names no row has claimed yet.
 * Each new DataViewState rebuilds both lists from the fields' enabled flags; rows then call back
 * into UseFilter, UnuseFilter and RemoveFilter. Both lists are replaced with new instances rather
 * than edited, so the [Reactive] properties notify the rows and views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews;

public class FilteringViewModel : ViewModel
{
    [Reactive]
    internal IReadOnlyList<string>? AvailableFilters { get; private set; }

    [Reactive]
    public IReadOnlyList<FilterViewModel>? UsedFilters { get; private set; }

    [Reactive]
    public DataViewState? DataViewState { get; set; }

    public ReactiveCommand<Unit, Unit> AddEmptyFilter { get; }
    public ReactiveCommand<Unit, Unit> SaveCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public bool CloseOnOuterClick => false;

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
        this

            .WhenAnyValue(x => x.DataViewState)
            .WhereNotNull()
            .Subscribe(state =>
            {
                // Enabled fields get a row in field order, while disabled fields are prepended to
                // AvailableFilters, so fields A, B, C with only B enabled give one row for B and
                // available names [C, A].
                var oldDataView = state.CurrentDataView;
                AvailableFilters = [];
                UsedFilters = [];

                foreach (var field in oldDataView.Fields)
                {
                    if (field.FilterValue.Enabled)
                        AddFilter(field);
                    else
                        UnuseFilter(field);
                }
            });
    }

    internal void AddFilter(DataViewField? filter)
    {
        var filterVm = new FilterViewModel(this, filter?.Name).ConfigureParent(this);
        UsedFilters = [..UsedFilters, filterVm]; 
    }

    internal void RemoveFilter(FilterViewModel filter)
    {
        // Rows are matched by reference.
        UsedFilters = [..UsedFilters!.Where(f => f != filter)];
    }

    internal void UseFilter(DataViewField filter)
    {
        // Removes every entry equal to the field's name.
        AvailableFilters = [..AvailableFilters!.Where(f => f != filter?.Name)];
    }

    internal void UnuseFilter(DataViewField filter)
    {
        AvailableFilters = [filter.Name, ..AvailableFilters!];
    }

    private async Task SaveCommandImplementation(CancellationToken ct)
    {
        if (DataViewState == null) return;

        await this
            .GetRequiredService<IDataViewService>()
            .SaveDataViewState(DataViewState, ct);
        
        // The view model is closed only after the save completes; if saving throws, it stays open.
        this.CloseViewModel();
    }

    private void AddEmptyFilterImplementation()
    {
        // A row with a null name has no field or editor until a name is chosen.
        AddFilter(null);
    }
}
