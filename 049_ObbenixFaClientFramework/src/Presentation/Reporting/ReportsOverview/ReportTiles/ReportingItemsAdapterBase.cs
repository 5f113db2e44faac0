using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;

/// <summary>
/// Base model for <see cref="ReportingItemsAdapterBase"/>
/// </summary>
public abstract class ReportingItemsAdapterBase : InitializedViewModel
{
    private readonly ObservableAsPropertyHelper<bool> _isCategoryAdministrationVisible;
    private readonly ObservableAsPropertyHelper<bool> _toolbarVisible;
    private readonly ObservableAsPropertyHelper<IReadOnlyList<CategoryItem>> _categories;
    private string? ActiveItemId;
    private CompositeDisposable _itemsDisposables;
    private readonly Subject<CloneResult> _itemCloned;

    /// <summary>
    /// Get items on refreshing. This method will call each time on refreshing
    /// </summary>
    /// <param name="cancellation"></param>
    /// <returns></returns>
    protected abstract Task<IReadOnlyList<ReportingTileItemBaseViewModel>> OnGetItems(CancellationToken cancellation);

    /// <summary>
    /// Get expression for visibility of administration on ui
    /// </summary>
    /// <returns></returns>
    protected abstract IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable();

    /// <summary>
    /// Get expression for toolbar visibility on ui
    /// </summary>
    /// <returns></returns>
    protected abstract IObservable<bool> OnGetToolbarVisibleObservable();

    protected ReportingItemsAdapterBase()
    {
        Items = Array.Empty<ReportingTileItemBaseViewModel>();
        _itemsDisposables = new CompositeDisposable();
        _itemCloned = new Subject<CloneResult>();
        // The result is an error message, or null on success or when the adapter is inactive.
        RefreshCommand = ReactiveCommand.CreateFromTask<string, string?>(id => RefreshTask(id)).HandleExceptions(this);
        ThrottleRefreshCommand = ReactiveCommand.Create<string, string>(x => x);
        // Refresh requests arriving in a burst load the items once; switching the adapter on loads them.
        ThrottleRefreshCommand.Throttle(TimeSpan.FromMilliseconds(100), RxApp.MainThreadScheduler)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(Disposables);
        this.WhenAnyValue(x => x.IsActive)
            .Where(isActive => isActive)
            .Select(_ => (string?)null)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(Disposables);
        FavoritesCommand = CreateActiveItemForwardingCommand<Unit>(vm => vm.FavoritesCommand);
        // These abstract members are called from the base constructor, so overrides run before any
        // derived constructor body and must not depend on derived fields.
        _isCategoryAdministrationVisible = OnGetIsCategoryAdministrationVisibleObservable()
            .ToProperty(this, x => x.CategoryAdministrationVisible)
            .DisposeWith(Disposables);
        _toolbarVisible = OnGetToolbarVisibleObservable().ToProperty(this, x => x.ToolBarVisible)
            .DisposeWith(Disposables);
        // Categories is recomputed each time the Items array is replaced. Changes inside a tile's
        // Category do not trigger it.
        _categories = this.WhenAnyValue(x => x.Items).Select(_ => GetUsedCategories())
            .ToProperty(this, x => x.Categories)
            .DisposeWith(Disposables);
    }


    [Reactive]
    public ReportingTileItemBaseViewModel? ActiveItem { get; set; }

    [Reactive]
    public bool IsActive { get; set; }

    [Reactive]
    public ReportingTileItemBaseViewModel[] Items { get; private set; }

    public bool CategoryAdministrationVisible => _isCategoryAdministrationVisible.Value;
    public bool ToolBarVisible => _toolbarVisible.Value;
    public IReadOnlyList<CategoryItem> Categories => _categories.Value;

    public ReactiveCommand<Unit, Unit> FavoritesCommand { get; }

    public ReactiveCommand<string, string?> RefreshCommand { get; }

    public ReactiveCommand<string, string> ThrottleRefreshCommand { get; }

    public IObservable<CloneResult> ItemCloned => _itemCloned;

    
    /// <summary>
    /// Create command from the execute command of the active item
    /// </summary>
    /// <param name="commandSelector"></param>
    /// <typeparam name="TResult"></typeparam>
    /// <returns></returns>
    private ReactiveCommand<Unit, TResult> CreateActiveItemForwardingCommand<TResult>(Func<ReportingTileItemBaseViewModel, ReactiveCommand<Unit, TResult>> commandSelector)
    {
        // The command stays disabled while no tile is selected.
        var canExecute = this.WhenAnyValue(x => x.ActiveItem).Select(x => x is not null);
        // Awaiting the forwarded command's observable yields its last value. The throw is only
        // reachable when ActiveItem turns null between the canExecute check and execution.
        var command = ReactiveCommand.CreateFromTask<TResult>(
            async () => await (ActiveItem switch
            {
                {} item => commandSelector(item)
                    .Execute().GetAwaiter(),
                _ => throw new ArgumentException("Item is not ReportingTileItemBaseViewModel")
            }),
            canExecute);
        command.DisposeWith(Disposables);
        return command;
    }

    private IReadOnlyList<CategoryItem> GetUsedCategories()
    {
        // Get distinct category items from items
        var items = Items ?? Array.Empty<ReportingTileItemBaseViewModel>();
        // OrderBy uses the default comparer of CategoryItem, so the sort follows that type's
        // comparison.
        var distinctCategoryValues = items.Select(i => i.Category).Where(c => c != CategoryItem.Empty).Distinct().OrderBy(name => name);

        // Build list with 'All' and 'Empty' items
        IEnumerable<CategoryItem> categories = new[] { CategoryItem.All }.Concat(distinctCategoryValues);
        // Empty is appended after the sorted categories only when some tile uses it; All always
        // comes first. With tiles in B, A and Empty, the list is All, A, B, Empty.
        if (items.Any(i => i.Category == CategoryItem.Empty))
        {
            categories = categories.Append(CategoryItem.Empty);
        }

        var list = new List<CategoryItem>();
        list.AddRange(categories);
        return list.AsReadOnly();
    }

    /// <summary>
    /// Refresh task with creating items
    /// </summary>
    /// <param name="id">Item id to set active item or null to select current item</param>
    /// <returns>
    /// Error message
    /// </returns>
    private async Task<string?> RefreshTask(string? id)
    {
        // An inactive adapter skips loading and reports no error, leaving Items and the selection
        // as they are.
        if (IsActive == false)
        {
            return null;
        }

        string? errorMessage = null;
        var oldItems = Items;
        var oldItemsDisposables = _itemsDisposables;
        try
        {
            Logger.LogInformation("Refreshing items in adapter {AdapterType}", GetType().Name);
            // Initialized is false while loading and is restored in finally, so it ends true even
            // when OnGetItems throws.
            Initialized = false;
            // Selection precedence: the explicit id, then ActiveItemId, then the current tile's
            // EntityId. An empty string means nothing is selected.
            id ??= ActiveItemId ?? ActiveItem?.EntityId ?? string.Empty;
            var itemViewModels = await OnGetItems(CancellationToken);

            // create new disposables for items
            CompositeDisposable itemsDisposables = new();
            // fill disposables for item viewModels
            foreach (var item in itemViewModels)
            {
                // Each tile is owned by the new disposable set and goes away with the next refresh
                // or with this adapter.
                item.SetParent(ParentModel);
                item.DisposeWith(itemsDisposables);
            }
            // set new disposables
            _itemsDisposables = itemsDisposables;

            // firstOrDefault doesn't break, if the id wasn't selected
            var currentActiveItem = string.IsNullOrEmpty(id) ? null : itemViewModels.FirstOrDefault(i => i.EntityId == id); 
            // Items is replaced before the old tiles are disposed in the finally block, so the
            // view never binds to a disposed tile; the active item is looked up among the new
            // tiles only.
            FillItems(itemViewModels.ToArray(), currentActiveItem);
        }
        catch (Exception e)
        {
            // A failed load leaves an empty list rather than the stale tiles, because the old
            // tiles are disposed in the finally block below.
            Items = Array.Empty<ReportingTileItemBaseViewModel>();
            ActiveItem = null;
            errorMessage = e.Message;
        }
        finally
        {
            // disposal old item view models after changing Items array
            foreach (var vm in oldItems)
            {
                vm.Dispose();
            }
            // Runs on success and on failure. On failure _itemsDisposables was never replaced, so
            // this disposes the live set.
            oldItemsDisposables.Dispose();
            Initialized = true;
        }

        return errorMessage;
    }

    /// <summary>
    /// Dispose item disposables when dispose object
    /// </summary>
    protected override void OnDisposing()
    {
        base.OnDisposing();
        // Disposes the tiles of the latest load; earlier sets were already disposed during
        // refresh.
        _itemsDisposables.Dispose();
    }


    /// <summary>
    /// Keeps the requested tile, or else the current ActiveItem, only if that exact instance is in
    /// the new array. Otherwise the selection is cleared, since reference equality drops every old
    /// tile.
    /// </summary>
    private void FillItems(ReportingTileItemBaseViewModel[] items, ReportingTileItemBaseViewModel? activeItem = null)
    {
        Items = items;
        activeItem ??= ActiveItem;
        if (activeItem != null && items.Contains(activeItem))
        {
            ActiveItem = activeItem;
            return;
        }

        ActiveItem = null;
    }

}
