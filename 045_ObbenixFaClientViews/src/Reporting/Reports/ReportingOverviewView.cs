/*
 * Shows the reporting overview, a tile list of reports, attachments and report jobs with a toolbar
 * and one popup menu per tile kind. On activation it subscribes to view-model properties that
 * switch the toolbar, the search panel position and the flyout, and it rebinds the menu entries
 * whenever the active tile or the items adapter changes. A menu entry is visible only while its
 * command can execute and its access flag is true. BindCommand keeps each entry's command binding
 * in the entry's Tag, so MakeInvisible and the next rebind can dispose it. Adapter and item
 * bindings each live in their own composite, which is replaced on change and also chained to the
 * activation scope.
 */
using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Module;
using Obbenix.Fa.Client.Views.Services;
using Obbenix.Fa.Client.Views.Services.FileDragDrop;

namespace Obbenix.Fa.Client.Views.Reporting.Reports
{
    public class ReportingOverviewView : ModuleOverviewView, IViewFor<ReportingOverviewViewModel>
    {
        /// <summary>
        /// Created in export mode and handed to every export command as its parameter, on report,
        /// attachment and report job tiles alike.
        /// </summary>
        private IFileDialogService _jsonFileDialogService;
        /// <summary>
        /// Bindings for the create entry of the current adapter; BindAdapter disposes and replaces
        /// this composite each time Adapter changes.
        /// </summary>
        private CompositeDisposable? _adapterCommandsDisposables;
        /// <summary>
        /// Bindings for the entries of the active tile; BindItem disposes it on each selection
        /// change and leaves the disposed composite in place when nothing is selected.
        /// </summary>
        private CompositeDisposable? _itemCommandsDisposables;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ReportingOverviewViewModel ViewModel
        {
            // Typed access to the base class's view model, hidden from the designer and its
            // serialization.
            get => GetViewModel<ReportingOverviewViewModel>()!;
            set => SetViewModel<ReportingOverviewViewModel>(value);
        }

        public ReportingOverviewView()
        {
            InitializeComponent();
            // Assigned before the design-mode check so the field is set even when the designer
            // hosts the control.
            _jsonFileDialogService = new JsonFileDialogService(this, DialogMode.Export);

            if (this.IsInDesignMode())
            {
                // The designer stops here, so no runtime styling or shortcut handling is attached
                // there.
                return;
            }

            panelMainBar.ForeColor = Color.White;
            // Starts hidden; the BarVisible subscription in OnWhenActivated decides the real
            // visibility.
            panelMainBar.Visible = false;

            // The two create entries on the main bar are drawn with caption and glyph instead of
            // the default paint style.
            mainBar.LinksPersistInfo.AddRange(
            [
                new(BarLinkUserDefines.PaintStyle, itemNewAttachment, BarItemPaintStyle.CaptionGlyph),
                new(BarLinkUserDefines.PaintStyle, itemNewReportJob, BarItemPaintStyle.CaptionGlyph),
            ]);

            // These export entries get no resources of their own in InitializeComponent, so they
            // copy caption and image from exportMenuItem. Separate items let each popup bind
            // export to its own tile's command.
            exportReportJobMenuItem.Caption = exportMenuItem.Caption;
            exportReportJobMenuItem.ImageOptions.SvgImage = exportMenuItem.ImageOptions.SvgImage;

            exportAttachmentMenuItem.Caption = exportMenuItem.Caption;
            exportAttachmentMenuItem.ImageOptions.SvgImage = exportMenuItem.ImageOptions.SvgImage;

            // Update handling of Delete (override base)
            barManager.ShortcutItemClick += (s, e) =>
            {
                // Cancels the Delete shortcut while either search panel has focus, so pressing
                // Delete while typing a search does not run the delete command of the active tile.
                if (e.Item == deleteMenuItem && (panelSearchForCategory.ContainsFocus || panelSearchForBar.ContainsFocus))
                {
                    e.Cancel = true;
                }
            };
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);
            // Every subscription below dereferences ViewModel, so activation without one fails
            // here with a clear exception.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            ControlHelper.SubscribeToInitialize(ViewModel, this);
            // The report design service gets this control's window handle as its owner.
            this.GetRequiredService<IReportDesignService>().OwnerHandle = Handle;
            this.RegisterFileDragDrop(
                (s, files) => false,
                ReactiveCommand.Create<string[], Unit>(x => Unit.Default)).DisposeWith(disposables);

            // The popup is chosen on each emission through GetActivePopupMenu, so it always
            // matches the tile that is active at that moment.
            ViewModel.TileControlViewModel.MoreCommand
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(isClick => tileControl.ShowOptionsMenu(isClick, GetActivePopupMenu()))
                .DisposeWith(disposables);

            ViewModel.WhenAnyValue(x => x.BrowseDefReportsVisible)
                .Where(_ => FindForm() != null)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(visible =>
                {
                    if (visible)
                    {
                        // Caps the flyout at its current size before showing it. With Height 800
                        // and a flyout 200 high, the manual location is y = 800 - 200 - 170 = 430.
                        flyoutPanel.MaximumSize = flyoutPanel.Size;
                        flyoutPanelControl.MaximumSize = flyoutPanel.MaximumSize;
                        flyoutPanel.Options.CloseOnOuterClick = true;
                        flyoutPanel.Options.CloseOnHidingOwner = true;
                        flyoutPanel.Options.AnchorType = PopupToolWindowAnchor.Manual;
                        flyoutPanel.Options.Location = new Point(0, Height - flyoutPanel.Height - 170);
                        flyoutPanel.Options.AnimationType = PopupToolWindowAnimation.Slide;
                        flyoutPanel.ShowPopup();
                    }
                    else
                    {
                        flyoutPanel.HidePopup();
                    }
                })
                .DisposeWith(disposables);

            hyperlinkBrowseAllReports.BindCommand(ViewModel.BrowseAllReportsCommand)
                .DisposeWith(disposables);

            // Swaps the search box between the bar panel and the category panel and brings the
            // matching strip to the front; the two panels are never visible at the same time.
            ViewModel.WhenAnyValue(x => x.BarVisible)
               .ObserveOn(RxApp.MainThreadScheduler)
               .Subscribe(visible =>
               {
                   panelMainBar.Visible = visible;
                   if (visible)
                   {
                       panelSearchForCategory.Visible = false;
                       panelSearchForBar.Visible = true;
                       standaloneBarDockControl.BringToFront();
                       tileControl.MovePanelSearch(panelSearchForBar);
                   }
                   else
                   {
                       panelSearchForCategory.Visible = true;
                       panelSearchForBar.Visible = false;
                       navCategoriesViewControl.BringToFront();
                       tileControl.MovePanelSearch(panelSearchForCategory);
                   }
               })
                .DisposeWith(disposables);

            // WhenAnyValue also emits the current value, so the active tile's menu entries are
            // bound as soon as the view activates.
            ViewModel.ItemsViewModel.WhenAnyValue(x => x.ActiveItem)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(item => BindItem(ViewModel.ItemsViewModel, item, disposables))
                .DisposeWith(disposables);

            ViewModel.ItemsViewModel.WhenAnyValue(x => x.Adapter)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(adapter => BindAdapter(adapter, disposables))
                .DisposeWith(disposables);
        }

        /// <summary>
        /// Hides all three create entries and then binds only the one that matches the adapter
        /// type. A null or any other adapter matches no branch and leaves all three hidden.
        /// </summary>
        private void BindAdapter(ReportingItemsAdapterBase adapter, CompositeDisposable disposables)
        {
            _adapterCommandsDisposables?.Dispose();
            // Chained to the activation scope, so deactivation disposes it even if Adapter never
            // changes again.
            _adapterCommandsDisposables = new CompositeDisposable().DisposeWith(disposables);
            MakeInvisible(createReportMenuItem, itemNewReportJob, itemNewAttachment);

            if (adapter is ReportsItemsBaseAdapter reportsAdapter)
            {
                BindCommand(reportsAdapter.CreateCommand, createReportMenuItem, _adapterCommandsDisposables,
                    reportsAdapter.WhenAnyValue(x => x.CreateAccessed));
            }
            else if (adapter is ReportJobsItemsAdapter reportJobsAdapter)
            {
                BindCommand(reportJobsAdapter.CreateCommand, itemNewReportJob, _adapterCommandsDisposables,
                    reportJobsAdapter.WhenAnyValue(x => x.CreateAccessed));
            }
            else if (adapter is AttachmentsItemsAdapter attachmentsAdapter)
            {
                BindCommand(attachmentsAdapter.CreateCommand, itemNewAttachment, _adapterCommandsDisposables,
                    attachmentsAdapter.WhenAnyValue(x => x.CreateAccessed));
            }
        }

        /// <summary>
        /// Replaces every item-level binding with those of the new active tile. A null item only
        /// hides the entries.
        /// </summary>
        private void BindItem(ReportingItemsViewModel vm, TileControlItemViewModel? item,
            CompositeDisposable disposables)
        {
            _itemCommandsDisposables?.Dispose();
            // Every item-level menu entry is hidden first, so a tile of another type leaves no
            // entry of the previous tile visible (clone and duplicate share Ctrl+D). With no
            // selection, no new composite is created.
            MakeInvisible(exportMenuItem, generateJobMenuItem, duplicateMenuItem, openMenuItem, designMenuItem,
                settingsMenuItem, cloneMenuItem, deleteMenuItem, localizeMenuItem, assignTenantsMenuItem,
                exportReportJobMenuItem, exportAttachmentMenuItem);
            if (item is null)
            {
                return;
            }

            // Created only once a tile is selected, and chained to the activation scope like the
            // adapter composite.
            _itemCommandsDisposables = new CompositeDisposable().DisposeWith(disposables);

            switch (item)
            {
                case ReportTileItemViewModel report:
                    BindReportItem(report, _itemCommandsDisposables);
                    break;
                case AttachmentTileItemViewModel attachment:
                    BindAttachmentItem(attachment, _itemCommandsDisposables);
                    break;
                case ReportJobTileItemViewModel reportJob:
                    BindReportJobItem(reportJob, _itemCommandsDisposables);
                    break;
                default:
                    // Only the three tile kinds handled above have menu bindings; any other item
                    // type throws inside the subscription.
                    throw new NotSupportedException($"Item of type {item.GetType().FullName} is not supported.");
            }
        }

        /// <summary>
        /// Report tiles use cloneMenuItem and the shared exportMenuItem. They are the only kind
        /// bound to design and localize.
        /// </summary>
        private void BindReportItem(ReportTileItemViewModel item, CompositeDisposable disposables)
        {
            BindCommand(item.OpenCommand, openMenuItem, disposables, item.WhenAnyValue(x => x.OpenAccessed));
            BindCommand(item.CloneCommand, cloneMenuItem, disposables, item.WhenAnyValue(x => x.CloneAccessed));
            BindCommand(item.DesignCommand, designMenuItem, disposables, item.WhenAnyValue(x => x.DesignAccessed));
            BindCommand(item.SettingsCommand, settingsMenuItem, disposables, item.WhenAnyValue(x => x.PropertiesAccessed));
            BindCommand(item.LocalizeCommand, localizeMenuItem, disposables, item.WhenAnyValue(x => x.LocalizeAccessed));
            BindCommand(item.AssignToTenantsCommand, assignTenantsMenuItem, disposables, item.WhenAnyValue(x => x.AssignAccessed));
            BindCommand(item.DeleteCommand, deleteMenuItem, disposables, item.WhenAnyValue(x => x.DeleteAccessed));
            BindCommand(item.ExportCommand, exportMenuItem, disposables, item.WhenAnyValue(x => x.ExportAccessed), () => _jsonFileDialogService);
        }

        private void BindAttachmentItem(AttachmentTileItemViewModel item, CompositeDisposable disposables)
        {
            BindCommand(item.OpenCommand, openMenuItem, disposables, item.WhenAnyValue(x => x.OpenAccessed));
            // Attachments bind clone to duplicateMenuItem, the entry that popupMenuAttachment
            // lists, and export to their own export entry.
            BindCommand(item.CloneCommand, duplicateMenuItem, disposables, item.WhenAnyValue(x => x.CloneAccessed));
            BindCommand(item.AssignToTenantsCommand, assignTenantsMenuItem, disposables, item.WhenAnyValue(x => x.AssignEnabled));
            BindCommand(item.SettingsCommand, settingsMenuItem, disposables, item.WhenAnyValue(x => x.PropertiesAccessed));
            BindCommand(item.DeleteCommand, deleteMenuItem, disposables, item.WhenAnyValue(x => x.DeleteAccessed));
            BindCommand(item.ExportCommand, exportAttachmentMenuItem, disposables, item.WhenAnyValue(x => x.ExportAccessed), () => _jsonFileDialogService);
        }

        /// <summary>
        /// Report jobs bind five entries, with neither assign, design nor localize.
        /// </summary>
        private void BindReportJobItem(ReportJobTileItemViewModel item, CompositeDisposable disposables)
        {
            BindCommand(item.OpenCommand, openMenuItem, disposables, item.WhenAnyValue(x => x.OpenAccessed));
            BindCommand(item.CloneCommand, duplicateMenuItem, disposables, item.WhenAnyValue(x => x.CloneAccessed));
            BindCommand(item.SettingsCommand, settingsMenuItem, disposables, item.WhenAnyValue(x => x.PropertiesAccessed));
            BindCommand(item.DeleteCommand, deleteMenuItem, disposables, item.WhenAnyValue(x => x.DeleteAccessed));
            BindCommand(item.ExportCommand, exportReportJobMenuItem, disposables, item.WhenAnyValue(x => x.ExportAccessed), () => _jsonFileDialogService);
        }

        private PopupMenu GetActivePopupMenu()
        {
            // Order matters: a report whose view model has IsDefault false gets the custom menu,
            // and every other report falls through to popupMenuReport. A null or unknown active
            // item also gets popupMenuReport.
            PopupMenu popupMenu = ViewModel?.ItemsViewModel.ActiveItem switch
            {
                ReportTileItemViewModel { ViewModel: { IsDefault: false } } => popupMenuCustomReport,
                ReportTileItemViewModel => popupMenuReport,
                AttachmentTileItemViewModel => popupMenuAttachment,
                ReportJobTileItemViewModel => popupMenuReportJob,
                _ => popupMenuReport,
            };

            // Delete is the last link and begins a group, so the separator is drawn only while
            // delete is visible. This avoids a trailing separator above a hidden entry.
            foreach (BarItemLink link in popupMenu.ItemLinks)
            {
                if (link.Item == deleteMenuItem)
                {
                    link.BeginGroup = deleteMenuItem.Visibility == BarItemVisibility.Always;
                }
            }

            return popupMenu;
        }

        /// <summary>
        /// Disposes the command binding kept in each entry's Tag and then hides the entry, so a
        /// hidden entry no longer reacts to clicks or shortcuts.
        /// </summary>
        private void MakeInvisible(params BarButtonItem[] items)
        {
            foreach (BarButtonItem item in items)
            {
                if (item.Tag is IDisposable disposable)
                {
                    disposable.Dispose();
                }

                item.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Shows an entry only while both the command's CanExecute and the access flag are true.
        /// CombineLatest emits nothing until both sources have produced a value. The entry stays
        /// bound whenever access is true, even while CanExecute is false.
        /// </summary>
        private void BindCommand<TParam, TResult>(
            ReactiveCommand<TParam, TResult> command,
            BarButtonItem item,
            CompositeDisposable disposables,
            IObservable<bool> accessObservable,
            Func<object>? queryCommandParameter = null)
        {
            command.CanExecute.CombineLatest(accessObservable)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(state =>
                {
                    (bool canExecute, bool processAccessed) = state;
                    // For example, CanExecute false and access true hides the entry but rebinds
                    // it, while access false hides it and leaves it unbound.
                    item.Visibility = canExecute && processAccessed
                        ? BarItemVisibility.Always : BarItemVisibility.Never;

                    (item.Tag as IDisposable)?.Dispose();
                    // queryCommandParameter is handed to the binding, so export gets the dialog
                    // service as its parameter.
                    if (processAccessed)
                    {
                        // Don't dispose until next (async binding)
                        item.Tag = item.BindCommand(command, queryCommandParameter).DisposeWith(disposables);
                    }
                })
                .DisposeWith(disposables);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the four popup menus created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the menu entries and the four popup menus, then loads captions and images from
        /// resources. Clone and duplicate both use Ctrl+D, so BindItem hides every entry before it
        /// binds the ones of the active tile. Each popup's delete link begins a group, and
        /// GetActivePopupMenu adjusts that group on every show. Layout stays suspended until all
        /// settings are applied.
        /// </summary>
        private void InitializeComponent()
        {
            // Initialize all generated fields and then suspend layout
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportingOverviewView));
            createReportMenuItem = new DevExpress.XtraBars.BarButtonItem();
            openMenuItem = new DevExpress.XtraBars.BarButtonItem();
            cloneMenuItem = new DevExpress.XtraBars.BarButtonItem();
            duplicateMenuItem = new DevExpress.XtraBars.BarButtonItem();
            designMenuItem = new DevExpress.XtraBars.BarButtonItem();
            localizeMenuItem = new DevExpress.XtraBars.BarButtonItem();
            assignTenantsMenuItem = new DevExpress.XtraBars.BarButtonItem();
            settingsMenuItem = new DevExpress.XtraBars.BarButtonItem();
            deleteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            exportMenuItem = new DevExpress.XtraBars.BarButtonItem();
            generateJobMenuItem = new DevExpress.XtraBars.BarButtonItem();
            previewMenuItem = new DevExpress.XtraBars.BarButtonItem();
            lblLookingFor = new DevExpress.XtraEditors.LabelControl();
            hyperlinkBrowseAllReports = new DevExpress.XtraEditors.HyperlinkLabelControl();
            itemNewReportJob = new DevExpress.XtraBars.BarButtonItem();
            itemNewAttachment = new DevExpress.XtraBars.BarButtonItem();
            exportReportJobMenuItem = new DevExpress.XtraBars.BarButtonItem();
            exportAttachmentMenuItem = new DevExpress.XtraBars.BarButtonItem();
            popupMenuReport = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuCustomReport = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuAttachment = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuReportJob = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileControl)).BeginInit();
            this.panelMainBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).BeginInit();
            this.flyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).BeginInit();
            this.flyoutPanelControl.SuspendLayout();
            this.panelCategoriesAndSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCustomReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReportJob)).BeginInit();
            this.SuspendLayout();
            // 
            // svgImageCollection
            // 
            this.svgImageCollection.Add("Image", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Image"))));
            this.svgImageCollection.Add("FavoriteStar", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.FavoriteStar"))));
            this.svgImageCollection.Add("FavoriteStarFill", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.FavoriteStarFill"))));
            this.svgImageCollection.Add("ImageMore", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ImageMore"))));
            this.svgImageCollection.Add("ImageRename", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.ImageRename"))));
            this.svgImageCollection.Add("Repair", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Repair"))));
            // 
            // tileControl
            // 
            this.tileControl.Appearance.BackColor = System.Drawing.Color.White;
            this.tileControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.tileControl, "tileControl");
            // 
            // navCategoriesViewControl
            // 
            this.navCategoriesViewControl.Appearance.BackColor = System.Drawing.Color.White;
            this.navCategoriesViewControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.navCategoriesViewControl, "navCategoriesViewControl");
            // 
            // panelMainBar
            // 
            resources.ApplyResources(this.panelMainBar, "panelMainBar");
            // 
            // bottomSidePanel
            // 
            this.bottomSidePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.bottomSidePanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.bottomSidePanel, "bottomSidePanel");
            // 
            // flyoutPanel
            // 
            this.flyoutPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.flyoutPanel.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.flyoutPanel, "flyoutPanel");
            this.flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Bottom;
            this.flyoutPanel.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Slide;
            this.flyoutPanel.Options.CloseOnOuterClick = true;
            this.flyoutPanel.OptionsBeakPanel.BackColor = System.Drawing.Color.White;
            // 
            // flyoutPanelControl
            // 
            this.flyoutPanelControl.Appearance.BackColor = System.Drawing.Color.White;
            this.flyoutPanelControl.Appearance.Options.UseBackColor = true;
            this.flyoutPanelControl.Controls.Add(this.hyperlinkBrowseAllReports);
            this.flyoutPanelControl.Controls.Add(this.lblLookingFor);
            resources.ApplyResources(this.flyoutPanelControl, "flyoutPanelControl");
            // 
            // panelSearchForCategory
            // 
            resources.ApplyResources(this.panelSearchForCategory, "panelSearchForCategory");
            // 
            // panelCategoriesAndSearch
            // 
            resources.ApplyResources(this.panelCategoriesAndSearch, "panelCategoriesAndSearch");
            // 
            // panelSearchForBar
            // 
            resources.ApplyResources(this.panelSearchForBar, "panelSearchForBar");
            // 
            // navViewControl
            // 
            this.navViewControl.Appearance.BackColor = System.Drawing.Color.White;
            this.navViewControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.navViewControl, "navViewControl");
            // 
            // createReportMenuItem
            // 
            resources.ApplyResources(this.createReportMenuItem, "createReportMenuItem");
            this.createReportMenuItem.Id = 1;
            this.createReportMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("createReportMenuItem.ImageOptions.SvgImage");
            this.createReportMenuItem.Name = "createReportMenuItem";
            // 
            // openMenuItem
            // 
            resources.ApplyResources(this.openMenuItem, "openJobMenuItem");
            this.openMenuItem.Id = 3;
            this.openMenuItem.Name = "openJobMenuItem";
            this.openMenuItem.ShortcutKeyDisplayString = "Enter";
            // 
            // cloneMenuItem
            // 
            resources.ApplyResources(this.cloneMenuItem, "cloneMenuItem");
            this.cloneMenuItem.Id = 6;
            this.cloneMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("cloneMenuItem.ImageOptions.SvgImage");
            this.cloneMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.cloneMenuItem.Name = "cloneMenuItem";
            // 
            // duplicateMenuItem
            // 
            resources.ApplyResources(this.duplicateMenuItem, "duplicateMenuItem");
            this.duplicateMenuItem.Id = 13;
            this.duplicateMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("duplicateMenuItem.ImageOptions.SvgImage");
            this.duplicateMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.duplicateMenuItem.Name = "duplicateMenuItem";
            // 
            // designMenuItem
            // 
            resources.ApplyResources(this.designMenuItem, "designMenuItem");
            this.designMenuItem.Id = 4;
            this.designMenuItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("designMenuItem.ImageOptions.SvgImage")));
            this.designMenuItem.Name = "designMenuItem";
            // 
            // localizeMenuItem
            // 
            resources.ApplyResources(this.localizeMenuItem, "localizeMenuItem");
            this.localizeMenuItem.Id = 7;
            this.localizeMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("localizeMenuItem.ImageOptions.SvgImage");
            this.localizeMenuItem.Name = "localizeMenuItem";
            // 
            // assignTenantsMenuItem
            // 
            resources.ApplyResources(this.assignTenantsMenuItem, "assignTenantsMenuItem");
            this.assignTenantsMenuItem.Id = 8;
            this.assignTenantsMenuItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("assignTenantsMenuItem.ImageOptions.SvgImage")));
            this.assignTenantsMenuItem.Name = "assignTenantsMenuItem";
            // 
            // settingsMenuItem
            // 
            resources.ApplyResources(this.settingsMenuItem, "settingsMenuItem");
            this.settingsMenuItem.Id = 5;
            this.settingsMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("settingsMenuItem.ImageOptions.SvgImage");
            this.settingsMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Return));
            this.settingsMenuItem.Name = "settingsMenuItem";
            // 
            // deleteMenuItem
            // 
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Id = 9;
            this.deleteMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("deleteMenuItem.ImageOptions.SvgImage");
            this.deleteMenuItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.deleteMenuItem.Name = "deleteMenuItem";
            // 
            // exportMenuItem
            // 
            resources.ApplyResources(this.exportMenuItem, "exportMenuItem");
            this.exportMenuItem.Id = 10;
            this.exportMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("exportMenuItem.ImageOptions.SvgImage");
            this.exportMenuItem.Name = "exportMenuItem";
            // 
            // exportReportJobMenuItem
            // 
            this.exportReportJobMenuItem.Id = 17;
            this.exportReportJobMenuItem.Name = "exportReportJobMenuItem";
            // 
            // exportAttachmentMenuItem
            // 
            this.exportAttachmentMenuItem.Id = 18;
            this.exportAttachmentMenuItem.Name = "exportAttachmentMenuItem";
            // 
            // generateJobMenuItem
            // 
            resources.ApplyResources(this.generateJobMenuItem, "generateJobMenuItem");
            this.generateJobMenuItem.Id = 12;
            this.generateJobMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("generateJobMenuItem.ImageOptions.SvgImage");
            this.generateJobMenuItem.Name = "generateJobMenuItem";
            // 
            // previewMenuItem
            // 
            resources.ApplyResources(this.previewMenuItem, "previewMenuItem");
            this.previewMenuItem.Id = 2;
            this.previewMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("previewMenuItem.ImageOptions.SvgImage");
            this.previewMenuItem.Name = "previewMenuItem";
            // 
            // lblLookingFor
            // 
            resources.ApplyResources(this.lblLookingFor, "lblLookingFor");
            this.lblLookingFor.Name = "lblLookingFor";
            // 
            // hyperlinkBrowseAllReports
            // 
            resources.ApplyResources(this.hyperlinkBrowseAllReports, "hyperlinkBrowseAllReports");
            this.hyperlinkBrowseAllReports.Name = "hyperlinkBrowseAllReports";
            // 
            // itemNewReportJob
            // 
            resources.ApplyResources(this.itemNewReportJob, "itemNewReportJob");
            this.itemNewReportJob.Id = 14;
            this.itemNewReportJob.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("itemNewReportJob.ImageOptions.SvgImage");
            this.itemNewReportJob.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("itemNewReportJob.ItemAppearance.Normal.Font")));
            this.itemNewReportJob.ItemAppearance.Normal.Options.UseFont = true;
            this.itemNewReportJob.Name = "itemNewReportJob";
            // 
            // itemNewAttachment
            // 
            resources.ApplyResources(this.itemNewAttachment, "itemNewAttachment");
            this.itemNewAttachment.Id = 16;
            this.itemNewAttachment.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("itemNewAttachment.ImageOptions.SvgImage")));
            this.itemNewAttachment.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("itemNewAttachment.ItemAppearance.Normal.Font")));
            this.itemNewAttachment.ItemAppearance.Normal.Options.UseFont = true;
            this.itemNewAttachment.Name = "itemNewAttachment";
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(
            [
                new DevExpress.XtraBars.LinkPersistInfo(this.openMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.designMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.cloneMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.localizeMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.assignTenantsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.settingsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenuItem, true)
            ]);
            this.popupMenuReport.Manager = this.barManager;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // popupMenuCustomReport
            // 
            this.popupMenuCustomReport.LinksPersistInfo.AddRange(
            [
                new DevExpress.XtraBars.LinkPersistInfo(this.openMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.designMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.cloneMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.localizeMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.assignTenantsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.settingsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenuItem, true)
            ]);
            this.popupMenuCustomReport.Manager = this.barManager;
            this.popupMenuCustomReport.Name = "popupMenuCustomReport";
            // 
            // popupMenuAttachment
            // 
            this.popupMenuAttachment.LinksPersistInfo.AddRange(
            [
                new DevExpress.XtraBars.LinkPersistInfo(this.openMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.duplicateMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.assignTenantsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportAttachmentMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.settingsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenuItem, true)
            ]);
            this.popupMenuAttachment.Manager = this.barManager;
            this.popupMenuAttachment.Name = "popupMenuAttachment";
            // 
            // popupMenuReportJob
            // 
            this.popupMenuReportJob.LinksPersistInfo.AddRange(
            [
                new DevExpress.XtraBars.LinkPersistInfo(this.openMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.duplicateMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.exportReportJobMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.settingsMenuItem),
                new DevExpress.XtraBars.LinkPersistInfo(this.deleteMenuItem, true)
            ]);
            this.popupMenuReportJob.Manager = this.barManager;
            this.popupMenuReportJob.Name = "popupMenuReportJob";
            // 
            // ReportingOverviewView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReportingOverviewView";
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileControl)).EndInit();
            this.panelMainBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).EndInit();
            this.flyoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).EndInit();
            this.flyoutPanelControl.ResumeLayout(false);
            this.flyoutPanelControl.PerformLayout();
            this.panelCategoriesAndSearch.ResumeLayout(false);
            this.panelCategoriesAndSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCustomReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReportJob)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Container for the components created with it; Dispose releases it along with the popup
        /// menus.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarButtonItem createReportMenuItem;
        private DevExpress.XtraBars.BarButtonItem settingsMenuItem;
        private DevExpress.XtraBars.BarButtonItem deleteMenuItem;
        private DevExpress.XtraBars.BarButtonItem localizeMenuItem;
        private DevExpress.XtraBars.BarButtonItem cloneMenuItem;
        private DevExpress.XtraBars.BarButtonItem exportMenuItem;
        private DevExpress.XtraBars.BarButtonItem designMenuItem;
        private DevExpress.XtraBars.BarButtonItem previewMenuItem;
        private DevExpress.XtraBars.BarButtonItem generateJobMenuItem;
        private DevExpress.XtraBars.BarButtonItem duplicateMenuItem;
        private DevExpress.XtraBars.BarButtonItem openMenuItem;
        private DevExpress.XtraBars.BarButtonItem assignTenantsMenuItem;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkBrowseAllReports;
        private DevExpress.XtraEditors.LabelControl lblLookingFor;
        private DevExpress.XtraBars.BarButtonItem itemNewReportJob;
        private DevExpress.XtraBars.BarButtonItem exportReportJobMenuItem;
        private DevExpress.XtraBars.BarButtonItem exportAttachmentMenuItem;
        private DevExpress.XtraBars.BarButtonItem itemNewAttachment;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraBars.PopupMenu popupMenuCustomReport;
        private DevExpress.XtraBars.PopupMenu popupMenuAttachment;
        private DevExpress.XtraBars.PopupMenu popupMenuReportJob;
    }
}
