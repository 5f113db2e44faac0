/*
 * Hosts a navigation frame whose page follows the view model's CurrentPage. On each non-null value
 * it selects the page tagged with that page view model, or creates one holding a view built by
 * ClientModule, then removes pages whose view models are disposed. Pages are matched by reference,
 * so a view model shown again reuses its page. Nothing is subscribed in design mode.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Views
{
    public class NavigationFrameView : XtraUserControl, IViewFor<Obbenix.Fa.Client.Framework.Presentation.Common.NavigationFrameViewModel>
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Obbenix.Fa.Client.Framework.Presentation.Common.NavigationFrameViewModel ViewModel { get => ((IViewFor)this).ViewModel as Obbenix.Fa.Client.Framework.Presentation.Common.NavigationFrameViewModel; set => ((IViewFor)this).ViewModel = value; }
        /// <summary>
        /// Backing store for the typed ViewModel property; ClientModule and ReactiveUI set it
        /// through IViewFor.
        /// </summary>
        object IViewFor.ViewModel { get; set; }

        public NavigationFrameView()
        {
            InitializeComponent();
            if (this.IsInDesignMode())
            {
                return;
            }

            this.WhenActivated(disposables =>
            {
                // The view model must be set before activation, as CreateViewByModel does.
                ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));


                this.ViewModel.WhenAnyValue(x => x.CurrentPage)
                    .WhereNotNull()
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(currentPage =>
                    {
                        // Tag holds the page view model itself, and == on object compares
                        // references.
                        var page = navigationFrame.Pages.Cast<NavigationPage>().FirstOrDefault(p => p.Tag == currentPage);
                        if (page is null)
                        {
                            page = new NavigationPage
                            {
                                Tag = currentPage
                            };
                            navigationFrame.Pages.Add(page);

                            var view = ClientModule.CreateViewByModel(currentPage);
                            view.Size = page.ClientSize;
                            view.Dock = DockStyle.Fill;
                            page.Controls.Add(view);
                        }
                        navigationFrame.SelectedPage = page;

                        // ToList takes a snapshot so pages can be removed while iterating; each
                        // page tagged with a disposed view model is removed and disposed along
                        // with the view it holds.
                        foreach (var p in navigationFrame.Pages.Cast<NavigationPage>().Where(p => p.Tag is ViewModel vm && vm.IsDisposed).ToList())
                        {
                            navigationFrame.Pages.Remove(p);
                            p.Dispose();
                        }
                    })
                    .DisposeWith(disposables);
            });
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Navigation.NavigationFrame navigationFrame;


        /// <summary>
        /// Only components is disposed here; the frame and its pages are disposed as child controls
        /// through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.navigationFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).BeginInit();
            this.SuspendLayout();
            this.navigationFrame.AllowTransitionAnimation = DevExpress.Utils.DefaultBoolean.False;
            this.navigationFrame.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.navigationFrame.Appearance.Options.UseBackColor = true;
            this.navigationFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationFrame.Location = new System.Drawing.Point(0, 0);
            this.navigationFrame.Name = "navigationFrame";
            this.navigationFrame.Size = new System.Drawing.Size(800, 600);
            this.navigationFrame.TabIndex = 0;
            this.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.navigationFrame);
            this.Name = "NavigationFrameView";
            this.Size = new System.Drawing.Size(800, 600);
            ((System.ComponentModel.ISupportInitialize)(this.navigationFrame)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
