/*
 * Shows a read-only summary of report options as stacked sections of captions, separator lines and
 * wrapped item labels inside a white scrollable panel. Once the view is activated it follows the
 * view model's PreviewSections and redraws on every change on the UI thread. A size change also
 * redraws, so label widths follow the visible width. Each redraw disposes all earlier child
 * controls, lays new ones out top to bottom with fixed gaps, then sizes the content panel so the
 * scroll control can scroll it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using Obbenix.Fa.Client.Views.Common;
using DevExpress.Utils.Extensions;
using DevExpress.Utils;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.OptionsOverview;

public partial class ReportOptionOverviewView : DevExpress.XtraEditors.XtraUserControl, ReactiveUI.IViewFor<ReportOptionsOverviewViewModel>
{
    private static readonly Font SectionCaptionFont = new("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point);
    private static readonly Font ItemLabelFont = new("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point);

    /// <summary>
    /// Fills the view and hosts the content panel; scrolling comes from the content panel being
    /// sized larger than this control's client area.
    /// </summary>
    private readonly DevExpress.XtraEditors.XtraScrollableControl _scrollControl = new()
    {
        Dock = DockStyle.Fill,
        Appearance =
        {
            BackColor = Color.White,
            Options = { UseBackColor = true },
        },
    };

    /// <summary>
    /// Starts at the origin with no size; RenderPreviewSections sets its size after laying out the
    /// children.
    /// </summary>
    private readonly DevExpress.XtraEditors.PanelControl _contentPanel = new()
    {
        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
        Location = Point.Empty,
        Size = Size.Empty,
        Appearance =
        {
            BackColor = Color.White,
            Options = { UseBackColor = true },
        },
    };

    public ReportOptionOverviewView()
    {
        InitializeComponent();
        _scrollControl.Controls.Add(_contentPanel);
        Controls.Add(_scrollControl);
        _scrollControl.BringToFront();

        // The designer has no view model, so the size and activation hooks are registered only at
        // run time.
        if (this.IsInDesignMode())
        {
            return;
        }

        // Redraws with the current sections, or with an empty list while no view model is set,
        // which just clears the panel.
        SizeChanged += (_, _) => RenderPreviewSections(ViewModel?.PreviewSections ?? []);

        this.WhenActivated(OnWhenActivated);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportOptionsOverviewViewModel? ViewModel { get; set; }

    object? ReactiveUI.IViewFor.ViewModel
    {
        get => ViewModel;
        // A view model of another type sets ViewModel to null rather than throwing.
        set => ViewModel = value as ReportOptionsOverviewViewModel;
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation without a view model throws, since the bindings below need one.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        ControlHelper.SubscribeToInitialize(ViewModel, _scrollControl, null, 0, -1, null, null);

        // WhenAnyValue also emits the current value, so the panel is drawn once on activation; the
        // subscription ends with the activation's disposables.
        ViewModel
            .WhenAnyValue(x => x.PreviewSections)
            .ObserveOn(ReactiveUI.RxApp.MainThreadScheduler)
            .Subscribe(RenderPreviewSections)
            .DisposeWith(disposables);
    }

    private void RenderPreviewSections(IReadOnlyList<ReportOptionPreviewSection> sections)
    {
        // Suspending both layouts avoids a layout pass for each added control; the finally block
        // resumes them even if creating a control throws.
        SuspendLayout();
        _contentPanel.SuspendLayout();
        try
        {
            ClearPreviewControls();

            // Leaves 16 pixels on each side but never goes below 120: a client width of 500 gives
            // 468, while 100 gives 120 and a 152-wide panel that scrolls sideways.
            var contentWidth = Math.Max(_scrollControl.ClientSize.Width - 32, 120);
            var currentTop = 16;
            // Sections without items are skipped entirely, caption included.
            foreach (var section in sections.Where(x => x.Items.Count > 0))
            {
                var sectionCaption = CreateSectionCaption(section.Name, contentWidth);
                sectionCaption.Location = new Point(16, currentTop);
                _contentPanel.Controls.Add(sectionCaption);
                // The caption is 20 high, so with a start of 16 the separator sits at 42 and the
                // first item at 42 + 12 + 8 = 62.
                currentTop += sectionCaption.Height + 6;

                var separator = CreateSeparator(contentWidth);
                separator.Location = new Point(16, currentTop);
                _contentPanel.Controls.Add(separator);
                currentTop += separator.Height + 8;

                foreach (var item in section.Items)
                {
                    // Items are indented 2 pixels past the caption and made 2 pixels narrower, so
                    // both end at the same right edge.
                    var itemLabel = CreateItemLabel(item, contentWidth - 2);
                    itemLabel.Location = new Point(18, currentTop);
                    _contentPanel.Controls.Add(itemLabel);
                    currentTop += itemLabel.Height + 8;
                }

                // Together with the last item's 8-pixel gap this leaves 20 pixels before the next
                // section.
                currentTop += 12;
            }

            // The height is at least the visible client height, so the white panel fills the view
            // even when the content is short.
            _contentPanel.Size = new Size(contentWidth + 32, Math.Max(currentTop, _scrollControl.ClientSize.Height));
        }
        finally
        {
            _contentPanel.ResumeLayout(true);
            ResumeLayout(true);
        }
    }

    private void ClearPreviewControls()
    {
        // Taking index 0 until the panel is empty avoids changing the collection while iterating
        // it; each control is disposed because removal alone does not release it.
        while (_contentPanel.Controls.Count > 0)
        {
            var control = _contentPanel.Controls[0];
            _contentPanel.Controls.RemoveAt(0);
            control.Dispose();
        }
    }

    private static DevExpress.XtraEditors.LabelControl CreateSectionCaption(string text, int width)
    {
        var caption = new DevExpress.XtraEditors.LabelControl
        {
            Text = text,
            AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None,
            Size = new Size(width, 20),
        };

        caption.Appearance.Font = SectionCaptionFont;
        caption.Appearance.ForeColor = Color.FromArgb(86, 86, 86);
        caption.Appearance.Options.UseFont = true;
        caption.Appearance.Options.UseForeColor = true;

        return caption;
    }

    private static DevExpress.XtraEditors.SeparatorControl CreateSeparator(int width)
    {
        return new DevExpress.XtraEditors.SeparatorControl
        {
            Size = new Size(width, 12),
            Padding = Padding.Empty,
            LineColor = Color.FromArgb(224, 224, 224),
        };
    }

    /// <summary>
    /// Vertical auto-size with a maximum width makes long text wrap; CalcBestSize then gives the
    /// wrapped height that the layout loop adds to its running top.
    /// </summary>
    private static DevExpress.XtraEditors.LabelControl CreateItemLabel(ReportOptionPreviewItem item, int width)
    {
        var label = new DevExpress.XtraEditors.LabelControl
        {
            AllowHtmlString = true,
            AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
            MaximumSize = new Size(width, 0),
            Text = FormatItemText(item),
        };

        label.Appearance.Font = ItemLabelFont;
        label.Appearance.ForeColor = Color.FromArgb(36, 36, 36);
        label.Appearance.Options.UseFont = true;
        label.Appearance.Options.UseForeColor = true;
        label.Appearance.Options.UseTextOptions = true;
        label.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        label.Size = label.CalcBestSize();

        return label;
    }

    private static string FormatItemText(ReportOptionPreviewItem item)
    {
        // The label parses HTML, so name and value are encoded: name A&B with value x becomes
        // A&amp;B: <b>x</b>, and an item without a value shows only its name.
        var itemName = WebUtility.HtmlEncode(item.Name);
        if (!item.HasValue)
        {
            return itemName;
        }

        return $"{itemName}: <b>{WebUtility.HtmlEncode(item.Value)}</b>";
    }
}
