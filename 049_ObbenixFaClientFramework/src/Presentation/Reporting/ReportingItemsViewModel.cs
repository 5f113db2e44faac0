/*
 * A tile-list view model that mirrors whichever report adapter is currently assigned. Items, the
 * active item, flags and categories are read from that adapter, and the streams switch whenever
 * the adapter is replaced, falling back to defaults while none is set. Activation sets up two-way
 * syncing of the active item, marks only the current adapter as active and passes the parent model
 * down to it. Opening first selects the adapter's tab in a module overview, then hands the active
 * item to OnItemOpen if set, otherwise runs the item's own open command.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting;

public class ReportingItemsViewModel : TileControlViewModel
{
    /// <summary>
    /// Holds the previously seen adapter so it can be marked inactive when Adapter changes.
    /// </summary>
    private ReportsOverview.ReportTiles.ReportingItemsAdapterBase activeAdapter;
    private readonly ObservableAsPropertyHelper<bool> _isCategoryAdministrationVisible;
    private readonly ObservableAsPropertyHelper<IReadOnlyList<CategoryItem>> _categories;
    private readonly ObservableAsPropertyHelper<bool> _toolbarVisible;

    protected override bool AutoInitialize => false;
    public Action<ReportsOverview.ReportTiles.ReportingTileItemBaseViewModel>? OnItemOpen { get; set; }

    [Reactive]
    public ReportsOverview.ReportTiles.ReportingItemsAdapterBase Adapter { get; set; }

    public bool CategoryAdministrationVisible => _isCategoryAdministrationVisible.Value;
    public IReadOnlyList<CategoryItem> Categories => _categories.Value;
    public bool ToolBarVisible => _toolbarVisible.Value;
    public bool AutoFillItems { get; set; } = true;

    public ReportingItemsViewModel()
    {
        OwnsItems = false;
        // These helpers follow the current adapter and show false or an empty list while Adapter
        // is null. They are tied to Disposables rather than to the activation scope, so they
        // outlive each activation.
        _isCategoryAdministrationVisible = this.FromAdapter(a => a.WhenAnyValue(x => x.CategoryAdministrationVisible), false)
            .ToProperty(this, x => x.CategoryAdministrationVisible)
            .DisposeWith(Disposables);
        _toolbarVisible = this.FromAdapter(a => a.WhenAnyValue(x => x.ToolBarVisible), false)
            .ToProperty(this, x => x.ToolBarVisible)
            .DisposeWith(Disposables);
        _categories = this.FromAdapter(a => a.WhenAnyValue(x => x.Categories), [])
            .ToProperty(this, x => x.Categories)
            .DisposeWith(Disposables);
        // Runs the current adapter's favorites command.
        FavoritesCommand = CreateAdapterCommand(a => a.FavoritesCommand);
    }
    protected override void OnWhenParentActivated(CompositeDisposable disposable)
    {
        base.OnWhenParentActivated(disposable);
        // Switch drops the replaced adapter's stream, so Initialized reflects only the current
        // adapter.
        this.WhenAnyValue(x => x.Adapter)
            .Select(adapter => adapter is not null
                ? adapter.WhenAnyValue(a => a.Initialized)
                : Observable.Return(false))
            .Switch()
            .BindTo(this, x => x.Initialized)
            .DisposeWith(disposable);
        this.WhenAnyValue(vm => vm.Adapter)
            .Subscribe(adapter =>
            {
                // Example: changing from adapter A to B sets A.IsActive false, then B true.
                // Setting null only deactivates the previous adapter.
                if (activeAdapter is not null && activeAdapter != adapter)
                    activeAdapter.IsActive = false;
                activeAdapter = adapter;
                if (adapter is not null)
                    adapter.IsActive = true;
            })
            .DisposeWith(disposable);
        this.WhenAnyValue(vm => vm.ParentModel)
            .WhereNotNull()
            .Subscribe(x =>
            {
                // Runs only when ParentModel changes, so an adapter assigned later does not
                // receive SetParent from here.
                if (Adapter is not null) Adapter.SetParent(x);
            })
            .DisposeWith(disposable);
        // The length check and the element-wise comparison make sure Items is reassigned only when
        // the contents differ.
        this.FromAdapter(a => a.WhenAnyValue(x => x.Items), [])
            .Subscribe(x => { if (x.Length != Items.Length || !x.SequenceEqual(Items)) Items = x; })
            .DisposeWith(disposable);
        this.FromAdapter(a => a.WhenAnyValue(x => x.ActiveItem), null)
            .Subscribe(x =>
            {
                // The equality check stops the two-way sync with the subscription below from
                // echoing the same value back and forth.
                if (ActiveItem != x) ActiveItem = x;
            })
            .DisposeWith(disposable);
        this.WhenAnyValue(x => x.ActiveItem)
            .Subscribe(activeItem =>
            {
                // A local active item that is not a ReportingTileItemBaseViewModel reaches the
                // adapter as null.
                if (Adapter is not null)
                    Adapter.ActiveItem = activeItem as ReportsOverview.ReportTiles.ReportingTileItemBaseViewModel;
            })
            .DisposeWith(disposable);
        this.FromAdapter(a => a.WhenAnyValue(x => x.ActiveItem), null)
            .Subscribe(x => ActiveItem = x)
            .DisposeWith(disposable);
    }
    protected override void OnOpenCommand()
    {
        if (ParentModel is ModuleOverviewViewModel moduleOverview && Adapter is not null)
        {
            // Finds the tab whose Tag is this adapter. If there is no match, the selection is left
            // unchanged.
            var tab = moduleOverview.TabViewModel.Tabs.FirstOrDefault(t => t.Tag == Adapter);
            if (tab is not null) moduleOverview.TabViewModel.SelectedTab = tab.Name;
        }

        if (OnItemOpen is not null && Adapter?.ActiveItem is not null)
        {
            // Returning here keeps the item's own OpenCommand from also running.
            OnItemOpen(Adapter.ActiveItem);
            return;
        }

        if (Adapter?.ActiveItem is not null)
        {
            Adapter.ActiveItem.OpenCommand.Execute().Subscribe().DisposeWith(Disposables);
        }
    }

    /// <summary>
    /// Re-selects the stream on each Adapter change, and Switch unsubscribes from the old one. A
    /// null adapter yields a single default value.
    /// </summary>
    private IObservable<T> FromAdapter<T>(Func<ReportsOverview.ReportTiles.ReportingItemsAdapterBase, IObservable<T>> adapterSelector, T defaultValue)
    {
        return this.WhenAnyValue(x => x.Adapter)
            .Select(adapter => adapter is not null ? adapterSelector(adapter) : Observable.Return(defaultValue))
            .Switch();
    }

    private ReactiveCommand<Unit, Unit> CreateAdapterCommand(Func<ReportsOverview.ReportTiles.ReportingItemsAdapterBase, ReactiveCommand<Unit, Unit>> commandSelector)
    {
        var canExecute = this.FromAdapter(adapter => adapter is not null ? commandSelector(adapter).CanExecute : Observable.Return(false), false)
            .StartWith(false);
        // Reads Adapter once per execution and runs that adapter's command. With no adapter, it
        // completes without emitting.
        return ReactiveCommand.CreateFromObservable(() => this.WhenAnyValue(x => x.Adapter).Take(1).SelectMany(adapter => adapter is not null ? commandSelector(adapter).Execute() : Observable.Empty<Unit>()), canExecute);
    }

    public void UseReportItem(ReportItemViewModel report)
    {
        // Sends this view model's id together with the chosen report.
        this.SendMessage(new UseReportItemMessage(ViewModelId, report));
    }
}
