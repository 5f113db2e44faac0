/*
 * Lets the user pick one data view for a fixed data view type and loads that view's state. Setting
 * DataViewId runs CreateDataViewState, which asks IDataViewService for a new state; the state's
 * lists and current view are then copied into the bound properties. Choosing a CurrentDataViewInfo
 * writes its Id back to DataViewId, and the _locked flag keeps the copy made during loading from
 * starting a second load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions;

namespace Obbenix.Fa.Client.Framework.Presentation.DataViews;

public class FilterSelectionViewModel : InitializedViewModel
{
    private IDataViewService DataViewService => this.GetRequiredService<IDataViewService>();
    /// <summary>
    /// Set while CreateDataViewState runs for a DataViewId change, so that filling
    /// CurrentDataViewInfo from the new state is not fed back into DataViewId.
    /// </summary>
    private bool _locked;

    [Reactive]
    public DataViewState? DataViewState { get; private set; }

    [Reactive]
    public IReadOnlyList<DataViewInfo>? DataViews { get; private set; }

    [Reactive]
    public Guid? DataViewId { get; set; }

    [Reactive]
    public DataViewInfo? CurrentDataViewInfo { get; set; }

    [Reactive]
    public DataView? DataView { get; private set; }

    [Reactive]
    public DataViewType? DataViewType { get; private set; }

    public ReactiveCommand<Unit, Unit> ShowDataView { get; }
    private ReactiveCommand<Guid, DataViewState> CreateDataViewState { get; }

    public FilterSelectionViewModel(DataViewType dataViewType)
    {
        // Initialize the ViewModel
        Initialized = false;
        DataViewType = dataViewType;

        CreateDataViewState = ReactiveCommand
            .CreateFromTask<Guid, DataViewState>(async id =>
            {
                DataViewState? state = null;
                // With DataViewType.NONE the service is not called and DataViewState becomes null,
                // so the WhereNotNull below leaves the previous lists in place.
                if (DataViewType != DataViewType.NONE)
                {
                    state = await DataViewService.CreateDataViewState(id, DataViewType, CancellationToken);
                }

                DataViewState = state;
                return state!;
            })
            .HandleExceptions(this, true, true);

        // Initialized turns true on the first result the command yields, including the null result
        // for NONE.
        CreateDataViewState
            .Subscribe(_ =>
            {
                Initialized = true;
            })
            .DisposeWith(Disposables);

        ShowDataView = ReactiveCommand
            .Create(() =>
            {
                this.SendMessage(new ShowDataViewMessage(ViewModelId));
            });

        this

            .WhenAnyValue(x => x.DataViewState)
            .WhereNotNull()
            .Subscribe(state =>
            {
                this.DataViews = state.AllDataViews;
                DataView = state.CurrentDataView;
                CurrentDataViewInfo = state.CurrentDataViewInfo;
            });

        // WhenAnyValue emits the current value on subscription, so a load with Guid.Empty starts
        // in the constructor before any view is chosen.
        this

            .WhenAnyValue(x => x.DataViewId)
            .Subscribe(x =>
            {
                _locked = true;
                CreateDataViewState
                    .Execute(x ?? Guid.Empty)
                    .Subscribe(_ =>
                    {
                        // The lock is released when the command yields a result or fails, so a
                        // failed creation does not leave it set.
                        _locked = false;
                    }, _ => _locked = false);
            });

        this
            .WhenAnyValue(x => x.CurrentDataViewInfo)
            .Where(x => x != null && !_locked)
            .Subscribe(x =>
            {
                DataViewId = x!.Id;
            });
    }
}
