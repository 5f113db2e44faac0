/*
 * Renders a row of navigation tabs from a NavigationTabsViewModel through an HTML template, and
 * turns clicks on template elements into tab selection. Each clicked or hovered element's id is
 * matched against a tab's Name. Hover tracking feeds the tooltip controller, which builds a
 * tooltip from the hovered tab's Tooltip text. After activation, reactive subscriptions refresh
 * the template's data context when the tab list, the selected tab, or any tab's Enabled or
 * Selected flag changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Html;
using ReactiveUI;
using DevExpress.XtraEditors;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

public class NavigationTabsView : XtraUserControl, IViewFor<NavigationTabsViewModel>
{
    /// <summary>
    /// Cleared on mouse out only if the element being left is the one stored, so an out event from
    /// an earlier element cannot wipe a newer hover.
    /// </summary>
    private string? _hoveredTabName;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public NavigationTabsViewModel? ViewModel { get; set; }
    object? IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as NavigationTabsViewModel; }

    public NavigationTabsView()
    {
        InitializeComponent();

        // In design mode a three-tab sample model is bound at once with a throwaway disposable
        // container, and the return skips activation and event wiring.
        if (this.IsInDesignMode())
        {
            ViewModel = new()
            {
                Tabs =
                [
                    new NavigationTabViewModel("tab1", "Tab1", null, "", tooltip: null) { Selected = true },
                    new NavigationTabViewModel("tab2", "Tab2", null, "", tooltip: null),
                    new NavigationTabViewModel("tab3", "Tab3", null, "", tooltip: null) { Enabled = false },
                ],
            };
            OnAssignModel(new CompositeDisposable());
            return;
        }

        // OnAssignModel throws if ViewModel is still null when the view activates, so the model
        // must be set before then.
        this.WhenActivated(disposables => OnAssignModel(disposables));

        htmlContentControl.AllowFocus = false;
        htmlContentControl.ElementMouseClick += (s, e) =>
        {
            if (!string.IsNullOrEmpty(e.ElementId) && ViewModel != null)
            {
                var tab = ViewModel.Tabs.FirstOrDefault(t => t.Name == e.ElementId);
                // Clicks on disabled tabs, or on elements whose id matches no tab, change nothing.
                if (tab is { Enabled: true })
                    ViewModel.SelectedTab = e.ElementId;
            }
        };
        htmlContentControl.ElementMouseOver += HtmlContentControl_ElementMouseOver;
        htmlContentControl.ElementMouseOut += HtmlContentControl_ElementMouseOut;
        toolTipController.GetActiveObjectInfo += OnTabToolTipGetActiveObjectInfo;
        Disposed += (s, e) =>
        {
            htmlContentControl.ElementMouseOver -= HtmlContentControl_ElementMouseOver;
            htmlContentControl.ElementMouseOut -= HtmlContentControl_ElementMouseOut;
            toolTipController.GetActiveObjectInfo -= OnTabToolTipGetActiveObjectInfo;
        };
    }

    private void HtmlContentControl_ElementMouseOver(object? sender, DxHtmlElementMouseEventArgs e)
    {
        _hoveredTabName = e.ElementId;
    }

    private void HtmlContentControl_ElementMouseOut(object? sender, DxHtmlElementMouseEventArgs e)
    {
        if (e.ElementId == _hoveredTabName)
            _hoveredTabName = null;
    }

    /// <summary>
    /// Leaving e.Info unset means no tooltip is shown, which happens when nothing is hovered or the
    /// tab has no tooltip text.
    /// </summary>
    private void OnTabToolTipGetActiveObjectInfo(object? sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (ViewModel == null || string.IsNullOrEmpty(_hoveredTabName))
            return;

        var tab = ViewModel.Tabs.FirstOrDefault(t => t.Name == _hoveredTabName);
        if (tab == null || string.IsNullOrEmpty(tab.Tooltip))
            return;

        var superTip = new SuperToolTip();
        superTip.Items.Add(new ToolTipItem { Text = tab.Tooltip });
        // The hovered tab name is passed as the info's object, and the controller is set to the
        // SuperTip type so the super tooltip is used.
        e.Info = new ToolTipControlInfo(_hoveredTabName, string.Empty) { SuperTip = superTip };
    }

    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
    {
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void OnAssignModel(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        // Bind data context for the templated HTML rendering.
        htmlContentControl.DataContext = ViewModel;

        // WhenAnyValue emits the current values on subscription, so each subscription also
        // refreshes once immediately.
        ViewModel.WhenAnyValue(x => x.Tabs, x => x.SelectedTab)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => htmlContentControl.RefreshDataContext())
            .DisposeWith(disposables);

        // Switch drops the merged per-tab subscriptions when Tabs is replaced. For example, after
        // swapping in a new list, flag changes on the old tabs no longer trigger refreshes.
        ViewModel.WhenAnyValue(x => x.Tabs)
            .Where(tabs => tabs != null)
            .Select(tabs => tabs.Select(t => t.WhenAnyValue(x => x.Enabled, x => x.Selected)).Merge())
            .Switch()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ => htmlContentControl.RefreshDataContext())
            .DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer? components = null;
    private DevExpress.XtraEditors.HtmlContentControl htmlContentControl = null!;
    private DevExpress.Utils.SvgImageCollection svgImageCollection = null!;
    private DevExpress.Utils.ToolTipController toolTipController = null!;

    /// <summary>
    /// The template's styles and markup and the 20x20 SVG icons come from the resource file, and
    /// the icons are registered under names the template can reference.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationTabsView));
        this.htmlContentControl = new DevExpress.XtraEditors.HtmlContentControl();
        this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
        this.toolTipController = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixToolTipController(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.htmlContentControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
        this.SuspendLayout();
        // 
        // htmlContentControl
        // 
        this.htmlContentControl.AutoScroll = false;
        this.htmlContentControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.htmlContentControl.HtmlImages = this.svgImageCollection;
        this.htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
        this.htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
        this.htmlContentControl.Location = new System.Drawing.Point(0, 0);
        this.htmlContentControl.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.htmlContentControl.Name = "htmlContentControl";
        this.htmlContentControl.Size = new System.Drawing.Size(606, 44);
        this.htmlContentControl.TabIndex = 0;
        this.htmlContentControl.ToolTipController = this.toolTipController;
        // 
        // toolTipController
        // 
        this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.ImageSize = new System.Drawing.Size(20, 20);
        this.svgImageCollection.Add("IconNone", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.IconNone"))));
        this.svgImageCollection.Add("IconFavorites", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.IconFavorites"))));
        this.svgImageCollection.Add("IconCustom", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.IconCustom"))));
        this.svgImageCollection.Add("IconAttachments", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.IconAttachments"))));
        this.svgImageCollection.Add("IconReports", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.IconReports"))));
        // 
        // NavigationTabsView
        // 
        this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
        this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.htmlContentControl);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "NavigationTabsView";
        this.Size = new System.Drawing.Size(606, 44);
        ((System.ComponentModel.ISupportInitialize)(this.htmlContentControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
