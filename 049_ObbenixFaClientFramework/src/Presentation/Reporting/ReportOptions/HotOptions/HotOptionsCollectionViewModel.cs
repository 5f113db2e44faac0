/*
 * Holds the hot options shown for one report. On construction it asks the report options for its
 * static hot options, exposes them as ActiveOptions, and creates an add-filter pill that reads
 * this collection's AvailableFilters. When the language changes it builds a new set, publishes it,
 * and then disposes the old set. On disposal it disposes whichever set is current.
 */
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.DataViews;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;

public class HotOptionsCollectionViewModel : ViewModel
{
    //---------------------------------------------------------------------
    private IReadOnlyList<BaseHotOptionViewModel> _staticHotOptions;

    //---------------------------------------------------------------------
    [Reactive]
    public IReadOnlyList<BaseHotOptionViewModel> ActiveOptions { get; private set; }

    //---------------------------------------------------------------------
    [Reactive]
    public IReadOnlyList<DataViewFilterViewModel> AvailableFilters { get; private set; }

    //---------------------------------------------------------------------
    [Reactive]
    public bool HasOptions { get; private set; }

    //---------------------------------------------------------------------
    private AddFilterOptionViewModel _addPill;

    //---------------------------------------------------------------------
    private readonly BaseReportOptionsViewModel _options;

    //---------------------------------------------------------------------
    public HotOptionsCollectionViewModel(BaseReportOptionsViewModel options)
    {
        _options = options;

        // The report options view model creates the instances; from here on this collection
        // disposes them.
        _staticHotOptions = options.CreateStaticHotOptions();

        // Ties the first set to Disposables so it is released when this view model is disposed.
        foreach (var hotOption in _staticHotOptions)
            hotOption.DisposeWith(Disposables);

        AvailableFilters = new List<DataViewFilterViewModel>();

        // The pill receives this instance so it can observe AvailableFilters; that list is
        // assigned just above, so the pill's first projection works on an empty list rather than
        // null.
        _addPill = new AddFilterOptionViewModel(options, this);
        _addPill.DisposeWith(Disposables);

        ActiveOptions = _staticHotOptions;
        // Evaluated once here; with the empty filter list it is true only if at least one static
        // option exists.
        HasOptions = _staticHotOptions.Count > 0 || AvailableFilters.Count > 0;
    }

    //---------------------------------------------------------------------
    protected override void OnLocalize()
    {
        base.OnLocalize();
        // New option instances are built so their titles and subtitles come out in the new
        // language.
        var newOptions = _options.CreateStaticHotOptions();
        ActiveOptions = newOptions;

        // The old set is disposed only after ActiveOptions has switched to the new one, so bound
        // views move off the old options before they are torn down.
        DisposeOptions();
        _staticHotOptions = newOptions;
    }

    //---------------------------------------------------------------------
    private void DisposeOptions()
    {
        foreach (var hotOption in _staticHotOptions)
            hotOption.Dispose();
    }

    //---------------------------------------------------------------------
    protected override void OnDisposing()
    {
        base.OnDisposing();
        DisposeOptions();
    }
}
