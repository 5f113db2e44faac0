/*
 * Keeps the list of open pages. Pages are added directly or through a NavigationMessage, and
 * closed through ClosePage or a CloseMessage. SelectedPage drives the pages' IsSelected flags, the
 * breadcrumb Links and OnNavigated. The bus and selection subscriptions live only while the view
 * model is activated, and disposing it closes every closable page that allows it.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Common.Navigation;


namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation
{
    public class NavigationViewModel : ViewModelBase
    {
        public NavigationViewModel()
        {
            this.Pages = [];
            this.Links = [];

            this.WhenActivated(disposables =>
            {
				_ = this
					.WhenAnyValue(x => x.SelectedPage)
					.Subscribe(page =>
					{
						foreach (var m in Pages)
							m.IsSelected = m == page;

						// A new array reference raises the Pages change notification, so views
						// pick up the changed IsSelected flags.
						Pages = Pages.ToArray();

						if (page != null)
						{
							page.OnNavigated();
							// Every link except the last one is kept. Three links give the first
							// two, and an empty array gives Take(-1), which is empty.
							Links = page.Links.Take(page.Links.Length - 1).ToArray();
						}
						else
						{
							Links = [];
						}
					})
					.DisposeWith(disposables);

				_ = MessageBus.Current.Listen<CloseMessage>(MessageContract)
					.Subscribe(x =>
					{
						// The page is matched by the sender's ViewModelId first, and the message's
						// Id is used as a page id only when that fails.
						var page = Pages.FirstOrDefault(p => p.ViewModelId == x.SenderId);

						if (page != null)
							ClosePage(page.Id, ClosePageReason.None);
						else if (x.Id != null)
							ClosePage(x.Id, ClosePageReason.None);
					})
					.DisposeWith(disposables);

                _ = MessageBus.Current.Listen<NavigationMessage>(MessageContract)
                    .Where(msg => msg != null)
                    .Subscribe(msg =>
                    {
                        var vm = msg.GetViewModel();

                        if (vm != null)
                            AddPage(vm);
                    })
                    .DisposeWith(disposables);
            });
        }

        protected override void OnWhenDisposed()
        {
            ClosePages(ClosePageReason.None);

            base.OnWhenDisposed();
        }

        [Reactive]
        public NavigatedViewModel[] Pages { get; private set; }

        [Reactive]
        public NavigatedViewModel? SelectedPage { get; set; }

        [Reactive]
        public BreadcrumbsLink[] Links { get; private set; }

        [Reactive]
        public bool ShowFilterControl { get; set; }

        public bool AddPage(NavigatedViewModel page)
        {
            // Pages are unique by Id. For an Id that is already open, the existing page is
            // selected, the new instance is dropped and false is returned.
            var existing = this.GetExisting(page);

            if (existing is null)
            {
                this.Pages = this.Pages.Append(page).ToArray();
                this.SelectedPage = page;
            }
            else
            {
                this.SelectedPage = existing;
                return false;
            }

            return true;
        }

        public void AddPages(params NavigatedViewModel[] pages)
        {
            // Nothing is selected here, and duplicates inside the argument itself aren't caught,
            // because GetExisting checks only the current Pages.
            var list = this.Pages.ToList();

            foreach (var p in pages)
            {
                if (this.GetExisting(p) is null)
                    list.Add(p);
            }

            this.Pages = list.ToArray();
        }

        private NavigatedViewModel? GetExisting(NavigatedViewModel page)
        {
            return this.Pages.FirstOrDefault(i => i.Id == page.Id);
        }

        public void ClosePage(string pageId, ClosePageReason reason = ClosePageReason.None)
        {
            var page = this.Pages.FirstOrDefault(i => i.CanClose && i.Id == pageId);

            if (page != null)
            {
                // If the page refuses this reason, it is refreshed and stays open.
                if (!page.CanCloseWithReason(reason))
                {
                    page.Refresh();
                    return;
                }

                var isSelected = SelectedPage == page;
                var index = Pages.ToList().IndexOf(page);

                Pages = Pages.Where(i => i != page).ToArray();

                if (isSelected)
                    SelectedPage = index > 0 && index <= Pages.Length ? Pages[index - 1] : Pages.LastOrDefault();

                // Pages not flagged AutoDisposed are left undisposed.
                if (page.AutoDisposed)
                    page.Dispose();
            }
        }

        public void ClosePages(ClosePageReason reason)
        {
            // The snapshot lets ClosePage replace Pages during the loop.
            foreach (var page in Pages.Where(x => x.CanClose).ToArray())
                this.ClosePage(page.Id, reason);
        }
    }
}
