/*
 * Backs one filter row: the user picks a field name, and the row claims that field from the parent
 * FilteringViewModel and builds a value editor for it. Claiming and releasing go through the
 * parent's UseFilter and UnuseFilter, which keep its list of unclaimed names, and removal goes
 * through RemoveFilter. Operation is kept in step with the editor in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews;

public class FilterViewModel : ViewModelBase
{
    private DataViewField? _field;
    private readonly FilteringViewModel _filteringVm;
    private readonly ObservableAsPropertyHelper<IReadOnlyList<string>?> _availableFilters;
    private readonly ObservableAsPropertyHelper<bool> _isFirstFilter;

    public IReadOnlyList<string>? AvailableFilters => _availableFilters.Value;
    public bool IsFirstFilter => _isFirstFilter.Value;

    public ReactiveCommand<Unit, Unit> Remove { get; }

    [Reactive]
    public BaseFilterValueViewModel? FilterValue { get; private set; }

    [Reactive]
    public string? FieldName { get; set; }

    [Reactive]
    public Operations Operation { get; set; }

    [Reactive]
    public bool CanChangeOperation { get; set; }

    public FilterViewModel(FilteringViewModel filteringVm, string? name)
    {
        FieldName = name;
        _filteringVm = filteringVm;
        CanChangeOperation = false;

        // The parent's list omits names claimed by rows, so this row appends its own name to keep
        // its current choice selectable; parent [B, C] with FieldName A gives [B, C, A].
        _availableFilters = _filteringVm
            .WhenAnyValue(x => x.AvailableFilters)  
            .WhereNotNull()
            .Select(x =>
            {
                if (FieldName != null)
                {
                    IReadOnlyList<string> resultList = x.Append(FieldName).ToList();
                    return resultList;
                }

                return x;
            })
            .ToProperty(this, x => x.AvailableFilters);

        _isFirstFilter = _filteringVm
            .WhenAnyValue(x => x.UsedFilters)  
            .WhereNotNull()
            .Select(x => x.FirstOrDefault() == this)
            .ToProperty(this, x => x.IsFirstFilter);

        Remove = ReactiveCommand.Create(() =>
        {
            // The field is handed back and its editor disabled before the row leaves the parent's
            // list; a row with no field is only removed.
            if (_field != null)
            {
                _filteringVm.UnuseFilter(_field);
                FilterValue?.Disable();
                FilterValue = null;
            }
            _filteringVm.RemoveFilter(this);
        });

        this
            .WhenAnyValue(x => x.FieldName)
            .Subscribe(name =>
            {
                // The previous field's name returns to the parent's list before the new one is
                // taken.
                if (_field != null)
                {
                    _filteringVm.UnuseFilter(_field);
                    FilterValue?.Disable();
                    FilterValue = null;
                }

                // No current data view state or no matching name leaves the row without a field
                // and editor; more than one field with the name makes SingleOrDefault throw.
                _field = _filteringVm.DataViewState?.CurrentDataView.Fields.SingleOrDefault(f => f.Name == name);
                if (_field != null)
                {
                    _filteringVm.UseFilter(_field);
                    FilterValue = _field.ValueType.GetViewModel(_field);
                }
            })
            .DisposeWith(Disposables);

        this
            .WhenAnyValue(x => x.Operation)
            .WhereNotNull()
            .Subscribe(operation =>
            {
                if (FilterValue != null)
                {
                    FilterValue.Operation = operation;
                }
            })
            .DisposeWith(Disposables);

        this

            .WhenAnyValue(x => x.FilterValue)
            .WhereNotNull()
            .Subscribe(x =>
            {
                // A new editor supplies its operation to the row; later changes to Operation flow
                // back to the editor through the subscription above.
                Operation = x.Operation;
            })
            .DisposeWith(Disposables);

        this
            .WhenAnyValue(x => x.Operation, x => x.FilterValue)
            .Subscribe(_ =>
            {
                // Without an editor the operation cannot be changed.
                CanChangeOperation = FilterValue?.CanChangeOperations ?? false;
            })
            .DisposeWith(Disposables);
    }
}
