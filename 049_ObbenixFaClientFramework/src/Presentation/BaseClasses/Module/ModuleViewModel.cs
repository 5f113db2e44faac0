/*
 * Serves as the base for a module screen that owns a navigation area and a side settings panel.
 * The constructor builds both through overridable factory methods and asks subclasses for the
 * initial pages, with the first one taken as the home page. On activation the pages go into the
 * navigation, the home page is selected, and the settings panel starts listening for messages.
 * Tenant and fiscal-year changes ask the navigation to close its pages, passing the matching
 * reason.
 */
using System.Linq;
using System.Reactive.Linq;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Rep = Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module
{
    public abstract class ModuleViewModel : NavigatableViewModel
    {
        /// <summary>
        /// Null when CreateInitialViewModels returns an empty array, and activation then sets
        /// SelectedPage to null.
        /// </summary>
        NavigatedViewModel _homePage;
        NavigatedViewModel[] _initialPages;

        [Reactive]
        public bool IsAccessed { get; protected set; }
        public BreadcrumbsLink[] Links { get; private set; }
        public NavigationViewModel ContentViewModel { get; }
        public SideSettingsViewModel SettingsViewModel { get; }

        public abstract string ModuleName { get; }

        /// <summary>
        /// Builds the navigation, the settings panel and the initial pages; the first initial page
        /// is the home page.
        /// </summary>
        protected ModuleViewModel()
        {
            ContentViewModel = CreateContentViewModel();
            SettingsViewModel = CreateSettingsViewModel();
            _initialPages = CreateInitialViewModels();
            _homePage = _initialPages.FirstOrDefault();
        }

        protected override bool IsSubscribeToFiscalYearChanging => true;

        protected override bool IsSubscribeToTenantChanging => true;

        protected override void OnTenantChanging(Framework.Context.Tenant tenant)
        {
            base.OnTenantChanging(tenant);
            // The base handler runs first, and pages are then closed with TenantChanging as the
            // reason, so a page can tell a tenant switch from a fiscal-year switch.
            ContentViewModel.ClosePages(ClosePageReason.TenantChanging);
        }

        protected override void OnFiscalYearChanging(Framework.Context.FiscalYear fiscalYear)
        {
            base.OnFiscalYearChanging(fiscalYear);
            ContentViewModel.ClosePages(ClosePageReason.FiscalYearChanging);
        }

        protected override void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposable)
        {
            base.OnWhenActivated(disposable);

            //Add pages to the navigation
            if (_initialPages.Any())
            {
                // Runs on every activation with the same page instances that were built once in
                // the constructor.
                ContentViewModel.AddPages(_initialPages);
            }

            //Home page become a starting page and the selected one 
            ContentViewModel.SelectedPage = _homePage;

            //Activate settings stuff
            SettingsViewModel.ListenEvents();
        }

        /// <summary>
        /// The default gives no pages and so no home page; overrides should put the intended home
        /// page first.
        /// </summary>
        protected virtual NavigatedViewModel[] CreateInitialViewModels()
        {
            return [];
        }

        protected virtual SideSettingsViewModel CreateSettingsViewModel()
        {
            // Override to supply a derived settings panel; the result is stored once in
            // SettingsViewModel by the constructor.
            return this.CreateViewModel<SideSettingsViewModel>(true);
        }

        protected virtual NavigationViewModel CreateContentViewModel()
        {
            // Override to supply a derived navigation; the constructor stores the result in
            // ContentViewModel before the settings panel and pages are created.
            return this.CreateViewModel<NavigationViewModel>(true);
        }

        protected override string GetCaption()
        {
            return Rep.ReportingLocalization.Module_Name;
        }
    }
}
