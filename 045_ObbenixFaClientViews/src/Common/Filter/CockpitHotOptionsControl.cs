/*
 * Shows a one-row HTML strip for an options view model and opens that model's own editor view in a
 * flyout just below it when the strip is clicked. SetReportOptions must run before any
 * interaction. It stores the model, replaces the disposable group that holds every subscription,
 * binds the template to the model and refreshes it whenever Title or SubTitle changes. Clicking an
 * element with class "close" runs RefreshCommand instead of opening the flyout. Hovering over such
 * an element also suppresses the "Title: SubTitle" tooltip. Dispose releases the tooltip
 * controller and all subscriptions.
 */
using DevExpress.Utils;
using DevExpress.Utils.Html;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Common.Options;

namespace Obbenix.Fa.Client.Views.Common.Filter;

public class CockpitHotOptionsControl : XtraUserControl
{
    private readonly Common.Controls.ObbenixToolTipController _toolTipController = new();
    private CompositeDisposable _compositeDisposable;
    private BaseOptionsViewModel _option;
    private bool _isOverClose;
    private IContainer components;
    private HtmlContentControl htmlContentControl;
    private FlyoutPanel flyoutPanel;
    private FlyoutPanelControl flyoutPanelControl;

    public CockpitHotOptionsControl()
    {
        InitializeComponent();

        if (this.IsInDesignMode())
            return;

        htmlContentControl.ToolTipController = _toolTipController;

        _toolTipController.GetActiveObjectInfo += OnToolTipGetActiveObjectInfo;

        // Records whether the pointer is over a "close" element, so the tooltip handler stays
        // silent there.
        htmlContentControl.ElementMouseOver += (s, e) => _isOverClose = e.HasClassName("close", true);
        htmlContentControl.ElementMouseOut += (s, e) => _isOverClose = false;

        htmlContentControl.ElementMouseDown += (s, e) =>
        {
            if (e.HasClassName("close", true))
            {
                // The subscription joins the current disposable group, so it is released when the
                // model is swapped or the control is disposed.
                _option.RefreshCommand.Execute().Subscribe().DisposeWith(_compositeDisposable);
                return;
            }

            // Only left clicks open the flyout, and a parent is needed because it becomes the
            // flyout's owner control.
            if (e.Button != MouseButtons.Left || Parent is null)
                return;

            var popupView = ClientModule.CreateViewByModel(_option);
            popupView.Dock = DockStyle.Fill;

            const int padding = 3;
            // A fresh editor view is built on each click, and the panel adds 3 pixels to it. For
            // example, a 198x235 view gives a 201x238 panel. Equal minimum and maximum sizes then
            // fix the panel at exactly that size.
            var panelSize = new Size(
                popupView.Size.Width + padding,
                popupView.Size.Height + padding);

            // Executing Apply in the popup closes the flyout with animation.
            _option.ApplyCommand
                .Subscribe(_ => flyoutPanel.HidePopup(true))
                .DisposeWith(_compositeDisposable);

            flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Bottom;
            // The horizontal offset is the clicked element's left edge and the vertical offset is
            // this control's bottom, so the popup opens under the clicked element.
            flyoutPanel.Options.HorzIndent = e.Element.AbsoluteBounds.Left;
            flyoutPanel.Options.VertIndent = Bottom;

            flyoutPanel.MaximumSize = panelSize;
            flyoutPanel.MinimumSize = panelSize;
            flyoutPanelControl.MaximumSize = panelSize;
            flyoutPanelControl.MinimumSize = panelSize;
            flyoutPanel.OwnerControl = Parent;

            // Removes the previous click's editor view, so only one is hosted at a time.
            flyoutPanelControl.Controls.Clear();
            flyoutPanelControl.Controls.Add(popupView);

            flyoutPanel.ShowPopup(true);
        };
    }

    public void SetReportOptions(BaseOptionsViewModel options)
    {
        _option = options;

        // Dropping the old group also ends subscriptions made by earlier clicks against the
        // previous model.
        _compositeDisposable?.Dispose();
        _compositeDisposable = [];

        _option
            .WhenAnyValue(x => x.Title, x => x.SubTitle)
            .Subscribe(_ => htmlContentControl.RefreshDataContext())
            .DisposeWith(_compositeDisposable);

        htmlContentControl.DataContext = options;
    }

    private void OnToolTipGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (_option is null || _isOverClose)
            return;

        string toolTip = $"{_option.Title}: {_option.SubTitle}";
        // The same string serves as the tooltip's identifying object and as its displayed text.
        e.Info = new ToolTipControlInfo(toolTip, toolTip);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _toolTipController.GetActiveObjectInfo -= OnToolTipGetActiveObjectInfo;
            _toolTipController.Dispose();
            _compositeDisposable?.Dispose();
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(CockpitHotOptionsControl));
        htmlContentControl = new HtmlContentControl();
        flyoutPanel = new FlyoutPanel();
        flyoutPanelControl = new FlyoutPanelControl();
        ((ISupportInitialize)htmlContentControl).BeginInit();
        htmlContentControl.SuspendLayout();
        ((ISupportInitialize)flyoutPanel).BeginInit();
        flyoutPanel.SuspendLayout();
        ((ISupportInitialize)flyoutPanelControl).BeginInit();
        SuspendLayout();

        htmlContentControl.Controls.Add(flyoutPanel);
        htmlContentControl.Dock = DockStyle.Fill;
        htmlContentControl.HtmlTemplate.Styles = resources.GetString("htmlContentControl.HtmlTemplate.Styles");
        htmlContentControl.HtmlTemplate.Template = resources.GetString("htmlContentControl.HtmlTemplate.Template");
        htmlContentControl.Location = new Point(0, 0);
        htmlContentControl.Margin = new Padding(0);
        htmlContentControl.Name = "htmlContentControl";
        htmlContentControl.Size = new Size(905, 20);
        htmlContentControl.TabIndex = 0;

        flyoutPanel.Appearance.BackColor = Color.White;
        flyoutPanel.Appearance.BorderColor = Color.DarkGray;
        flyoutPanel.Appearance.Options.UseBackColor = true;
        flyoutPanel.Appearance.Options.UseBorderColor = true;
        flyoutPanel.Controls.Add(flyoutPanelControl);
        flyoutPanel.Location = new Point(195, 2);
        flyoutPanel.Name = "flyoutPanel";
        flyoutPanel.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Manual;
        flyoutPanel.Options.CloseOnOuterClick = true;
        flyoutPanel.OptionsBeakPanel.BackColor = Color.White;
        flyoutPanel.Size = new Size(192, 30);
        flyoutPanel.TabIndex = 0;

        flyoutPanelControl.Appearance.BackColor = Color.White;
        flyoutPanelControl.Appearance.BorderColor = Color.Red;
        flyoutPanelControl.Appearance.Options.UseBackColor = true;
        flyoutPanelControl.Appearance.Options.UseBorderColor = true;
        flyoutPanelControl.AutoSize = true;
        flyoutPanelControl.BorderStyle = BorderStyles.Simple;
        flyoutPanelControl.Dock = DockStyle.Fill;
        flyoutPanelControl.FlyoutPanel = flyoutPanel;
        flyoutPanelControl.Location = new Point(0, 0);
        flyoutPanelControl.Name = "flyoutPanelControl";
        flyoutPanelControl.Size = new Size(192, 30);
        flyoutPanelControl.TabIndex = 1;

        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(htmlContentControl);
        Margin = new Padding(0);
        MinimumSize = new Size(0, 20);
        Name = "CockpitHotOptionsControl";
        Size = new Size(905, 20);
        ((ISupportInitialize)htmlContentControl).EndInit();
        htmlContentControl.ResumeLayout(false);
        ((ISupportInitialize)flyoutPanel).EndInit();
        flyoutPanel.ResumeLayout(false);
        flyoutPanel.PerformLayout();
        ((ISupportInitialize)flyoutPanelControl).EndInit();
        ResumeLayout(false);
    }
}
