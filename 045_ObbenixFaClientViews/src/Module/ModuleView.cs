/*
 * Lays out a module screen from four child controls: breadcrumbs, a page header, a navigation view
 * and a right-anchored settings flyout. Once the view is activated, it binds them to a
 * ModuleViewModel. Activation follows the content view model's links and selected page, passes the
 * sub view models to the navigation and settings children, and refreshes the header when the
 * localization changes. A look-and-feel style handler keeps the background color in step with the
 * skin.
 */
using DevExpress.Utils.Filtering;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Views.Common.Navigation;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Module
{
    public class ModuleView : DevExpress.XtraEditors.XtraUserControl, IViewFor<ModuleViewModel>
    {
        private System.ComponentModel.IContainer? components;
        private BreadcrumbsControl breadcrumbsControl = null!;
        private DevExpress.XtraEditors.PanelControl panelLine = null!;
        private NavigationView navViewControl = null!;
        private SideSettingsView settingsView = null!;
        private NavigationHeaderControl headerControl = null!;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ModuleViewModel? ViewModel { get; set; }

        object? IViewFor.ViewModel
        {
            get => ViewModel;
            // A view model of any other type is stored as null rather than rejected.
            set => ViewModel = value as ModuleViewModel;
        }

        /// <summary>
        /// Lets derived views reach the navigation child.
        /// </summary>
        protected NavigationView NavViewControl => navViewControl;

        public ModuleView()
        {
            InitializeComponent();
            if (this.IsInDesignMode())
                return;
            // Binding waits for activation, so ViewModel must be set before then, or
            // OnWhenActivated throws.
            this.WhenActivated(OnWhenActivated);
            // Applies the skin colors once at construction, so the initial look matches the skin
            // before any style change is raised.
            SetSkinColors();
        }

        private void OnPaletteChanged(object? sender, EventArgs e) => this.SetSkinColors();

        void SetSkinColors()
        {
            var color = AppColors.NeutralBackground1.Color;
            BackColor = color;
            settingsView.BackColor = color;
            headerControl.BackColor = color;
            breadcrumbsControl.BackColor = color;
            panelLine.BackColor = color;
            Appearance.BackColor = color;
        }

        protected virtual void OnWhenActivated(CompositeDisposable disposables)
        {
            ArgumentNullException.ThrowIfNull(ViewModel);

            DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;

            // StyleChanged belongs to the process-wide default look-and-feel, so a handler left
            // attached after deactivation would keep this view reachable.
            Disposable
               .Create(() => DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged)
               .DisposeWith(disposables);

            ViewModel.ContentViewModel
                .WhenAnyValue(x => x.Links)
                .Subscribe(x =>
                {
                    breadcrumbsControl.Links = x;
                    breadcrumbsControl.RefreshDataContext();
                })
                .DisposeWith(disposables);

            // CombineLatest emits the page whenever any of its four header properties changes, and
            // Switch drops the previous page's stream on reselection. The 30 ms throttle merges
            // bursts, so four properties set back to back give one header update. ObserveOn is
            // needed because Throttle emits on a timer thread.
            ViewModel.ContentViewModel
               .WhenAnyValue(x => x.SelectedPage)
               .WhereNotNull()
               .Select(page => Observable.CombineLatest(
                   page.WhenAnyValue(p => p.HeaderTitle),
                   page.WhenAnyValue(p => p.HeaderSubtitle),
                   page.WhenAnyValue(p => p.HeaderDescription),
                   page.WhenAnyValue(p => p.HeaderImageName),
                   (title, subtitle, desc, img) => page
               ))
               .Switch()
               .Throttle(TimeSpan.FromMilliseconds(30))
               .ObserveOn(RxApp.MainThreadScheduler)
               .Subscribe(page =>
               {
                   // The finally block makes EndUpdate run even if a setter throws, so the header
                   // is never left inside an update.
                   headerControl.BeginUpdate();
                   try
                   {
                       headerControl.ImageName = page.HeaderImageName;
                       headerControl.Title = page.HeaderTitle;
                       headerControl.Subtitle = page.HeaderSubtitle;
                       headerControl.Description = page.HeaderDescription;
                       headerControl.RefreshDataContext();
                   }
                   finally
                   {
                       headerControl.EndUpdate();
                   }
               })
               .DisposeWith(disposables);


            this.navViewControl.ViewModel = ViewModel.ContentViewModel;

            this.settingsView.ViewModel = ViewModel.SettingsViewModel;

            // Skip(1) drops the value WhenAnyValue emits on subscription, so only real
            // localization changes repaint the header.
            ViewModel.Context
               .WhenAnyValue(x => x.CurrentLocalization)
               .Skip(1)
               .Throttle(TimeSpan.FromMilliseconds(50))
               .ObserveOn(RxApp.MainThreadScheduler)
               .Subscribe(_ => this.headerControl.Refresh())
               .DisposeWith(disposables);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching here as well covers disposal without a prior deactivation; removing a
            // handler that is not attached does nothing.
            if (disposing)
                DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
            if (disposing && components is not null) components.Dispose();
            base.Dispose(disposing);
        }

#pragma warning disable S3442 
#pragma warning disable S1144
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleView));
            breadcrumbsControl = new BreadcrumbsControl();
            panelLine = new DevExpress.XtraEditors.PanelControl();
            navViewControl = new NavigationView();
            settingsView = new SideSettingsView();
            headerControl = new NavigationHeaderControl();
            breadcrumbsControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)settingsView).BeginInit();
            SuspendLayout();
            // 
            // breadcrumbsControl
            // 
            breadcrumbsControl.Appearance.BackColor = Color.White;
            breadcrumbsControl.Appearance.Options.UseBackColor = true;
            breadcrumbsControl.Controls.Add(panelLine);
            resources.ApplyResources(breadcrumbsControl, "breadcrumbsControl");
            breadcrumbsControl.Name = "breadcrumbsControl";
            // 
            // panelLine
            // 
            resources.ApplyResources(panelLine, "panelLine");
            panelLine.Name = "panelLine";
            // 
            // navViewControl
            // 
            navViewControl.Appearance.BackColor = Color.White;
            navViewControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(navViewControl, "navViewControl");
            navViewControl.Name = "navViewControl";
            // 
            // settingsView
            // 
            resources.ApplyResources(settingsView, "settingsView");
            settingsView.Name = "settingsView";
            settingsView.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Right;
            settingsView.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.None;
            settingsView.OwnerControl = this;
            // 
            // headerControl
            // 
            headerControl.Description = "Description";
            resources.ApplyResources(headerControl, "headerControl");
            headerControl.ImageName = "Image";
            headerControl.Name = "headerControl";
            headerControl.Subtitle = "Subtitle";
            headerControl.Title = "Title";
            // 
            // ModuleView
            // 
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(navViewControl);
            Controls.Add(settingsView);
            Controls.Add(headerControl);
            Controls.Add(breadcrumbsControl);
            Name = "ModuleView";
            breadcrumbsControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)settingsView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
