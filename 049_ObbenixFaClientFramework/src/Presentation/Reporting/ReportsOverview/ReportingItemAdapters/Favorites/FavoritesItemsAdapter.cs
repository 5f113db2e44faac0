/*
 * Supplies the favorites list for the reports overview. OnGetItems fetches favorites from
 * IFavoritesService and turns them into tiles with MapFavorites. FavoritesCommand and three
 * settings-changed messages (report, report job and attachment) each feed ThrottleRefreshCommand
 * with a null argument. The FavoritesCommand link is held in Disposables. The message links belong
 * to each parent activation and end with that activation's disposable. Category administration and
 * the toolbar are always reported as hidden.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;

using static Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters.MapperHelper;

using ReactiveHandler = ReactiveUI.ReactiveCommandMixins;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters.Favorites
{
    public class FavoritesItemsAdapter : ReportingItemsAdapterBase
    {
        public FavoritesItemsAdapter()
        {
            // Each FavoritesCommand result is discarded and replaced by a null parameter, so the
            // refresh command gets the same input for every trigger.
            FavoritesCommand.Select(_ => (string?)null).InvokeCommand(ThrottleRefreshCommand).DisposeWith(Disposables);
        }
        /// <summary>
        /// Observable.Return emits one false and completes, so this value never changes at runtime.
        /// </summary>
        protected override IObservable<bool> OnGetIsCategoryAdministrationVisibleObservable()
        {
            return Observable.Return(false);
        }

        protected override IObservable<bool> OnGetToolbarVisibleObservable()
        {
            return Observable.Return(false);
        }

        protected override void OnWhenParentActivated(System.Reactive.Disposables.CompositeDisposable disposable)
        {
            // The base activation wiring runs first, and the listeners below are added to the same
            // disposable.
            base.OnWhenParentActivated(disposable);

            // Only messages published under MessageContract reach these listeners, and their
            // payloads are dropped in favour of null.
            ReactiveHandler.InvokeCommand(MessageBus.Current.Listen<ReportSettingsChangedMessage>(MessageContract).Select(_ => (string?)null), ThrottleRefreshCommand).DisposeWith(disposable);
            ReactiveHandler.InvokeCommand(MessageBus.Current.Listen<ReportJobSettingsChangedMessage>(MessageContract).Select(_ => (string?)null), ThrottleRefreshCommand).DisposeWith(disposable);
            ReactiveHandler.InvokeCommand(MessageBus.Current.Listen<AttachmentSettingsChangedMessage>(MessageContract).Select(_ => (string?)null), ThrottleRefreshCommand).DisposeWith(disposable);
        }

        /// <summary>
        /// The service is resolved again on every access and is not cached in a field.
        /// </summary>
        private IFavoritesService FavoriteService => this.GetRequiredService<IFavoritesService>();

        protected override async Task<IReadOnlyList<ReportingTileItemBaseViewModel>> OnGetItems(CancellationToken cancellation)
        {
            // Both filter arguments are null, and cancellation is passed straight through to the
            // service call.
            var reports = await FavoriteService.GetFavorites(null, null, cancellation);
            return MapFavorites(this, reports);
        }
    }
}
