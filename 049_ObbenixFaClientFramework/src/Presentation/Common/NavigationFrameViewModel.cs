/*
 * Provides a frame that shows one page at a time and mirrors that page's header and, when the
 * frame has no PermissionKey, its access state. The constructor sets default texts, creates the
 * first page through CreatePageViewModel and wires two subscriptions. NavigateTo swaps in a new
 * page and restores the former one once the new page is disposed, which gives simple back
 * navigation.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common
{
    public abstract class NavigationFrameViewModel : NavigatedViewModel
    {
        [Reactive]
        public NavigationFramePageViewModel CurrentPage { get; protected set; }

        public override bool CanClose => false;

        [Reactive]
        public override string HeaderTitle { get; set; }
        [Reactive]
        public override string HeaderSubtitle { get; set; }
        [Reactive]
        public override string HeaderDescription { get; set; }
        [Reactive]
        public override string HeaderImageName { get; set; }

        protected abstract NavigationFramePageViewModel CreatePageViewModel();

        public NavigationFrameViewModel()
        {
            HeaderTitle = string.Empty;
            HeaderSubtitle = string.Empty;
            HeaderDescription = string.Empty;
            HeaderImageName = "Image";
            Title = "Navigation Frame";
            Subtitle = "Description";
            ImageName = "Image";

            CurrentPage = CreatePageViewModel();

                // This only watches the page created here; later pages pass their IsAccessed only
                // through the header subscription below.
                CurrentPage.WhenAnyValue(x => x.IsAccessed)
                               .Subscribe((isAccessed) =>
                               {
                                   // A frame with its own PermissionKey keeps its own access state
                                   // instead of copying the page's.
                                   if (string.IsNullOrEmpty(PermissionKey))
                                   {
                                       IsAccessed = isAccessed;
                                   }
                               })
                               .DisposeWith(_disposables);

            // WhenAnyValue emits current values at once, so selecting a page copies its header
            // straight away, and Switch drops the previous page's streams so its later changes no
            // longer reach the frame.
            this
                .WhenAnyValue(x => x.CurrentPage)  // reacts to NavigationFrameViewModel.CurrentPage
                .WhereNotNull()
                .Select(page =>
                    Observable.Merge(
                        page.WhenAnyValue(p => p.Title),
                        page.WhenAnyValue(p => p.Subtitle),
                        page.WhenAnyValue(p => p.Description),
                        page.WhenAnyValue(p => p.ImageName)
                    )
                    .Select(_ => page)
                )
                .Switch()
                .Subscribe(page =>
                {
                    // Any change to the page's Title, Subtitle, Description or ImageName triggers
                    // copying all four of its Header values.
                    HeaderTitle = page.HeaderTitle;
                    HeaderSubtitle = page.HeaderSubtitle;
                    HeaderDescription = page.HeaderDescription;
                    HeaderImageName = page.HeaderImageName;
                    if (string.IsNullOrEmpty(PermissionKey))
                    {
                        IsAccessed = page.IsAccessed;
                    }
                })
                .DisposeWith(_disposables);
        }

        public void NavigateTo(NavigationFramePageViewModel pageVm)
        {
            // For example, with A shown, NavigateTo(B) followed by disposing B sets CurrentPage
            // back to A; if A was disposed first, B stays current.
            var savedPage = CurrentPage;
            CurrentPage = pageVm;

            // The frame takes ownership of the new page and disposes it together with itself.
            pageVm.DisposeWith(_disposables);
            pageVm.OnDisposed += (object? x, EventArgs e) =>
            {
                if (savedPage != null && !savedPage.IsDisposed) 
                {
                    CurrentPage = savedPage;
                }
            };
        }
    }
}
