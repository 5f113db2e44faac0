/*
 * Shows the user's cockpits as tiles that can be filtered by a tab ("all" or "favorites") and by
 * category, and opens dashboards and settings flyouts for them. RefreshCommand runs LoadCockpits,
 * which fetches categories and cockpits, restores the tab and category choice, and returns the
 * list that becomes Cockpits; each new value triggers FillItems, which rebuilds tiles through
 * OnFillItems. The flags _lockFillItems, _isFavoriteAction and _isForcingCategory are shared
 * across these methods and the reactive subscriptions, so tiles are not rebuilt while the
 * selection is being changed in code. Tenant changes and settings or category messages all lead
 * back to RefreshCommand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings.AssignTenants;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit;

public class CockpitOverviewViewModel : ModuleOverviewViewModel
{
    /// <summary>
    /// Fed by RefreshCommand through ToProperty in the constructor, so Cockpits keeps its default
    /// value until the first load completes; OnFillItems treats that as null and returns no tiles.
    /// </summary>
    private readonly ObservableAsPropertyHelper<BindingList<Model.CockpitModel>> _cockpits;
    /// <summary>
    /// The category administration flyout that is currently open. OpenCategoryAdministration does
    /// nothing while this is set, and a CockpitCategoryCloseMessage from the same view model clears
    /// it.
    /// </summary>
    private CockpitCategorySettingsViewModel? _cockpitCategoryVm;
    /// <summary>
    /// When set, LoadCockpits keeps the current tab and category instead of restoring them, the tab
    /// handler ignores tab changes, and the category subscription forces All. A 500 ms timer at the
    /// end of LoadCockpits clears it.
    /// </summary>
    private bool _isFavoriteAction;
    /// <summary>
    /// Set only around assignments of SelectedCategory made in code, so the category subscription
    /// in OnWhenActivated skips the notification caused by its own assignment.
    /// </summary>
    private bool _isForcingCategory;
    private CurrentContextAcessor CurrentContextAcessor => this.GetRequiredService<CurrentContextAcessor>();
    private ReactiveCommand<Unit, Unit> OpenDashboardCommand { get; }
    public ReactiveCommand<Unit, Unit> BalanceCockpitSettingCommand { get; }
    public ReactiveCommand<Unit, Unit> CostCenterCockpitSettingCommand { get; }
    public ReactiveCommand<Unit, Unit> CategoryAdministrationCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenItemCommand { get; }
    public ReactiveCommand<Unit, Unit> CloneItemCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteItemCommand { get; set; }
    public ReactiveCommand<Unit, Unit> AssignItemCommand { get; }
    public ReactiveCommand<Unit, Unit> SettingsItemCommand { get; }
    public ReactiveCommand<Unit, Unit> AddToFavouritesCommand { get; }
    public ReactiveCommand<Unit, Unit> RemoveFromFavoritesCommand { get; }
    public ReactiveCommand<Unit, BindingList<Model.CockpitModel>> RefreshCommand { get; }
    public BindingList<Model.CockpitModel> Cockpits => _cockpits.Value;

    private ICockpitService _cockpitService => this.GetRequiredService<ICockpitService>();
    private ICockpitCategoriesService _categoryService => this.GetRequiredService<ICockpitCategoriesService>();

    public override string HeaderTitle => "Cockpit";

    /// <summary>
    /// Starts true so FillItems does nothing until the first LoadCockpits has finished.
    /// LoadCockpits sets it again while it changes tab and category, so those changes do not
    /// rebuild tiles from the old list.
    /// </summary>
    private bool _lockFillItems = true;
    /// <summary>
    /// Makes the first LoadCockpits select the "all" tab whatever was selected before.
    /// </summary>
    private bool _isInitialLoad = true;
    /// <summary>
    /// Lets OnFillItems tell when the favorites tab has just been entered, so it resets the
    /// category only on that switch and not on every fill.
    /// </summary>
    private string _previousTab = string.Empty;
    /// <summary>
    /// All, followed by the assigned categories sorted by name, as rebuilt by each LoadCockpits.
    /// The tab handler and LoadCockpits use it to restore or narrow CategoriesViewModel.Categories.
    /// </summary>
    private CategoryItem[] _allCategories = [];

    public CockpitOverviewViewModel() : base(true)
    {
        this.WhenAnyValue(x => x.TileControlViewModel.ActiveItem)
            .Select(x => true);
        TileControlViewModel.WhenAnyValue(x => x.ActiveItem);
        // Opens CockpitSettingsViewModel for Guid.Empty in a flyout. The cockpit command handlers
        // below send their view model the same way, through a SideSettingsMessage in flyout mode.
        BalanceCockpitSettingCommand = ReactiveCommand.Create(() =>
            {
                var transactionSettings = new CockpitSettingsViewModel(Guid.Empty, false, false).SetParent(this);
                this.SendMessage(new SideSettingsMessage(transactionSettings, SettingsPresentationMode.Flyout));
            })
            .HandleExceptions(this);

        CostCenterCockpitSettingCommand = ReactiveCommand.Create(() => {
                var costCenterSettings = new CostCenterCockpitSettingsViewModel().SetParent(this);
                this.SendMessage(new SideSettingsMessage(costCenterSettings, SettingsPresentationMode.Flyout));
        })
            .HandleExceptions(this);

        // Routed through OpenCategoryAdministration, so a second click while the flyout is open
        // does nothing.
        CategoryAdministrationCommand = ReactiveCommand.Create(OpenCategoryAdministration)
            .HandleExceptions(this);
        // A null canExecute leaves the command enabled except while a load is running. Errors are
        // passed to HandleExceptions, and no value is produced.
        RefreshCommand = ReactiveCommand.CreateFromTask(LoadCockpits, null)
            .HandleExceptions(this);

        // Each successful refresh result replaces Cockpits and raises its change. The Cockpits
        // subscription in OnWhenActivated turns that change into FillItems.
        _cockpits = RefreshCommand.ToProperty(this, x => x.Cockpits, false);

        // TileControlViewModel.OpenCommand invokes this. A tile Id that is not a GUID is ignored.
        // A GUID that is missing from Cockpits makes First throw, and HandleExceptions catches it.
        // Only the CostCenter and Balance types open a dashboard; any other type does nothing.
        OpenDashboardCommand = ReactiveCommand.Create(() =>
            {
                ArgumentNullException.ThrowIfNull(TileControlViewModel.ActiveItem, "activeItem");

                if (!Guid.TryParse(TileControlViewModel.ActiveItem.Id, out var cockpitId))
                {
                    return;
                }

                var cockpit = Cockpits!.First(x => x.Id == cockpitId);
                if (cockpit.CockpitType == CockpitTypes.CostCenter)
                {
                    // The item view model receives the tile's SubTitle first and then its Title,
                    // in that order, plus the cockpit id. ParentModel is passed on so the
                    // dashboard sits under the same parent.
                    var costCenterDashboardVm = new CostCenterCockpitDashboardViewModel(new CostCenterItemViewModel(
                            TileControlViewModel.ActiveItem.SubTitle,
                            TileControlViewModel.ActiveItem.Title,
                            cockpitId))
                        { ParentModel = ParentModel };
                    this.NavigateModel(costCenterDashboardVm);
                }

                if (cockpit.CockpitType == CockpitTypes.Balance)
                {
                    var balanceDashboardVm = new BalanceCockpitDashboardViewModel(new BalanceItemViewModel(
                            TileControlViewModel.ActiveItem.SubTitle,
                            TileControlViewModel.ActiveItem.Title,
                            cockpitId))
                        { ParentModel = ParentModel };
                    this.NavigateModel(balanceDashboardVm);
                }
            })
            .HandleExceptions(this);

        // Does the same steps as OpenDashboardCommand, but as a public command the view can bind
        // to directly instead of going through the tile's open action.
        OpenItemCommand = ReactiveCommand.Create(() =>
            {
                ArgumentNullException.ThrowIfNull(TileControlViewModel.ActiveItem, "activeItem");

                if (!Guid.TryParse(TileControlViewModel.ActiveItem.Id, out var cockpitId))
                {
                    return;
                }

                var cockpit = Cockpits!.First(x => x.Id == cockpitId);
                if (cockpit.CockpitType == CockpitTypes.CostCenter)
                {
                    var costCenterDashboardVm = new CostCenterCockpitDashboardViewModel(new CostCenterItemViewModel(
                            TileControlViewModel.ActiveItem.SubTitle,
                            TileControlViewModel.ActiveItem.Title,
                            cockpitId))
                        { ParentModel = ParentModel };
                    this.NavigateModel(costCenterDashboardVm);
                }

                if (cockpit.CockpitType == CockpitTypes.Balance)
                {
                    var balanceDashboardVm = new BalanceCockpitDashboardViewModel(new BalanceItemViewModel(
                            TileControlViewModel.ActiveItem.SubTitle,
                            TileControlViewModel.ActiveItem.Title,
                            cockpitId))
                        { ParentModel = ParentModel };
                    this.NavigateModel(balanceDashboardVm);
                }
            })
            .HandleExceptions(this);

        // Follows IsAdmin. Only AssignItemCommand uses it as its canExecute.
        var canManageCockpit = this.WhenAnyValue(x => x.IsAdmin);

        // Looks up the active cockpit's type in Cockpits and opens the matching settings view
        // model with the clone flag set. The placeholder ViewModelBase is sent unchanged when the
        // type is neither CostCenter nor Balance.
        CloneItemCommand = ReactiveCommand.Create(() =>
            {
                ArgumentNullException.ThrowIfNull(TileControlViewModel.ActiveItem, "activeItem");

                if (!Guid.TryParse(TileControlViewModel.ActiveItem.Id, out var cockpitId))
                {
                    return;
                }

                var cockpitType = Cockpits!.First(w => w.Id == cockpitId).CockpitType;
                var settingsVm = new ViewModelBase();
                if (cockpitType == CockpitTypes.CostCenter)
                {
                    settingsVm = new CostCenterCockpitSettingsViewModel(cockpitId, true).SetParent(this);
                }

                if (cockpitType == CockpitTypes.Balance)
                {
                    settingsVm = new CockpitSettingsViewModel(cockpitId, true, true).SetParent(this);
                }

                this.SendMessage(new SideSettingsMessage(settingsVm, SettingsPresentationMode.Flyout));
            })
            .HandleExceptions(this);

        // Enables delete only when a tile with an Id is active and the cockpit with that Id is not
        // a default cockpit. For example, selecting a tile whose cockpit has IsDefault true gives
        // false, and the command is disabled.
        var canDeleteCockpit = this.WhenAnyValue(x => x.TileControlViewModel.ActiveItem)
            .Select(x => x != null &&
                         !string.IsNullOrEmpty(x.Id) &&
                         !Cockpits!.FirstOrDefault(c => c.Id == Guid.Parse(x.Id))!.IsDefault);

        // Deletes on the server, then starts a refresh without awaiting it. It also removes the
        // entry from the current list and refills the tiles at once, so the tile disappears before
        // the reload returns. Calling TileControlViewModel.FillItems directly bypasses the
        // _lockFillItems check in the FillItems override.
        DeleteItemCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var guid = await DeleteCockpit();

                var id = guid;

                RefreshCommand.Execute().Subscribe().DisposeWith(this._disposables);

                var index = Cockpits!.ToList().FindIndex(x => x.Id == id);
                Cockpits.RemoveAt(index);
                Cockpits.ResetBindings();

                this.TileControlViewModel.FillItems(OnFillItems());
            }, canDeleteCockpit)
            .HandleExceptions(this);

        // Opens the tenant assignment flyout for the active cockpit, passing the cockpit type from
        // the local list. The command is enabled only while IsAdmin is true.
        AssignItemCommand = ReactiveCommand.Create(() =>
            {
                var currentCockpit = this.TileControlViewModel?.ActiveItem;
                var id = Guid.Parse(currentCockpit!.Id);
                var cockpitType = Cockpits!.First(x => x.Id == id).CockpitType;
                var assignTenantsVm = new AssignTenantsToCockpitViewModel(id, cockpitType).SetParent(this);
                this.SendMessage(new SideSettingsMessage(assignTenantsVm, SettingsPresentationMode.Flyout));
            }, canManageCockpit)
            .HandleExceptions(this);

        // Asks the service for the cockpit type instead of reading Cockpits. Balance opens
        // CockpitSettingsViewModel; every other type opens the cost center settings.
        SettingsItemCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var currentCockpit = this.TileControlViewModel?.ActiveItem;
                var cockpitType = await _cockpitService.GetCockpitType(Guid.Parse(currentCockpit!.Id), CancellationToken);

                ViewModelBase settingVm;

                if (cockpitType == CockpitTypes.Balance)
                {
                    settingVm = new CockpitSettingsViewModel(Guid.Parse(currentCockpit.Id), false, true).SetParent(this);
                }
                else
                {
                    settingVm = new CostCenterCockpitSettingsViewModel(Guid.Parse(currentCockpit.Id)).SetParent(this);
                }

                this.SendMessage(new SideSettingsMessage(settingVm, SettingsPresentationMode.Flyout));
            })
            .HandleExceptions(this);

        // Enabled only when the active tile reports CanAddToFavourites. On success, a subscription
        // in OnWhenActivated marks the tile as a favorite. Neither the model in Cockpits nor a
        // reload is touched here.
        AddToFavouritesCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var cockpitId = Guid.Parse(this.TileControlViewModel?.ActiveItem!.Id);
                await _cockpitService.AddToFavorites(cockpitId, CancellationToken);
            },
            this.WhenAnyValue(x => x.TileControlViewModel.ActiveItem)
                .Select(x => x != null && x.CanAddToFavourites))
                .HandleExceptions(this);

        // The opposite of AddToFavouritesCommand: enabled by CanRemoveFromFavorites, and on
        // success the tile's Favorite is cleared in OnWhenActivated.
        RemoveFromFavoritesCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                var cockpitId = Guid.Parse(this.TileControlViewModel?.ActiveItem!.Id);
                await _cockpitService.DeleteFromFavorites(cockpitId, CancellationToken);
            },
            this.WhenAnyValue(x => x.TileControlViewModel.ActiveItem)
                .Select(x => x != null && x.CanRemoveFromFavorites))
            .HandleExceptions(this);

        // Replaces the tile control's favorite toggle with FavoritesTask, enabled whenever any
        // tile is active.
        this.TileControlViewModel.FavoritesCommand
            = ReactiveCommand.CreateFromTask(FavoritesTask,
                    this.WhenAnyValue(x => x.TileControlViewModel.ActiveItem)
                        .Select(x => x != null))
                .HandleExceptions(this);
    }

    /// <summary>
    /// Each subscription below is added to the activation's disposables, so all of them end when
    /// the view deactivates.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // FillItems returns at once while _lockFillItems is true, so a new list only becomes tiles
        // after LoadCockpits has released the lock.
        this.WhenAnyValue(x => x.Cockpits)
            .Subscribe(_ => { FillItems(); })
            .DisposeWith(disposables);

        // While a favorite action is running, any category other than All is put back to All.
        // Because the flag is raised around the assignment, the nested notification passes through
        // without acting.
        CategoriesViewModel.WhenAnyValue(x => x.SelectedCategory)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(category =>
            {
                if (_isFavoriteAction && !_isForcingCategory && category != CategoryItem.All)
                {
                    _isForcingCategory = true;
                    CategoriesViewModel.SelectedCategory = CategoryItem.All;
                    _isForcingCategory = false;
                }
            })
            .DisposeWith(disposables);

        // Watches the context accessor, then its AppContext, then that context's CurrentTenant.
        // Switch drops the inner streams of a replaced object, so only the current tenant is
        // observed. WhenAnyValue also emits the current value, so activation itself starts a load.
        this.WhenAnyValue(x => x.CurrentContextAcessor)
            .WhereNotNull()
            .Select(c => c.WhenAnyValue(w => w.AppContext))
            .Switch()
            .Select(s => s.WhenAnyValue(w => w.CurrentTenant))
            .Switch()
            .Subscribe(x => { Refresh(); })
            .DisposeWith(disposables);

        // Opening a tile goes through OpenDashboardCommand.
        TileControlViewModel.OpenCommand
            .InvokeCommand(OpenDashboardCommand)
            .DisposeWith(disposables);

        // The command emits only after AddToFavorites succeeds, so the star changes only for a
        // completed call.
        AddToFavouritesCommand
            .Subscribe(_ =>
            {
                if (TileControlViewModel.ActiveItem != null)
                {
                    TileControlViewModel.ActiveItem.Favorite = true;
                }
            })
            .DisposeWith(disposables);

        RemoveFromFavoritesCommand
            .Subscribe(_ =>
            {
                if (TileControlViewModel.ActiveItem != null)
                {
                    TileControlViewModel.ActiveItem.Favorite = false;
                }
            })
            .DisposeWith(disposables);

        // These four messages, filtered by MessageContract, each reload the list through
        // RefreshCommand.
        MessageBus.Current.Listen<CostCenterCockpitSettingsChangedMessage>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        MessageBus.Current.Listen<CockpitTenantAssignedMessage>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        MessageBus.Current.Listen<CockpitSettingsViewModel.CockpitsUpdateAfterOk>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        MessageBus.Current.Listen<CockpitCategoryChangedMessage>(MessageContract)
            .Select(_ => Unit.Default)
            .InvokeCommand(RefreshCommand)
            .DisposeWith(disposables);

        // Clears the flyout reference only when the close comes from the instance that was opened,
        // so a close from any other sender leaves the guard in OpenCategoryAdministration in
        // place.
        MessageBus.Current.Listen<CockpitCategoryCloseMessage>(MessageContract)
            .Subscribe(msg =>
            {
                if (_cockpitCategoryVm != null && msg.SenderId == _cockpitCategoryVm.ViewModelId)
                {
                    _cockpitCategoryVm = null;
                }
            })
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Opens at most one category administration flyout at a time. The field is set before the
    /// message is sent, so a repeated call during opening also returns early.
    /// </summary>
    private void OpenCategoryAdministration()
    {
        if (_cockpitCategoryVm is not null)
        {
            return;
        }

        _cockpitCategoryVm = (CockpitCategorySettingsViewModel)new CockpitCategorySettingsViewModel("Category", Description).SetParent(this);
        this.SendMessage(new SideSettingsMessage(_cockpitCategoryVm, SettingsPresentationMode.Flyout));
    }

    /// <summary>
    /// Maps each DTO field by field into a CockpitModel, keeping the input order; LoadCockpits
    /// passes them already sorted by title.
    /// </summary>
    private static BindingList<Model.CockpitModel> GetCockpits(IEnumerable<CockpitDto> cockpits)
    {
        var cockpitList = cockpits
            .Select(cockpit => new Model.CockpitModel(
                cockpit.Id,
                cockpit.Title,
                cockpit.SubTitle,
                cockpit.Description,
                cockpit.CockpitType,
                cockpit.IsDefault,
                cockpit.CategoryId,
                cockpit.IsFavourite))
            .ToList();

        return new BindingList<Model.CockpitModel>(cockpitList);
    }

    /// <summary>
    /// Reads the tile's current flag, then removes or adds the favorite on the server. For example,
    /// Favorite true leads to DeleteFromFavorites, after which the tile and its model in Cockpits
    /// both get false. If the service call throws, neither flag changes. On the favorites tab the
    /// awaited refresh then drops the cockpit from view.
    /// </summary>
    private async Task FavoritesTask()
    {
        var currentCockpit = this.TileControlViewModel?.ActiveItem;
        var cockpitId = Guid.Parse(currentCockpit!.Id);
        var currentFavoriteFlag = currentCockpit.Favorite;

        if (currentFavoriteFlag)
        {
            await _cockpitService.DeleteFromFavorites(cockpitId, CancellationToken);
        }
        else
        {
            await _cockpitService.AddToFavorites(cockpitId, CancellationToken);
        }

        currentCockpit.Favorite = !currentFavoriteFlag;

        var cockpit = Cockpits?.FirstOrDefault(c => c.Id == cockpitId);
        if (cockpit != null)
        {
            cockpit.IsFavourite = !currentFavoriteFlag;
        }

        if (this.TabViewModel.SelectedTab?.ToLower() == "favorites")
        {
            await RefreshCommand.Execute();
        }
    }

    /// <summary>
    /// Fire-and-forget reload. The empty error handler discards failures here, and the subscription
    /// is tied to the view model's own disposables.
    /// </summary>
    public override void Refresh()
    {
        this.RefreshCommand
            .Execute()
            .Subscribe(_ => { }, _ => { })
            .DisposeWith(_disposables);
    }

    /// <summary>
    /// The single gate for tile rebuilds caused by list, tab or category changes.
    /// </summary>
    protected override void FillItems()
    {
        if (!_lockFillItems)
        {
            base.FillItems();
        }
    }

    /// <summary>
    /// Combines tab and category into an anonymous object. Its value equality lets
    /// DistinctUntilChanged suppress repeats, so FillItems runs once per real change and only after
    /// both values are set.
    /// </summary>
    protected override void SubscribeToValuesChanges(System.Reactive.Disposables.CompositeDisposable disposables)
    {
        this.WhenAnyValue(
                x => x.TabViewModel.SelectedTab,
                x => x.CategoriesViewModel.SelectedCategory,
                (selectedTab, selectedCategory) => new
                    {
                        SelectedTab = selectedTab,
                        SelectedCategory = selectedCategory
                    })
            .Where(tuple => tuple is { SelectedTab: not null, SelectedCategory: not null })
            .DistinctUntilChanged()
            .Subscribe(_ => { FillItems(); });

        // Keeps the category list in step with the tab. On favorites it keeps All plus the
        // categories that contain a favorite; for example, favorites in A and B out of A, B and C
        // give All, A, B. The selection is reset to All now and again after 10 ms, once the new
        // list has been applied.
        this.WhenAnyValue(x => x.TabViewModel.SelectedTab)
            .Where(tab => tab != null)
            .Subscribe(tab =>
            {
                if (_isFavoriteAction)
                {
                    return;
                }

                if (tab.ToLower() == "favorites")
                {
                    if (Cockpits != null && _allCategories is { Length: > 0 })
                    {
                        var favoritesList = Cockpits.Where(x => x.IsFavourite).ToList();
                        // Category ids are compared as strings. This works because both sides come
                        // from Guid.ToString.
                        var favoriteCategoryIds = favoritesList
                            .Select(item => item.CategoryId.ToString())
                            .Distinct()
                            .ToHashSet();

                        var filteredCategories = _allCategories
                            .Where(category =>
                                category.Id == CategoryItem.All.Id ||
                                favoriteCategoryIds.Contains(category.Id))
                            .ToArray();

                        CategoriesViewModel.Categories = filteredCategories;

                        Observable.Timer(TimeSpan.FromMilliseconds(10))
                            .ObserveOn(RxApp.MainThreadScheduler)
                            .Subscribe(_ =>
                            {
                                CategoriesViewModel.SelectedCategory = CategoryItem.All;
                            })
                            .DisposeWith(_disposables);
                    }

                    if (CategoriesViewModel.SelectedCategory != CategoryItem.All)
                    {
                        CategoriesViewModel.SelectedCategory = CategoryItem.All;
                    }
                }
                else if (tab.ToLower() == "all")
                {
                    if (_allCategories is { Length: > 0 })
                    {
                        CategoriesViewModel.Categories = _allCategories;
                        Observable.Timer(TimeSpan.FromMilliseconds(10))
                            .ObserveOn(RxApp.MainThreadScheduler)
                            .Subscribe(_ =>
                            {
                                if (CategoriesViewModel.SelectedCategory != CategoryItem.All)
                                {
                                    CategoriesViewModel.SelectedCategory = CategoryItem.All;
                                }
                            })
                            .DisposeWith(_disposables);
                    }

                    if (CategoriesViewModel.SelectedCategory != CategoryItem.All)
                    {
                        CategoriesViewModel.SelectedCategory = CategoryItem.All;
                    }
                }
                else
                {
                    // Any other tab gets the full list back, and the current selection is left as
                    // it was.
                    if (_allCategories is { Length: > 0 })
                    {
                        CategoriesViewModel.Categories = _allCategories;
                    }
                }
            })
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Builds the tiles from Cockpits, using the current tab first and then the current category.
    /// </summary>
    protected override List<TileControlItemViewModel> OnFillItems()
    {
        if (Cockpits == null)
        {
            return new List<TileControlItemViewModel>();
        }

        TileControlViewModel.ShowGrouping = true;

        var filteredCockpits = Cockpits.AsEnumerable();

        var currentTab = TabViewModel.SelectedTab.ToLower();
        var currentCategory = CategoriesViewModel.SelectedCategory;

        if (currentTab == "favorites")
        {
            // Only on the switch into favorites, and not during a favorite action, the category is
            // forced to All. The lock suppresses the FillItems that this assignment would trigger,
            // and the local currentCategory is updated so this pass already uses All.
            if (!_isFavoriteAction && _previousTab != "favorites" &&
                CategoriesViewModel.SelectedCategory != CategoryItem.All)
            {
                _lockFillItems = true;
                CategoriesViewModel.SelectedCategory = CategoryItem.All;
                currentCategory = CategoryItem.All;
                _lockFillItems = false;
            }

            filteredCockpits = filteredCockpits.Where(x => x.IsFavourite);
            // Materialized so the favorite filter is applied once, before the category filter is
            // added on top.
            filteredCockpits = filteredCockpits.ToList();
            _previousTab = "favorites";
        }
        else
        {
            _previousTab = currentTab;
        }

        // A null selection is treated as All.
        var selectedCategoryId = currentCategory?.Id ?? CategoryItem.All.Id;

        switch (selectedCategoryId)
        {
            case var _ when string.Equals(selectedCategoryId, CategoryItem.All.Id, StringComparison.Ordinal):
                break;
            // Empty selects cockpits with no category, that is CategoryId equal to Guid.Empty.
            case var _ when string.Equals(selectedCategoryId, CategoryItem.Empty.Id, StringComparison.Ordinal):
                filteredCockpits = filteredCockpits.Where(x => x.CategoryId == Guid.Empty);
                break;
            default:
            {
                // A selected id that is not a GUID leaves the list unfiltered.
                if (Guid.TryParse(selectedCategoryId, out var categoryGuid))
                {
                    filteredCockpits = filteredCockpits.Where(x => x.CategoryId == categoryGuid);
                }

                break;
            }
        }

        var viewModels = new List<TileControlItemViewModel>();

        foreach (var cockpit in filteredCockpits)
        {
            // The tile's group comes from the currently listed categories, matched on the string
            // form of CategoryId. When no category matches, null is passed. SingleOrDefault throws
            // if two entries share the id.
            var category = CategoriesViewModel.Categories.SingleOrDefault(x => x.Id == cockpit.CategoryId.ToString());

            var item = new TileControlItemViewModel(category, cockpit.Title, cockpit.SubTitle, cockpit.Description)
            {
                Favorite = cockpit.IsFavourite, Id = cockpit.Id.ToString()
            };

            viewModels.Add(item);
        }

        return viewModels.ToList();
    }

    /// <summary>
    /// Compares the two arrays as sets of ids with duplicates counted, ignoring order and names.
    /// For example, [A, B] and [B, A] give true, and [A, A] and [A, B] give false.
    /// </summary>
    private static bool CategoriesAreEqual(CategoryItem[] categories1, CategoryItem[] categories2)
    {
        if (categories1.Length != categories2.Length)
        {
            return false;
        }

        var sorted1 = categories1.Select(c => c.Id).OrderBy(x => x).ToArray();
        var sorted2 = categories2.Select(c => c.Id).OrderBy(x => x).ToArray();

        return sorted1.SequenceEqual(sorted2);
    }

    private async Task<Guid> DeleteCockpit()
    {
        // Finds the active tile's cockpit by comparing the GUID's string form with the tile Id,
        // deletes it, and returns the id so the caller can remove it locally.
        var id = this.Cockpits!.FirstOrDefault(x => x.Id.ToString() == this.TileControlViewModel.ActiveItem.Id)!.Id;
        await _cockpitService.Delete(id, CancellationToken);
        return id;
    }

    private async Task<BindingList<Model.CockpitModel>> LoadCockpits()
    {
        // Locks tile rebuilds for the whole load, so the tab and category assignments below do not
        // fill tiles from the list that is about to be replaced.
        _lockFillItems = true;

        // The current tab and category are saved before being changed, so they can be restored
        // after the reload.
        var currentCategory = CategoriesViewModel.SelectedCategory;
        var currentTab = TabViewModel.SelectedTab;

        // Outside a favorite action the selection is parked on Empty. Further down it is set to
        // the saved category, or to All if that category no longer exists.
        if (!_isFavoriteAction)
        {
            CategoriesViewModel.SelectedCategory = CategoryItem.Empty;
        }

        var loadCategories = await _categoryService.GetAssignedCockpitCategories(CancellationToken);

        // All always comes first, followed by the categories in name order.
        _allCategories = loadCategories
            .Select(cat => new CategoryItem(cat.Id.ToString(), cat.Name))
            .OrderBy(cat => cat.Name)
            .Prepend(CategoryItem.All)
            .ToArray();

        var cockpits = (await _cockpitService.GetCockpits(CancellationToken))
            .OrderBy(x => x.Title);

        // Tab choice: the first load always uses "all", and a favorite action keeps the tab.
        // Otherwise the saved tab is kept unless it is favorites and no cockpit is a favorite any
        // more. For example, removing the last favorite elsewhere while on favorites switches to
        // "all", and an empty saved tab also becomes "all".
        if (_isInitialLoad)
        {
            TabViewModel.SelectedTab = "all";
            _isInitialLoad = false;
        }
        else if (_isFavoriteAction)
        {
            if (!string.IsNullOrEmpty(currentTab))
            {
                TabViewModel!.SelectedTab = currentTab;
            }
        }
        else
        {
            if (cockpits.Any(x => x.IsFavourite) || currentTab?.ToLower() != "favorites")
            {
                if (!string.IsNullOrEmpty(currentTab))
                {
                    TabViewModel!.SelectedTab = currentTab;
                }
                else
                {
                    TabViewModel!.SelectedTab = "all";
                }
            }
            else
            {
                TabViewModel!.SelectedTab = "all";
            }
        }

        // Same category narrowing as the tab handler, but based on the freshly loaded cockpits
        // rather than on Cockpits, which still holds the previous list.
        if (!_isFavoriteAction)
        {
            if (TabViewModel.SelectedTab?.ToLower() == "favorites")
            {
                var favoritesList = cockpits.Where(x => x.IsFavourite).ToList();
                var favoriteCategoryIds = favoritesList
                    .Select(item => item.CategoryId.ToString())
                    .Distinct()
                    .ToHashSet();

                var filteredCategories = _allCategories
                    .Where(category =>
                        category.Id == CategoryItem.All.Id ||
                        favoriteCategoryIds.Contains(category.Id))
                    .ToArray();

                CategoriesViewModel.Categories = filteredCategories;
            }
            else
            {
                CategoriesViewModel.Categories = _allCategories;
            }

            // Restores the saved category when its id is still in the list, otherwise falls back
            // to All.
            if (CategoriesViewModel.Categories.Any(x => x.Id == currentCategory.Id))
            {
                CategoriesViewModel.SelectedCategory = currentCategory;
            }
            else
            {
                CategoriesViewModel.SelectedCategory = CategoryItem.All;
            }
        }

        // During a favorite action the steps run on staggered timers. After 200 ms fills are
        // allowed again. After 300 ms the list collapses to All, and 50 ms later it is rebuilt for
        // the current tab with All selected. After 500 ms the favorite-action flag is cleared.
        // Fills triggered before the 200 ms timer fires are skipped.
        if (_isFavoriteAction)
        {
            Observable.Timer(TimeSpan.FromMilliseconds(200))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    _lockFillItems = false;
                }).DisposeWith(_disposables);

            Observable.Timer(TimeSpan.FromMilliseconds(300))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    if (_allCategories is { Length: > 0 })
                    {
                        _isForcingCategory = true;
                        CategoriesViewModel.Categories = [CategoryItem.All];
                        CategoriesViewModel.SelectedCategory = CategoryItem.All;
                        _isForcingCategory = false;

                        Observable.Timer(TimeSpan.FromMilliseconds(50))
                            .ObserveOn(RxApp.MainThreadScheduler)
                            .Subscribe(__ =>
                            {
                                if (TabViewModel.SelectedTab?.ToLower() == "favorites")
                                {
                                    var favoritesList = Cockpits?.Where(x => x.IsFavourite).ToList()
                                                        ?? new List<Model.CockpitModel>();
                                    var favoriteCategoryIds = favoritesList
                                        .Select(item => item.CategoryId.ToString())
                                        .Distinct()
                                        .ToHashSet();

                                    CategoriesViewModel.Categories = _allCategories
                                        .Where(category =>
                                            category.Id == CategoryItem.All.Id ||
                                            favoriteCategoryIds.Contains(category.Id))
                                        .ToArray();
                                }
                                else
                                {
                                    CategoriesViewModel.Categories = _allCategories;
                                }

                                _isForcingCategory = true;
                                CategoriesViewModel.SelectedCategory = CategoryItem.All;
                                _isForcingCategory = false;
                            })
                            .DisposeWith(_disposables);
                    }
                })
                .DisposeWith(_disposables);

            Observable.Timer(TimeSpan.FromMilliseconds(500))
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    _isFavoriteAction = false;
                })
                .DisposeWith(_disposables);
        }
        else
        {
            // Unlocked before the return, so the Cockpits change caused by this result does reach
            // FillItems.
            _lockFillItems = false;
        }

        // The returned list becomes Cockpits through the property helper set up in the
        // constructor.
        return GetCockpits(cockpits);
    }
}
