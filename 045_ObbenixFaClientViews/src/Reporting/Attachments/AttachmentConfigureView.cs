/*
 * A DevExpress user control for configuring an attachment. It shows option pills, a placeholder
 * with a browse link and a file drop target when there is no body, a button that generates a
 * preview, and the preview view once the view model publishes one. On activation, OnWhenActivated
 * connects view-model properties to the controls and control events back to view-model commands,
 * and all of these subscriptions are disposed with the activation scope. panelContent is shared:
 * OnPreviewModel swaps its children for the preview, and RestoreContentPanel puts back the
 * placeholder and the button when ShowPreview turns false. HandleVisibility sets control state
 * from HasBody, CanEdit and CanPreview.
 */
namespace Obbenix.Fa.Client.Views.Reporting.Attachments;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using ReactiveUI;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Common.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Common.Notifications;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Base;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Controls.DragDrop;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Interfaces;
using Obbenix.Fa.Client.Views.Reporting.Attachments.Pills;
using Obbenix.Fa.Client.Views.Services;
using Obbenix.Fa.Client.Views.Services.FileDragDrop;
using Obbenix.Fa.Shared.Extensions;

using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using LinkLabel = System.Windows.Forms.LinkLabel;

[SuppressMessage("Roslyn", "CA1001", Justification = "we are in the dispose")]
public class AttachmentConfigureView : XtraUserControl, IViewFor<AttachmentConfigureViewModel>, IBarView
{
    /// <summary>
    /// Scope created anew on each change of the options list; the previous one is disposed first,
    /// and each new one is also added to the activation scope.
    /// </summary>
    private CompositeDisposable? _pillsDisposables;

    public AttachmentConfigureView()
    {
        InitializeComponent();
        // With mnemonics off, an '&' in localized text is drawn literally instead of marking an
        // access key.
        linkLabelBrowse.UseMnemonic = false;

        // Activation wiring is skipped in the designer, where no view model exists.
        if (this.IsInDesignMode())
        {
            return;
        }

        this.WhenActivated(OnWhenActivated);
    }

    public event EventHandler? BarsMerged;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AttachmentConfigureViewModel ViewModel { get; set; } = null!;

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        // A value of any other type is stored as null.
        set => ViewModel = (value as AttachmentConfigureViewModel)!;
    }

    public StandaloneBarDockControl StandaloneBar => standaloneBarDockControl;

    public Bar Bar => mainBar;

    /// <summary>
    /// Raises BarsMerged; compose mode also calls this directly during activation.
    /// </summary>
    void IBarView.OnMergeBars() => BarsMerged?.Invoke(this, EventArgs.Empty);

    public void OnWhenActivated(CompositeDisposable disposables)
    {
        // Every subscription below dereferences ViewModel, so it must be assigned before
        // activation.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));
        this.ApplyResources(ViewModel, _ =>
        {
            // Line endings are normalized so the IndexOf offset lines up with the displayed
            // characters. For the designer text, "Browse" starts at 59, but it would start at 60
            // with "\r\n".
            linkLabelBrowse.Text = linkLabelBrowse.Text.ReplaceLineEndings("\n");
            var label = ReportingLocalization.AttachmentBrowse_Browse;
            var start = linkLabelBrowse.Text.IndexOf(label, StringComparison.Ordinal);

            // When the localized label isn't found in the text, the whole text becomes the link,
            // so browsing stays reachable.
            linkLabelBrowse.LinkArea = start >= 0
                ? new LinkArea(start, label.Length)
                : new LinkArea(0, linkLabelBrowse.Text.Length);
            // Localized text changes the preferred widths, so the placeholder is laid out again.
            LayoutNoBodyPanel();
        });

        // The refresh button shows the caption and the icon of whichever dropdown item matches the
        // current AutoRefresh mode.
        ViewModel.WhenAnyValue(vm => vm.AutoRefresh)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(autoRefresh =>
            {
                btnRefresh.Caption = autoRefresh ? CommonLocalization.RefreshAuto : CommonLocalization.RefreshManual;
                btnRefresh.ImageOptions.SvgImage = autoRefresh ? btnAutoRefresh.ImageOptions.SvgImage : btnManualRefresh.ImageOptions.SvgImage;
            }).DisposeWith(disposables);

        // && binds tighter than ||, so a drop is accepted when its target is this control or a
        // descendant, and the view model accepts the files.
        this.RegisterFileDragDrop((_, x) => (_ is Control c && Contains(c) || _ == this) && ViewModel.CanAcceptFiles(x), ViewModel.HandleFilesCommand)
            .DisposeWith(disposables);

        // A missing item gets no HasBody or ShowPreview subscriptions; RestoreContentPanel also
        // returns early, so the not-found control stays in place.
        if (ViewModel.IsMissing)
        {
            this.btnGenerateAttachmentPreview.Visible = false;
            this.panelNoBody.Visible = false;
            this.btnGenerateAttachmentPreview.Enabled = this.btnRefresh.Enabled = false;
            this.panelContent.Controls.Add(new ItemNotFoundControl());
        }
        else
        {
            // WhenAnyValue emits the current value on subscription, so visibility is also set once
            // at activation.
            ViewModel.WhenAnyValue(vm => vm.HasBody)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(hasBody =>
                {
                    HandleVisibility();
                }).DisposeWith(disposables);

            // Only transitions to false restore the placeholder; DistinctUntilChanged keeps a
            // repeated value from rebuilding the panel.
            ViewModel.WhenAnyValue(_ => _.ShowPreview).DistinctUntilChanged().ObserveOn(RxApp.MainThreadScheduler)
                .Where(showPreview => showPreview == false)
                .Subscribe(_ => { RestoreContentPanel(); })
                .DisposeWith(disposables);
        }

        // Each pill's Tag holds its option object, which the click handler below recovers.
        ViewModel.AttachmentOptionsCollectionViewModel.WhenAnyValue(_ => _.Options)
            .WhereNotNull()
            .Subscribe(x =>
            {
                _pillsDisposables?.Dispose();
                _pillsDisposables = new CompositeDisposable();
                disposables.Add(_pillsDisposables);

                pillsControl.SetPills(x.Select((option) => new PillData(option.Title, option, option.SubTitle, null, IsDisabled: option.IsDisabled)).ToArray());
            }).DisposeWith(disposables);

        ViewModel.AttachmentOptionsCollectionViewModel.FileDialog = new PdfFileDialogService(this);

        Observable.FromEventPattern<PillClickedEventHandler, PillEventArgs>(
                h => pillsControl.PillClicked += h,
                h => pillsControl.PillClicked -= h)
            .Select(e => e.EventArgs)
            .Subscribe(x =>
            {
                // An option view model opens a flyout under the pill's left edge. Its OkCommand
                // schedules the hide handler on the main thread, and that subscription lives in
                // the flyout's scope i.
                if (x.Pill.Tag is IAttachmentViewModelOption optionVm)
                {
                    FlyoutPanelHelper.QueryShowPopup(pillsControl, (ViewModel)optionVm, x.Pill.Bounds.Left, pillsControl.Bottom, (hideHandler, i) =>
                    {
                        Func<IObservable<Unit>> onSubscribe = () => Observable.Start(hideHandler, RxApp.MainThreadScheduler);
                        optionVm.OkCommand.Subscribe(_ => onSubscribe()).DisposeWith(i);
                    });
                }

                // This check is independent of the one above, so a tag that implements both
                // interfaces gets the popup and is also executed.
                if (x.Pill.Tag is IAttachmentOption option)
                {
                    ViewModel.ExecuteOption(option);
                }
            }).DisposeWith(disposables);

        // Null preview models are filtered out, so clearing one leaves the panel alone; the
        // ShowPreview subscription handles restoring it instead.
        ViewModel.WhenAnyValue(x => x.AttachmentPreviewViewModel)
            .WhereNotNull()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(OnPreviewModel)
            .DisposeWith(disposables);

        btnGenerateAttachmentPreview
            .BindCommand(ViewModel.GeneratePreviewCommand)
            .DisposeWith(disposables);

        Observable.FromEventPattern<LinkLabelLinkClickedEventHandler, LinkLabelLinkClickedEventArgs>(
                h => linkLabelBrowse.LinkClicked += h,
                h => linkLabelBrowse.LinkClicked -= h)
            .Subscribe(_ =>
            {
                // The first browse option in the current list is executed; with none, the click
                // does nothing.
                var browseOption = ViewModel.AttachmentOptionsCollectionViewModel.Options.OfType<AttachmentBrowseOptionViewModel>().FirstOrDefault();
                if (browseOption != null)
                {
                    ViewModel.ExecuteOption(browseOption);
                }
            }).DisposeWith(disposables);

        // Compose mode removes the paddings, hides this view's own bar and raises BarsMerged at
        // once.
        if (ViewModel.IsComposeMode)
        {
            Padding = Padding.Empty;
            panelContent.Padding = Padding.Empty;
            panelHotOptions.Padding = new Padding(0, 0, 0, 16);
            standaloneBarDockControl.Visible = false;
            ((IBarView)this).OnMergeBars();
        }

        btnRefresh.BindCommand(ViewModel.RefreshCommand).DisposeWith(disposables);
        // Both dropdown items run the same AutoRefreshCommand, with true for auto and false for
        // manual.
        btnAutoRefresh.BindCommand(ViewModel.AutoRefreshCommand, () => true).DisposeWith(disposables);
        btnManualRefresh.BindCommand(ViewModel.AutoRefreshCommand, () => false).DisposeWith(disposables);
    }

    private void OnPreviewModel(AttachmentPreviewViewModel vm)
    {
        // Removes everything in the panel, including the placeholder and the generate button,
        // which RestoreContentPanel later adds back.
        this.panelContent.Controls.Clear();

        var attachmentPreview = ClientModule.CreateViewByModel(vm) as AttachmentPreviewView;
        attachmentPreview!.Size = this.panelContent.ClientSize;
        attachmentPreview.Dock = DockStyle.Fill;
        this.panelContent.Controls.Add(attachmentPreview);

        // The preview's bars are merged into this view's bar after the preview is added.
        this.MergeBars(attachmentPreview, this);
    }

    private void RestoreContentPanel()
    {
        // A missing item keeps its not-found control, so restoring is skipped.
        if (ViewModel == null || ViewModel.IsMissing)
        {
            return;
        }

        this.panelContent.Controls.Clear();
        this.panelContent.Controls.Add(panelNoBody);
        this.panelContent.Controls.Add(btnGenerateAttachmentPreview);
        // The restored controls get visibility matching the current HasBody and CanPreview.
        HandleVisibility();
    }

    private void LayoutNoBodyPanel()
    {
        // The panel is as wide as its widest child, and each child is centered in it. With
        // designer sizes 151, 190 and 267, the panel is 267 wide and the image sits at left 58,
        // the label at 38 and the link at 0. In a 747-wide parent the panel's left is (747-267)/2
        // = 240.
        var widest = Math.Max(this.svgImageBoxNoBody.Width, Math.Max(labelBoldNoBody.PreferredWidth, linkLabelBrowse.PreferredWidth));
        panelNoBody.Width = widest;
        foreach (var c in new Control[] { svgImageBoxNoBody, labelBoldNoBody, linkLabelBrowse })
        {
            c.Left = (widest - c.Width) / 2;
        }

        var container = this.panelNoBody.Parent;
        // Before the panel has a parent, only the children are centered.
        if (container != null)
        {
            this.panelNoBody.Left = (container.ClientSize.Width - widest) / 2;
        }
    }

    private void HandleVisibility()
    {
        if (ViewModel == null)
        {
            return;
        }

        // A body shows the generate button and hides the placeholder, and the placeholder accepts
        // input only when CanEdit is true. Generate and refresh are enabled only with both a body
        // and CanPreview.
        var hasBody = ViewModel.HasBody;
        var canEdit = ViewModel.AttachmentOptionsCollectionViewModel.CanEdit;
        btnGenerateAttachmentPreview.Visible = hasBody;
        panelNoBody.Visible = hasBody == false;
        panelNoBody.Enabled = canEdit;
        btnGenerateAttachmentPreview.Enabled = btnRefresh.Enabled = hasBody && ViewModel.CanPreview;
    }

    [SuppressMessage("Minor Bug", "S3900:Arguments values should be used", Justification = "disposing property")]
    protected override void Dispose(bool disposing)
    {
        // components owns the bar manager and the popup menu created in InitializeComponent.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AttachmentConfigureView));
        BarAndDockingController barAndDockingController1 = new BarAndDockingController();
        btnAutoRefresh = new BarButtonItem();
        btnManualRefresh = new BarButtonItem();
        refreshPopupMenu = new ObbenixPopupMenu(components);
        panelContent = new Panel();
        panelNoBody = new Panel();
        svgImageBoxNoBody = new SvgImageBox();
        labelBoldNoBody = new Label();
        linkLabelBrowse = new LinkLabel();
        btnGenerateAttachmentPreview = new SimpleButton();
        panelHotOptions = new Panel();
        pillsControl = new PillsControl();
        barManager = new ObbenixBarManager(components);
        mainBar = new Bar();
        standaloneBarDockControl = new StandaloneBarDockControl();
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        btnRefresh = new BarButtonItem();
        panelContent.SuspendLayout();
        panelNoBody.SuspendLayout();
        ((ISupportInitialize)svgImageBoxNoBody).BeginInit();
        ((ISupportInitialize)refreshPopupMenu).BeginInit();
        panelHotOptions.SuspendLayout();
        ((ISupportInitialize)barManager).BeginInit();
        ((ISupportInitialize)barAndDockingController1).BeginInit();
        SuspendLayout();
        // 
        // panelContent
        // 
        panelContent.Controls.Add(panelNoBody);
        panelContent.Controls.Add(btnGenerateAttachmentPreview);
        panelContent.Dock = DockStyle.Fill;
        panelContent.Location = new System.Drawing.Point(0, 91);
        panelContent.Name = "panelContent";
        panelContent.Padding = new Padding(0, 14, 0, 0);
        panelContent.Size = new System.Drawing.Size(747, 396);
        panelContent.TabIndex = 22;
        // 
        // panelNoBody
        // 
        panelNoBody.Anchor = AnchorStyles.None;
        panelNoBody.Controls.Add(svgImageBoxNoBody);
        panelNoBody.Controls.Add(labelBoldNoBody);
        panelNoBody.Controls.Add(linkLabelBrowse);
        panelNoBody.Location = new System.Drawing.Point(236, 113);
        panelNoBody.Name = "panelNoBody";
        panelNoBody.Size = new System.Drawing.Size(280, 238);
        panelNoBody.TabIndex = 8;
        // 
        // svgImageBoxNoBody
        // 
        svgImageBoxNoBody.Location = new System.Drawing.Point(63, 2);
        svgImageBoxNoBody.Name = "svgImageBoxNoBody";
        svgImageBoxNoBody.Size = new System.Drawing.Size(151, 128);
        svgImageBoxNoBody.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Stretch;
        svgImageBoxNoBody.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageBoxNoBody.SvgImage");
        svgImageBoxNoBody.TabIndex = 9;
        // 
        // labelBoldNoBody
        // 
        labelBoldNoBody.AutoSize = true;
        labelBoldNoBody.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        labelBoldNoBody.Location = new System.Drawing.Point(45, 153);
        labelBoldNoBody.Name = "labelBoldNoBody";
        labelBoldNoBody.Size = new System.Drawing.Size(190, 15);
        labelBoldNoBody.TabIndex = 1;
        labelBoldNoBody.Text = "You don't have anything here yet";
        // 
        // linkLabelBrowse
        // 
        linkLabelBrowse.AutoSize = true;
        linkLabelBrowse.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        linkLabelBrowse.LinkArea = new LinkArea(59, 6);
        linkLabelBrowse.Location = new System.Drawing.Point(6, 172);
        linkLabelBrowse.Name = "linkLabelBrowse";
        linkLabelBrowse.Size = new System.Drawing.Size(267, 37);
        linkLabelBrowse.TabIndex = 2;
        linkLabelBrowse.TabStop = true;
        linkLabelBrowse.Text = "To get started, drag and drop a file to this pane\nor click Browse to select a file";
        linkLabelBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        linkLabelBrowse.UseCompatibleTextRendering = true;
        // 
        // btnGenerateAttachmentPreview
        // 
        btnGenerateAttachmentPreview.Anchor = AnchorStyles.None;
        btnGenerateAttachmentPreview.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
        btnGenerateAttachmentPreview.Appearance.Options.UseFont = true;
        btnGenerateAttachmentPreview.Appearance.Options.UseTextOptions = true;
        btnGenerateAttachmentPreview.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        btnGenerateAttachmentPreview.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        btnGenerateAttachmentPreview.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
        btnGenerateAttachmentPreview.ImageOptions.ImageToTextIndent = 15;
        btnGenerateAttachmentPreview.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnGenerateAttachmentPreview.ImageOptions.SvgImage");
        btnGenerateAttachmentPreview.ImageOptions.SvgImageSize = new System.Drawing.Size(128, 128);
        btnGenerateAttachmentPreview.Location = new System.Drawing.Point(288, 111);
        btnGenerateAttachmentPreview.MaximumSize = new System.Drawing.Size(171, 173);
        btnGenerateAttachmentPreview.MinimumSize = new System.Drawing.Size(171, 173);
        btnGenerateAttachmentPreview.Name = "btnGenerateAttachmentPreview";
        btnGenerateAttachmentPreview.Size = new System.Drawing.Size(171, 173);
        btnGenerateAttachmentPreview.TabIndex = 7;
        btnGenerateAttachmentPreview.Text = "Generate attachment";
        // 
        // panelHotOptions
        // 
        panelHotOptions.Controls.Add(pillsControl);
        panelHotOptions.Dock = DockStyle.Top;
        panelHotOptions.Location = new System.Drawing.Point(0, 37);
        panelHotOptions.Name = "panelHotOptions";
        panelHotOptions.Padding = new Padding(0, 16, 0, 16);
        panelHotOptions.Size = new System.Drawing.Size(747, 54);
        panelHotOptions.TabIndex = 23;
        // 
        // pillsControl
        // 
        pillsControl.Appearance.BackColor = System.Drawing.Color.White;
        pillsControl.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F);
        pillsControl.Appearance.Options.UseBackColor = true;
        pillsControl.Appearance.Options.UseFont = true;
        pillsControl.Dock = DockStyle.Top;
        pillsControl.Focusable = true;
        pillsControl.IsSmall = false;
        pillsControl.Location = new System.Drawing.Point(0, 16);
        pillsControl.Margin = new Padding(0);
        pillsControl.MaxRowCount = -1;
        pillsControl.Name = "pillsControl";
        pillsControl.SelectedPillId = null;
        pillsControl.SingleScrollPanel = true;
        pillsControl.Size = new System.Drawing.Size(747, 28);
        pillsControl.TabIndex = 0;
        pillsControl.WrapPills = false;
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.Bars.AddRange(new Bar[] { mainBar });
        barManager.Items.AddRange(new BarItem[] { btnRefresh, btnAutoRefresh, btnManualRefresh });
        barAndDockingController1.AppearancesBar.ItemsFont = new System.Drawing.Font("Segoe UI", 10.5F);
        barManager.Controller = barAndDockingController1;
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.DockControls.Add(standaloneBarDockControl);
        barManager.Form = this;
        barManager.MainMenu = mainBar;
        barManager.MaxItemId = 119;
        // 
        // mainBar
        // 
        mainBar.BarAppearance.Disabled.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Disabled.BorderColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Disabled.Options.UseBackColor = true;
        mainBar.BarAppearance.Disabled.Options.UseBorderColor = true;
        mainBar.BarAppearance.Normal.BackColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.White;
        mainBar.BarAppearance.Normal.Font = new System.Drawing.Font("Segoe UI", 10.5F);
        mainBar.BarAppearance.Normal.Options.UseBackColor = true;
        mainBar.BarAppearance.Normal.Options.UseBorderColor = true;
        mainBar.BarName = "Main";
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = BarDockStyle.Standalone;
        mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnRefresh, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.MinHeight = 32;
        mainBar.StandaloneBarDockControl = standaloneBarDockControl;
        mainBar.Text = "MainBar";
        // 
        // standaloneBarDockControl
        // 
        standaloneBarDockControl.Appearance.BackColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.BorderColor = System.Drawing.Color.White;
        standaloneBarDockControl.Appearance.Options.UseBackColor = true;
        standaloneBarDockControl.Appearance.Options.UseBorderColor = true;
        standaloneBarDockControl.Border = DevExpress.XtraBars.BarDockControlBorder.Bottom;
        standaloneBarDockControl.CausesValidation = false;
        standaloneBarDockControl.Dock = DockStyle.Top;
        standaloneBarDockControl.Location = new System.Drawing.Point(0, 0);
        standaloneBarDockControl.Manager = barManager;
        standaloneBarDockControl.MinimumSize = new System.Drawing.Size(0, 37);
        standaloneBarDockControl.Name = "standaloneBarDockControl";
        standaloneBarDockControl.Size = new System.Drawing.Size(747, 37);
        standaloneBarDockControl.Text = "standaloneBarDockControl";
        // 
        // barDockControlTop
        // 
        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new System.Drawing.Point(0, 0);
        barDockControlTop.Manager = barManager;
        barDockControlTop.Size = new System.Drawing.Size(747, 0);
        // 
        // barDockControlBottom
        // 
        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new System.Drawing.Point(0, 487);
        barDockControlBottom.Manager = barManager;
        barDockControlBottom.Size = new System.Drawing.Size(747, 0);
        // 
        // barDockControlLeft
        // 
        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        barDockControlLeft.Manager = barManager;
        barDockControlLeft.Size = new System.Drawing.Size(0, 487);
        // 
        // barDockControlRight
        // 
        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new System.Drawing.Point(747, 0);
        barDockControlRight.Manager = barManager;
        barDockControlRight.Size = new System.Drawing.Size(0, 487);
        // 
        // btnRefresh
        // 
        btnRefresh.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
        btnRefresh.ButtonStyle = BarButtonStyle.DropDown;
        resources.ApplyResources(btnRefresh, "btnRefresh");
        btnRefresh.DropDownControl = refreshPopupMenu;
        btnRefresh.Id = 11;
        btnRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnRefresh.ImageOptions.SvgImage");
        btnRefresh.ItemAppearance.Normal.Options.UseTextOptions = true;
        btnRefresh.Name = "btnRefresh";
        // 
        // refreshPopupMenu
        // 
        refreshPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(btnAutoRefresh), new LinkPersistInfo(btnManualRefresh) });
        refreshPopupMenu.Manager = barManager;
        refreshPopupMenu.Name = "refreshPopupMenu";
        // 
        // btnAutoRefresh
        // 
        resources.ApplyResources(btnAutoRefresh, "btnAutoRefresh");
        btnAutoRefresh.Id = 13;
        btnAutoRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnAutoRefresh.ImageOptions.SvgImage");
        btnAutoRefresh.Name = "btnAutoRefresh";
        // 
        // btnManualRefresh
        // 
        resources.ApplyResources(btnManualRefresh, "btnManualRefresh");
        btnManualRefresh.Id = 14;
        btnManualRefresh.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("btnManualRefresh.ImageOptions.SvgImage");
        btnManualRefresh.Name = "btnManualRefresh";
        // 
        // AttachmentConfigureView
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelContent);
        Controls.Add(panelHotOptions);
        Controls.Add(standaloneBarDockControl);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "AttachmentConfigureView";
        Padding = new Padding(0, 0, 24, 0);
        Size = new System.Drawing.Size(771, 487);
        panelContent.ResumeLayout(false);
        panelNoBody.ResumeLayout(false);
        panelNoBody.PerformLayout();
        ((ISupportInitialize)svgImageBoxNoBody).EndInit();
        panelHotOptions.ResumeLayout(false);
        ((ISupportInitialize)barAndDockingController1).EndInit();
        ((ISupportInitialize)barManager).EndInit();
        ((ISupportInitialize)refreshPopupMenu).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    /// <summary>
    /// Container passed to the bar manager and the popup menu on creation; Dispose releases it.
    /// </summary>
    private IContainer? components = null;
    private Label labelBoldNoBody;
    private LinkLabel linkLabelBrowse;
    private Panel panelContent;
    private Panel panelHotOptions;
    private Panel panelNoBody;
    private PillsControl pillsControl;
    private ObbenixBarManager barManager;
    private Bar mainBar;
    private ObbenixPopupMenu refreshPopupMenu;
    private StandaloneBarDockControl standaloneBarDockControl;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private SvgImageBox svgImageBoxNoBody;
    private SimpleButton btnGenerateAttachmentPreview;
    private BarButtonItem btnRefresh;
    private BarButtonItem btnAutoRefresh;
    private BarButtonItem btnManualRefresh;
    #endregion
}
