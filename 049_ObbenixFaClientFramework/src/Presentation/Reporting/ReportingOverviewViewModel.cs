/*
 * Runs a reporting overview screen with five navigation tabs: favourites, custom, default,
 * attachments and report jobs. Each tab carries an items adapter, and the selected tab's adapter
 * is placed into the shared items view model, whose tiles are then filtered by the selected
 * category. On activation, reactive pipelines re-fetch the available item counts on startup, on
 * favourites changes, on tenant changes and on throttled report events, and those counts decide
 * whether the favourites and custom tabs are shown. The tabs must exist before activation, because
 * the count handler looks them up by name.
 */
using Obbenix.Fa.Client.Framework.Framework.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters.Favorites;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;
using Obbenix.Fa.Shared.Utilities;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting
{
    public class ReportingOverviewViewModel : ModuleOverviewViewModel
    {
        private DefaultReportItemsAdapter? _defaultReportItemsAdapter;
        private CustomReportItemsAdapter? _customReportItemsAdapter;
        /// <summary>
        /// Mirrors ItemsViewModel.ToolBarVisible into BarVisible.
        /// </summary>
        private readonly ObservableAsPropertyHelper<bool> _barVisible;
        /// <summary>
        /// One-shot flag, cleared after the first initialization check, so the automatic jump to
        /// the default tab happens at most once.
        /// </summary>
        private bool _selectDefWhenFavoritesIsEmpty = true;

        /// <summary>
        /// Holds every tab, including hidden ones, in creation order. TabViewModel.Tabs only
        /// receives the visible subset.
        /// </summary>
        private List<NavigationTabViewModel> _navigationTabs = [];

        public ReportingOverviewViewModel()
            : base(false)
        {
            // Reads false until the items view model reports. The subscription is tied to the view
            // model's own Disposables, not to an activation, so it lives until disposal.
            _barVisible = ItemsViewModel.WhenAnyValue(x => x.ToolBarVisible)
                .ToProperty(this, x => x.BarVisible, initialValue: false)
                .DisposeWith(Disposables);

            BrowseAllReportsCommand = ReactiveCommand.Create(() =>
            {
                // Selects the tab whose name is the enum member's text, via ToString.
                TabViewModel.SelectedTab = ReportViewType.all.ToString();
            });
        }

        #region public

        [Reactive]
        public bool BrowseDefReportsVisible { get; set; }

        /// <summary>
        /// Latest result of the available-items service. It is null until the first fetch
        /// completes, and each new value re-evaluates tab visibility.
        /// </summary>
        [Reactive]
        private AvailableItemsDto? AvailableItems { get; set; }

        public ReactiveCommand<Unit, Unit> BrowseAllReportsCommand { get; }

        /// <summary>
        /// The cast throws if TileControlViewModel is not a ReportingItemsViewModel.
        /// </summary>
        public ReportingItemsViewModel ItemsViewModel => (ReportingItemsViewModel)TileControlViewModel;

        public bool BarVisible => _barVisible.Value;

        public override string Title => ReportingLocalization.Overview;

        public override string Subtitle => "";

        public override string Description => "";

        public override string HeaderTitle => ReportingLocalization.ReportingSystem;

        public override string HeaderSubtitle => Title;

        protected override bool AutoInitialize => false;
        #endregion

        #region private

        private void FillCategories()
        {
            // Copies a snapshot array of the categories. It runs again each time
            // ItemsViewModel.Categories is replaced.
            CategoriesViewModel.Categories = ItemsViewModel.Categories.ToArray();
        }

        #endregion

        #region protected

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // WhenAnyValue emits the current value at once, so categories are filled as soon as
            // the view is activated.
            ItemsViewModel.WhenAnyValue(x => x.Categories)
                .Subscribe(_ => FillCategories())
                .DisposeWith(disposables);

            var availableItemsService = this.GetRequiredService<IAvailableItemsService>();

            var notificationClient = this.GetRequiredService<INotificationClient<ReportsUpdatedNotification>>();

            // Switch keeps only the listener for the current MessageContract; when the contract
            // changes, the old listener is dropped.
            var favoritesChangedMessage = this
                                            .WhenAnyValue(x => x.MessageContract)
                                            .Select(contract => MessageBus.Current.Listen<FavoritesChangedMessage>(contract))
                                            .Switch()
                                            .Select(_ => Unit.Default);

            // Skip(1) drops the initial tenant value, so only real tenant switches cause a fetch;
            // the startup fetch comes from Observable.Return below.
            var tenantChanged = this.WhenAnyValue(x => x.Context.CurrentTenant)
                                    .Skip(1)
                                    .Select(_ => Unit.Default);

            var reportingChanged = this
                                    .WhenAnyValue(x => x.MessageContract)
                           .Select(contract => MessageBus.Current.Listen<ReportCreatedMessage>(contract)
                                                         .Select(_ => Unit.Default)
                                                         .Merge(MessageBus.Current.Listen<ReportDeletedMessage>(contract)
                                                         .Select(_ => Unit.Default))
                                        )
                                        .Switch();

            // Report created/deleted messages, imports and server notifications are throttled: a
            // burst collapses into one fetch after 1 second of quiet. Favourites and tenant
            // changes bypass this delay.
            var refresh = Observable.Merge([
                reportingChanged,
                MessageBus.Current.Listen<ImportReportsMessage>().Select(_ => Unit.Default),
                notificationClient.NotificationsStream.Select(_ => Unit.Default)
                ]).Throttle(TimeSpan.FromSeconds(1), RxApp.TaskpoolScheduler);


            // Observable.Return triggers the first fetch on activation. Switch drops a pending
            // fetch when a newer trigger arrives, so an older result cannot overwrite a newer one.
            // ObserveOn moves results back to the UI thread, since the throttle emits on the task
            // pool.
            Observable.Return(Unit.Default)
                      .Merge(favoritesChangedMessage)
                      .Merge(tenantChanged)
                      .Merge(refresh)
                    .Select(_ => Observable.FromAsync(async () => await availableItemsService.GetAvailableItems()))
                    .Switch()
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(
                        counts =>
                        {
                            AvailableItems = counts;
                        }
                    )
                    .DisposeWith(disposables);

            this.WhenAnyValue(x => x.AvailableItems)
                .Where(x => x is not null)
                .Subscribe(items =>
                {
                    // The Where above already excludes null, so this only narrows the nullable
                    // type.
                    ArgumentNullException.ThrowIfNull(items, nameof(items));


                    // First throws if a tab is missing, so the tabs must have been created in
                    // CreateTileControlViewModel before any counts arrive.
                    var favTab = _navigationTabs.First(t => t.Name == LinkStrings.Favorites);
                    var customTab = _navigationTabs.First(t => t.Name == LinkStrings.Custom);
                    var defaultTab = _navigationTabs.First(t => t.Name == LinkStrings.Default);

                    // Only the favourites and custom tabs have their visibility decided here, from
                    // the favourite and custom report counts.
                    favTab.Visible = ReportTabAvailability.IsVisible( LinkStrings.Favorites, items.Favorites, items.CustomReports);
                    customTab.Visible = ReportTabAvailability.IsVisible(LinkStrings.Custom, items.Favorites, items.CustomReports);

                    // A selected tab that has just been hidden falls back to the default tab
                    // before the tab list is replaced.
                    if (!customTab.Visible && TabViewModel.SelectedTab == LinkStrings.Custom)
                    {
                        TabViewModel.SelectedTab = LinkStrings.Default;
                    }

                    if (!favTab.Visible && TabViewModel.SelectedTab == LinkStrings.Favorites)
                    {
                        TabViewModel.SelectedTab = LinkStrings.Default;
                    }

                    var visibleTabs = _navigationTabs.Where(t => t.Visible).ToArray();

                    // Compares tab references in order and reassigns only on a difference. For
                    // example, with favourites hidden the list becomes custom, default,
                    // attachments and report jobs.
                    if (!visibleTabs.SequenceEqual(TabViewModel.Tabs))
                    {
                        TabViewModel.Tabs = visibleTabs;
                    }
                })
                .DisposeWith(disposables);


            // Category changes are ignored while Initialized is false, so FillItems does not run
            // on an adapter still being checked.
            CategoriesViewModel.WhenAnyValue(
                        x => x.SelectedCategory
                    )
                .Where(x => Initialized)
                .Subscribe(_ => FillItems())
                .DisposeWith(disposables);

            TabViewModel.WhenAnyValue(x => x.SelectedTag)
                        .WhereNotNull()
                        .Subscribe(selectedTag =>
                        {
                            // The cast throws if a tab's tag is not a ReportingItemsAdapterBase.
                            // Assigning it swaps the content of the items view model.
                            var tag = (ReportingItemsAdapterBase)selectedTag;

                            ItemsViewModel.Adapter = tag;
                        })
                        .DisposeWith(disposables);

            ItemsViewModel.WhenAnyValue(x => x.Initialized)
                        .Where(x => x)
                        .ObserveOn(RxApp.MainThreadScheduler)
                        .Subscribe(_ =>
                        {
                            // Cleared first so the category subscription stays idle during the
                            // check below.
                            Initialized = false;

                            var selDefTabAfterCheck = false;
                            var showBrowseDefReportsTextHint = false;

                            // A loaded adapter that is not the default one and has zero items
                            // shows the browse-default hint. Only on the first check does it also
                            // switch to the default tab.
                            if ((ItemsViewModel?.Adapter is not null) && (ItemsViewModel.Adapter is not DefaultReportItemsAdapter) && (ItemsViewModel.Adapter.Items.Length == 0))
                            {
                                showBrowseDefReportsTextHint = true;

                                if (_selectDefWhenFavoritesIsEmpty)
                                {
                                    selDefTabAfterCheck = true;
                                }
                            }

                            BrowseDefReportsVisible = showBrowseDefReportsTextHint;

                            // From here on, empty favourites or custom tabs only show the hint and
                            // keep their selection.
                            _selectDefWhenFavoritesIsEmpty = false;

                            // On the switch path Initialized stays false, so no tiles are filled
                            // from the empty adapter.
                            if (selDefTabAfterCheck)
                            {
                                TabViewModel.SelectedTab = LinkStrings.Default;
                            }
                            else
                            {
                                Initialized = true;

                                FillItems();
                            }
                        })
                        .DisposeWith(disposables);


            // Switch follows ItemCloned of whichever adapter is current. The handler is async, so
            // its awaits are not tracked by the subscription.
            this.WhenAnyValue(x => x.ItemsViewModel.Adapter)
                    .WhereNotNull()
                    .Select(adapter => adapter.ItemCloned)
                    .Switch()
                    .Subscribe(async cloneResult =>
                    {
                        // "N" formats the Guid as 32 hex digits without hyphens, the form compared
                        // with EntityId below.
                        var entityId = cloneResult.Id.ToString("N");

                        // A cloned report moves the view to the custom tab so the copy is visible.
                        if (cloneResult.CloneType == CloneType.Report && TabViewModel.SelectedTab != LinkStrings.Custom)
                        {
                            TabViewModel.SelectedTab = LinkStrings.Custom;
                        }

                        if (cloneResult.CloneType == CloneType.ReportJob && TabViewModel.SelectedTab != LinkStrings.Attachments)
                        {
                            TabViewModel.SelectedTab = LinkStrings.ReportJobs;
                        }

                        if (cloneResult.CloneType == CloneType.Attachment && TabViewModel.SelectedTab != LinkStrings.Attachments)
                        {
                            TabViewModel.SelectedTab = LinkStrings.Attachments;
                        }

                        if (ItemsViewModel.Adapter is not null)
                        {
                            // For jobs and attachments, each refresh result is searched for the
                            // clone's id. The first match is opened and its settings shown, and
                            // Take(1) then ends the subscription.
                            if (cloneResult.CloneType == CloneType.ReportJob || cloneResult.CloneType == CloneType.Attachment)
                            {
                                ItemsViewModel.Adapter.RefreshCommand.Select(_ => ItemsViewModel.Adapter?.Items.FirstOrDefault(i => i.EntityId == entityId))
                                                                     .WhereNotNull() //wait until the item arrives at the db on the server side
                                                                     .Take(1)
                                                                               .Subscribe(async _ =>
                                                                               {
                                                                                   await _.OpenCommand.Execute();
                                                                                   await _.SettingsCommand.Execute();
                                                                               })
                                                                                .DisposeWith(Disposables);
                            }

                            // Runs for every clone type, passing the id to the throttled refresh
                            // of the current adapter.
                            await ItemsViewModel.Adapter.ThrottleRefreshCommand.Execute(entityId);
                        }
                    })
                    .DisposeWith(disposables);
        }

        protected override void OnDisposing()
        {
            base.OnDisposing();

            // Drops the tab references held by this view model.
            _navigationTabs.Clear();
        }

        /// <summary>
        /// Builds the five tabs in the fixed order that later defines the order of
        /// TabViewModel.Tabs. The custom and default adapters are also kept in fields.
        /// </summary>
        protected override TileControlViewModel CreateTileControlViewModel()
        {
            var favorites = new NavigationTabViewModel(LinkStrings.Favorites, ReportingLocalization.Favourites, this.CreateViewModel<FavoritesItemsAdapter>());
            _navigationTabs.Add(favorites);

            _customReportItemsAdapter = this.CreateViewModel<CustomReportItemsAdapter>();

            var customViewModel = new NavigationTabViewModel(LinkStrings.Custom, ReportingLocalization.Custom_reports, _customReportItemsAdapter);
            _navigationTabs.Add(customViewModel);

            _defaultReportItemsAdapter = this.CreateViewModel<DefaultReportItemsAdapter>();

            var defViewModel = new NavigationTabViewModel(LinkStrings.Default, ReportingLocalization.Default_reports, _defaultReportItemsAdapter);
            _navigationTabs.Add(defViewModel);

            var attachmentsViewModel = new NavigationTabViewModel(LinkStrings.Attachments, ReportingLocalization.Attachments, this.CreateViewModel<AttachmentsItemsAdapter>());
            _navigationTabs.Add(attachmentsViewModel);

            var reportJobsViewModel = new NavigationTabViewModel(LinkStrings.ReportJobs, ReportingLocalization.Report_jobs, this.CreateViewModel<ReportJobsItemsAdapter>());
            _navigationTabs.Add(reportJobsViewModel);

            // Takes whatever tag is selected at this point; a null tag passes the cast and leaves
            // Adapter null.
            var adapter = (ReportingItemsAdapterBase)TabViewModel.SelectedTag;

            // AutoFillItems is false because this view model fills tiles itself through FillItems
            // and OnFillItems.
            return this.CreateViewModel(() => new ReportingItemsViewModel
            {
                AutoFillItems = false,
                DragAndDropBehavior = DragAndDropBehaviorTypes.None,
                Adapter = adapter
            });
        }
        /// <summary>
        /// Returns every tile of the current adapter when CategoryItem.All is selected; otherwise
        /// only tiles whose Category equals the selected one. A null adapter yields an empty list,
        /// and OfType drops items that are not TileControlItemViewModel.
        /// </summary>
        protected override List<TileControlItemViewModel> OnFillItems()
        {
            var category = CategoriesViewModel.SelectedCategory;

            var all = category == CategoryItem.All;

            var items = (ItemsViewModel.Adapter?.Items ?? [])
                                   .ToList();

            if (all)
            {
                return items.OfType<TileControlItemViewModel>().ToList();
            }
            else
            {
                return items
                                        .Where(x => x.Category.Equals(category))
                                        .OfType<TileControlItemViewModel>().ToList();
            }
        }

        #endregion
    }
}
