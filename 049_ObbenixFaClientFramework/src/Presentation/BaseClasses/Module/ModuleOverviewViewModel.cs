/*
 * A module's overview page that can't be closed; it builds category navigation, tab navigation and
 * a tile area. Derived classes extend it through virtual hooks. SubscribeToValuesChanges runs on
 * each activation, CreateTileControlViewModel picks the tile view model, and OnFillItems supplies
 * the tiles that FillItems passes to it. Nothing here calls FillItems, so subclasses decide when
 * tiles load.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;


namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module
{
    public class ModuleOverviewViewModel : NavigatedViewModel
    {
        public NavigationTabsViewModel TabViewModel { get; }

        public NavigationCategoriesViewModel CategoriesViewModel { get; }

        public TileControlViewModel TileControlViewModel { get; }

        public override string HeaderImageName => "Image";

        public override string HeaderTitle => "Module";

        public override string HeaderSubtitle => Title;

        /// <summary>
        /// Returning false makes NavigationViewModel.ClosePage and ClosePages skip this page, so it
        /// stays open.
        /// </summary>
        public override bool CanClose => false;

        public ModuleOverviewViewModel(bool useDefData = true)
        {
            this.Title = "Overview";
            this.Subtitle = "";
            this.Description = "";
            this.ImageName = "Overview";

            this.CategoriesViewModel = this.CreateViewModel<NavigationCategoriesViewModel>();
            // With useDefData set to false, both categories and tabs start empty for subclasses to
            // fill. The default adds a single "all" category.
            this.CategoriesViewModel.Categories = useDefData ? [new CategoryItem("all", ReportingLocalization.Category_All)] : [];

            this.TabViewModel = this.CreateViewModel<NavigationTabsViewModel>();
            this.TabViewModel.Tabs =
                useDefData
                    ? [
                        new NavigationTabViewModel("favorites", ReportingLocalization.Navigation_Favorites),
                        new NavigationTabViewModel("all", ReportingLocalization.Navigation_All)
                    ]
                    : [];

            // This virtual call runs inside the base constructor, so an override runs before the
            // derived constructor body and can't rely on fields that body sets. The result is
            // registered in this object's Disposables so it is disposed along with the overview.
            this.TileControlViewModel = this.CreateTileControlViewModel().DisposeWith(this.Disposables);
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // The hook receives the activation's disposables, so overrides should register their
            // subscriptions there.
            this.SubscribeToValuesChanges(disposables);
        }

        protected virtual void SubscribeToValuesChanges(CompositeDisposable disposables)
        {
        }

        protected virtual void FillItems()
        {
            TileControlViewModel.FillItems(OnFillItems());
        }

        protected virtual TileControlViewModel CreateTileControlViewModel()
        {
            return this.CreateViewModel<TileControlViewModel>();
        }

        protected virtual List<TileControlItemViewModel> OnFillItems()
        {
            return [];
        }
    }
}
