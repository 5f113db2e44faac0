/*
 * Shows reports and attachments in a gallery split into tabs and categories, and sends the item
 * the user picks out as a message. The constructor builds the tabs, categories and an items view
 * model around an adapter that holds every item. Activation routes changes of tab, category and
 * adapter items through a subject that refills the tiles on the main thread, then runs the load
 * command. Loading reads the available-item counts, sets which tabs are visible and picks the
 * first one, then activates the adapter. FillItems filters by tab, rebuilds the category list and
 * shows the tiles that match.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using ReactiveUI;
using Obbenix.Fa.Shared.Dto;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;
using Obbenix.Fa.Rest.Client.Services.Reporting;
using Obbenix.Fa.Rest.Client.Services.Reporting.AvailableItems;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob
{
    public class ReportGalleryViewModel : InitializedViewModel
    {
        public NavigationTabsViewModel TabViewModel { get; }
        public bool CloseOnOuterClick => false;
        public bool AutoSettingsWidth => false;
        public bool OverlayWithDropZone => true;
        public ReportingItemsViewModel ItemsViewModel { get; private set; } = null!;
        public NavigationCategoriesViewModel CategoriesViewModel { get; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }
        public ReactiveCommand<Unit, Unit> AddCommand { get; }

        /// <summary>
        /// Initialization is not automatic here; Initialized becomes true only at the end of
        /// _loadCommand, after tabs and adapter are set up.
        /// </summary>
        protected override bool AutoInitialize => false;

        private readonly ReactiveCommand<Unit, Unit> _loadCommand;

        /// <summary>
        /// Gallery of reports and attachments to add to a report job; picked items go out as
        /// <see cref="UseReportItemMessage"/> and <see cref="UseAttachmentItemMessage"/>.
        /// </summary>
        public ReportGalleryViewModel(bool showDescription, bool showGrouping)
        {
            TabViewModel = ConfigureGalleryTabs(this.CreateViewModel<NavigationTabsViewModel>());
            CategoriesViewModel = this.CreateViewModel<NavigationCategoriesViewModel>();
            ItemsViewModel = this.CreateViewModel(() => new ReportingItemsViewModel
            {
                AutoFillItems = false,
                ShowDescription = showDescription,
                ShowGrouping = showGrouping,
                OnItemOpen = HandleItemOpen,
                Adapter = this.CreateViewModel<AttachmentsAndReportsItemsAdapter>()
            });
            // The subject must exist before OnWhenActivated subscribes to it; its field is
            // declared further down with a null! placeholder.
            _toFillSubject = new Subject<(string tab, CategoryItem? category)>();

            _loadCommand = ReactiveCommand.CreateFromTask(async () =>
            {
                // The request uses the view model's CancellationToken; if it throws,
                // HandleExceptions receives the error and the lines below never run, so
                // Initialized stays false.
                ApplyTabAvailability(TabViewModel, await this.GetRequiredService<IAvailableItemsService>().GetAvailableItems(CancellationToken));
                // Switching the adapter on loads its items.
                ItemsViewModel.Adapter.IsActive = true;
                Initialized = true;
            }).HandleExceptions(this);

            // AddCommand can run only while the active tile is a ReportingTileItemBaseViewModel,
            // which is what the cast in the next line relies on.
            var hasItem = this.WhenAnyValue(x => x.ItemsViewModel.ActiveItem).Select(x => x is ReportingTileItemBaseViewModel);
            AddCommand = ReactiveCommand.Create(() => HandleItemOpen((ReportingTileItemBaseViewModel)ItemsViewModel.ActiveItem!), hasItem);
            CloseCommand = CreateCloseCommand();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // Tab, category and loaded items all refill the shown tiles, after the items view model has taken the adapter's items.
            _toFillSubject.ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x => FillItems(x.tab, x.category))
                .DisposeWith(disposables);
            // WhenAnyValue emits the current values on subscription, so a first fill runs before
            // loading finishes; the adapter's Items is watched only as a trigger, and its value is
            // dropped.
            this.WhenAnyValue(x => x.TabViewModel.SelectedTab, x => x.CategoriesViewModel.SelectedCategory, x => x.ItemsViewModel.Adapter.Items, (tab, category, _) => (tab, category))
                .Subscribe(_toFillSubject.OnNext)
                .DisposeWith(disposables);

            // Loading runs again on each activation, and its subscription ends with the
            // activation's disposables.
            _loadCommand.Execute().Subscribe().DisposeWith(disposables);
        }

        /// <summary>
        /// Sets the tabs to icon mode and adds four tabs whose names match the cases in FillItems;
        /// it returns the same instance so it can be used inside an initializer.
        /// </summary>
        public static NavigationTabsViewModel ConfigureGalleryTabs(NavigationTabsViewModel tabs)
        {
            tabs.DisplayMode = NavigationTabsDisplayMode.Icons;
            tabs.Tabs =
            [
                new NavigationTabViewModel("favorites", ReportingLocalization.Navigation_Favorites, "favorites", "IconFavorites", ReportingLocalization.Navigation_Tooltip_Favorites),
                new NavigationTabViewModel("custom", ReportingLocalization.Custom_reports, "custom", "IconCustom", ReportingLocalization.Navigation_Tooltip_CustomReports),
                new NavigationTabViewModel("reports", ReportingLocalization.Navigation_Reports, "reports", "IconReports", ReportingLocalization.Navigation_Tooltip_StandardReports),
                new NavigationTabViewModel("attachments", ReportingLocalization.Navigation_Attachments, "attachments", "IconAttachments", ReportingLocalization.Navigation_Tooltip_Attachments)
            ];

            return tabs;
        }

        /// <summary>
        /// Sets each tab's Visible from the favorites and custom-report counts, keeps only the
        /// visible tabs, and selects among the remaining names in the order of preference
        /// favorites, custom, reports.
        /// </summary>
        public static void ApplyTabAvailability(NavigationTabsViewModel tabs, AvailableItemsDto counts)
        {
            foreach (var tab in tabs.Tabs)
            {
                tab.Visible = ReportTabAvailability.IsVisible(tab.Name, counts.FavoritesExcludingReportJobs, counts.CustomReports);
            }

            tabs.Tabs = tabs.Tabs.Where(t => t.Visible).ToArray();
            tabs.SelectedTab = ReportTabAvailability.SelectFirstTab(tabs.Tabs.Select(t => t.Name), "favorites", "custom", "reports");
        }

        Subject<(string tab, CategoryItem? category)> _toFillSubject = null!;

        private void FillItems(string selectedTab, CategoryItem? selectedCategory)
        {
            // Nothing is filled while there is no adapter.
            if (ItemsViewModel.Adapter == null)
            {
                return;
            }

            var category = selectedCategory ?? CategoryItem.All;

            // A null Items is treated as an empty list.
            var items = (ItemsViewModel.Adapter.Items ?? []).ToList();
            // Favorites keeps report and attachment tiles marked Favorite, reports keeps default
            // reports, custom keeps the other reports, attachments keeps attachment tiles, and any
            // other tab name keeps every item.
            var filteredItems = selectedTab switch
            {
                "favorites" => items.Where(i => i is ReportTileItemViewModel && i.Favorite || i is AttachmentTileItemViewModel && i.Favorite).ToList(),
                "reports" => items.Where(i => i is ReportTileItemViewModel { IsDefault: true }).ToList(),
                "custom" => items.Where(i => i is ReportTileItemViewModel { IsDefault: false }).ToList(),
                "attachments" => items.Where(i => i is AttachmentTileItemViewModel).ToList(),
                _ => items
            };

            // Categories are distinct, sorted, and exclude null and Empty; Empty is then appended
            // last and All put first, so categories B, A, A plus an uncategorized item give All,
            // A, B, Empty.
            var all = filteredItems
                .Select(i => i.Category)
                .Where(c => c != null && c != CategoryItem.Empty)
                .Distinct()
                .OrderBy(n => n)
                .ToList();

            if (filteredItems.Any(i => i.Category == CategoryItem.Empty))
            {
                all.Add(CategoryItem.Empty);
            }

            all.Insert(0, CategoryItem.All);

            // Only when the category list differs from the one shown is it replaced and the filter
            // reset to All; an unchanged list keeps the chosen category.
            if (!CategoriesViewModel.Categories.SequenceEqual(all))
            {
                category = CategoryItem.All;
                CategoriesViewModel.Categories = all.ToArray();
            }

            // determine items to show for selected category

            var itemsToShow = category == CategoryItem.All
                ? filteredItems
                : filteredItems.Where(x => x.Category.Id == category.Id || (x.Category == CategoryItem.Empty && category == CategoryItem.Empty)).ToList();

            // Besides All, categories match by Id, and Empty matches only uncategorized items; the
            // tiles are refilled only when the resulting sequence differs from the one already
            // shown.
            if (!ItemsViewModel.Items.SequenceEqual(itemsToShow))
            {
                ItemsViewModel.FillItems(itemsToShow);
            }
        }

        /// <summary>
        /// Report tiles holding a ReportItemViewModel and attachment tiles holding an
        /// AttachmentItemViewModel are sent out tagged with this ViewModelId; any other tile is
        /// ignored.
        /// </summary>
        private void HandleItemOpen(ReportingTileItemBaseViewModel item)
        {
            if (item is ReportTileItemViewModel reportTile && reportTile.ViewModel is ReportItemViewModel reportItem)
            {
                this.SendMessage(new UseReportItemMessage(ViewModelId, reportItem));
            }
            else if (item is AttachmentTileItemViewModel attachmentTile && attachmentTile.ViewModel is AttachmentItemViewModel attachmentItem)
            {
                this.SendMessage(new UseAttachmentItemMessage(ViewModelId, attachmentItem));
            }
        }
    }

    /// <summary>
    /// Immutable value linking a report job item id to an optional attachment id and an optional
    /// host view model id; as a record struct it compares by value.
    /// </summary>
    public readonly record struct ReportJobAttachmentLink(Guid ReportJobItemId, Guid? AttachmentId, Guid? HostViewModelId);
}
