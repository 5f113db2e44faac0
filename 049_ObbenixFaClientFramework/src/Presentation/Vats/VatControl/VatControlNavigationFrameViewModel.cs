/*
 * Hosts the VAT control page in a navigation frame and keeps the frame's title texts in step with
 * the page being shown. The constructor sets fixed localized titles and images. On activation, two
 * subscriptions, disposed with the activation, reset the titles when the VAT page's selected range
 * changes or when the current page changes.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    using System;
    using System.Reactive.Disposables;

    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;

    using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
    using Obbenix.Fa.Client.Framework.Presentation.Common;
    using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;

    using static Obbenix.Fa.Client.Framework.Presentation.Vats.Localization.VatLocalization;

    public class VatControlNavigationFrameViewModel : NavigationFrameViewModel
    {
        /// <summary>
        /// ReactiveUI.Fody weaves change notification into these overrides, so bound views see
        /// header updates.
        /// </summary>
        [Reactive] public override string HeaderTitle { get; set; }
        [Reactive] public override string HeaderSubtitle { get; set; }
        [Reactive] public override string HeaderDescription { get; set; }

        public VatControlNavigationFrameViewModel()
        {
            this.UpdateTitles();
            this.ImageName = "SeeDo";
            this.HeaderImageName = "SeeDo";
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);
            var vatControlVm = this.CurrentPage as VatControlViewModel;
            // This subscription is made only if the VAT page already exists at activation; a page
            // assigned later is handled by the CurrentPage subscription below.
            if (vatControlVm != null)
            {
                vatControlVm.WhenAnyValue(x => x.SelectedRange)
                    .Subscribe(_ => this.UpdateTitles())
                    .DisposeWith(disposables);
            }

            this.WhenAnyValue(x => x.CurrentPage)
                .WhereNotNull()
                .Subscribe(page =>
                {
                    if (page is VatControlViewModel)
                    {
                        this.UpdateTitles();
                    }
                    else
                    {
                        // Resetting first restores the fixed Title and Subtitle, then the header
                        // shows the other page's own title and subtitle.
                        this.UpdateTitles();
                        this.HeaderTitle = page.Title;
                        this.HeaderSubtitle = page.Subtitle;
                    }
                })
                .DisposeWith(disposables);
        }

        /// <summary>
        /// Assigns fixed localized texts and reads no page state, so a range change only restores
        /// these same texts.
        /// </summary>
        private void UpdateTitles()
        {
            Title = VatControl_Vat;
            Subtitle = VatControl_Review;
            HeaderTitle = VatControl_Vat;
            HeaderSubtitle = VatControl_Review;
        }

        protected override NavigationFramePageViewModel CreatePageViewModel()
        {
            // The frame passes itself into the VAT page's constructor.
            return this.CreateViewModel(() => new VatControlViewModel(this), true);
        }
    }
}
