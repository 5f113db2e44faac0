/*
 * Shows VAT postings in a read-only DevExpress grid bound to a VatPostingListViewModel through
 * ReactiveUI. When the view activates, OnWhenActivated chooses the visible columns, feeds Postings
 * into the grid, binds the back button and wires the pill bar, whose "Checks" pill opens a flyout.
 * The mouse handlers record the row under the cursor in _hoveredRowHandle, which gridView_RowStyle
 * reads to tint rows. A single click on a linked cell opens the linked document, and a double
 * click elsewhere opens the transaction. The mouse back button and F5 are routed to the back
 * button and to Refresh.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;

using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ReactiveUI;

using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.Services;
using Obbenix.Fa.Client.Framework.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Vats.Controls;
using Obbenix.Fa.Client.Views.Vats.Helpers;

namespace Obbenix.Fa.Client.Views.Vats;

public partial class VatPostingListView : DevExpress.XtraEditors.XtraUserControl, IViewFor<VatPostingListViewModel>
{
    /// <summary>
    /// Backing store for the interface property; the typed ViewModel property below reads and
    /// writes this same slot.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get;
        set;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VatPostingListViewModel? ViewModel
    {
        // Yields null when the stored object is not a VatPostingListViewModel, so callers must
        // handle null.
        get => (this as IViewFor).ViewModel as VatPostingListViewModel;
        set => (this as IViewFor).ViewModel = value;
    }

    /// <summary>
    /// Resolved only outside design mode, so it stays null inside the designer.
    /// </summary>
    public IFormatValueService FormatValueService { get; }

    /// <summary>
    /// int.MinValue is the sentinel for no hovered row; grid handles that are negative are mapped
    /// to it before they are stored.
    /// </summary>
    private int _hoveredRowHandle = int.MinValue;

    public VatPostingListView()
    {
        InitializeComponent();

        // True HasLink values show the attach icon tinted in the brand colour, and false values
        // show no glyph at all. This runs before the design-mode check, so the designer draws the
        // column the same way.
        repositoryItemCheckEdit.ImageOptions.SvgImageChecked = AddColor(svgImageCollection["Attach"], AppColors.BrandForeground1.Color);
        repositoryItemCheckEdit.ImageOptions.SvgImageUnchecked = null;
        repositoryItemCheckEdit.GlyphAlignment = HorzAlignment.Far;
        repositoryItemCheckEdit.ImageOptions.SvgImageSize = new Size(16, 16);
        repositoryItemCheckEdit.Caption = string.Empty;

        // In the designer, service lookup and event wiring are skipped, because no client module
        // is available there.
        if (this.IsInDesignMode())
        {
            return;
        }

        FormatValueService = ClientModule.GetRequiredService<IFormatValueService>();

        gridView.Appearance.HorzLine.BackColor = AppColors.NeutralStroke2.Color;

        btnMassMutation.ImageOptions.SvgImage = Properties.Resources.ChangeEntitlements;
        vatMassMutationControl.Visible = false;

        gridControl.DoubleClick += gridControl1_DoubleClick;
        gridControl.MouseClick += gridControl1_MouseClick;
        gridControl.MouseMove += gridControl1_MouseMove;
        gridControl.MouseLeave += gridControl1_MouseLeave;

        panelGrid.SizeChanged += (s, e) =>
        {
            // The grid is never narrower than its MinimumSize width, so a narrow panel cannot
            // squeeze the columns below that width.
            gridControl.Width = Math.Max(panelGrid.ClientSize.Width, gridControl.MinimumSize.Width);
            gridControl.Height = panelGrid.ClientSize.Height;
        };

        gridView.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.False;

        repositoryItemCheckEdit.EditValueChanged += (s, e) =>
        {
            // Commits the editor value first and then pushes it into the row; if the post fails,
            // the row is left unchanged.
            if (gridView.PostEditor())
            {
                gridView.UpdateCurrentRow();
            }
        };

        // ReactiveUI calls OnWhenActivated on each activation and disposes its subscriptions on
        // deactivation.
        this.WhenActivated(OnWhenActivated);
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Runs after the child controls exist, so the recursive hookup reaches them; controls
        // added after load are not reached.
        HookupNavigationButtons(this);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.F5)
        {
            ViewModel?.Refresh();
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void HookupNavigationButtons(Control ctrl)
    {
        // Removing each handler before adding it keeps exactly one subscription per control, even
        // if this runs more than once.
        for (var i = ctrl.Controls.Count - 1; i >= 0; i--)
        {
            var c = ctrl.Controls[i];
            c.PreviewKeyDown -= HandlePreviewKeyDown;
            c.PreviewKeyDown += HandlePreviewKeyDown;
            c.MouseDown -= HandleMouseDown;
            c.MouseDown += HandleMouseDown;

            HookupNavigationButtons(c);
        }
    }

    /// <summary>
    /// Treats the mouse back button as a key press, as some controls report it this way.
    /// </summary>
    private void HandlePreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
    {
        if (e.KeyCode == Keys.XButton1)
        {
            NavigateBack(sender, e);
        }
    }

    private void HandleMouseDown(object? sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.XButton1)
        {
            NavigateBack(sender, e);
        }
    }

    /// <summary>
    /// Goes through btn_Back, so whenever the back button is disabled, such as when the bound
    /// command cannot execute, the mouse back button does nothing either.
    /// </summary>
    private void NavigateBack(object? sender, EventArgs args)
    {
        if (btn_Back.Enabled)
        {
            btn_Back.PerformClick();
        }
    }

    /// <summary>
    /// Saves the SVG to XML and sets the fill of every path element to the colour in HTML form. For
    /// example, an RGB of 0,120,212 becomes "#0078D4", and alpha is dropped. Other elements are
    /// untouched, and the result is a newly parsed SvgImage.
    /// </summary>
    public static SvgImage AddColor(SvgImage originalSvg, Color color)
    {
        using (var memoryStreamIn = new MemoryStream())
        {
            originalSvg.Save(memoryStreamIn);
            // Rewinds after Save, otherwise ReadToEnd would start at the end and return nothing.
            memoryStreamIn.Position = 0;
            var svgString = new StreamReader(memoryStreamIn).ReadToEnd();

            var xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.LoadXml(svgString);

            foreach (System.Xml.XmlNode pathNode in xmlDocument.GetElementsByTagName("path"))
            {
                if (pathNode?.Attributes is not null)
                {
                    var firstAttribute = pathNode.Attributes["fill"];

                    if (firstAttribute is not null)
                    {
                        firstAttribute.Value = ColorTranslator.ToHtml(color);
                    }
                    else
                    {
                        var fillAttribute = xmlDocument.CreateAttribute("fill");
                        fillAttribute.Value = ColorTranslator.ToHtml(color);
                        pathNode.Attributes.Append(fillAttribute);
                    }
                }
            }

            var stringWriter = new StringWriter();
            xmlDocument.Save(stringWriter);

            var modifiedSvgString = stringWriter.ToString();

            using (MemoryStream memoryStreamOut = new MemoryStream(Encoding.UTF8.GetBytes(modifiedSvgString)))
            {
                return SvgImage.FromStream(memoryStreamOut);
            }
        }
    }

    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation requires a view model; without one this throws before anything is wired.
        ArgumentNullException.ThrowIfNull(ViewModel);

        // IsDifference is read here and on each ShowBookedAndDifferenceColumns change, but it is
        // not observed itself.
        ShowColumns(ViewModel.IsDifference, ViewModel.ShowBookedAndDifferenceColumns);

        vatMassMutationControl.ViewModel = ViewModel.VatMassMutationViewModel;

        ViewModel.WhenAnyValue(x => x.ShowBookedAndDifferenceColumns)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(showColumns => ShowColumns(ViewModel.IsDifference, showColumns))
            .DisposeWith(disposables);

        // There is no ObserveOn here, so DataSource is set on the thread that raises the Postings
        // change.
        ViewModel.WhenAnyValue(x => x.Postings)
            .Subscribe(x => gridControl.DataSource = x)
            .DisposeWith(disposables);

        btn_Back.BindCommand(ViewModel.CloseCommand)
            .DisposeWith(disposables);

        // Pills
        ViewModel.WhenAnyValue(x => x.Pills)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x =>
            {
                // The panel is hidden for both null and empty arrays, but an empty array is still
                // passed to SetPills.
                panelPills.Visible = x is { Length: > 0 };
                if (x is not null)
                {
                    pillsControl.SetPills(x);
                }
            })
            .DisposeWith(disposables);

        // Kept in a local so the same delegate can be detached on deactivation, which prevents
        // handlers from piling up across activations.
        PillClickedEventHandler onPillClicked = (s, e) =>
        {
            if (ViewModel is null)
            {
                return;
            }

            // Only the pill with Id "Checks" has a behaviour; clicks on other pills are ignored.
            if (e.Pill.Id == "Checks")
            {
                if (ViewModel.VatChecksSelectionViewModel is null)
                {
                    return;
                }

                // The flyout is placed at the clicked pill's left edge, just below the pill bar.
                FlyoutPanelHelper.QueryShowPopup(
                    pillsControl.Parent,
                    ViewModel.VatChecksSelectionViewModel,
                    e.Pill.Bounds.Left,
                    pillsControl.Bottom,
                    (hideHandler, d) =>
                    {
                        // Schedules the hide callback on the UI thread, because the command
                        // results may arrive on another thread.
                        var onSubscribe = () => Observable
                            .Start(hideHandler, RxApp.MainThreadScheduler);

                        ViewModel.VatChecksSelectionViewModel.ApplyCommand
                            .Subscribe(_ =>
                            {
                                onSubscribe();

                                // After apply, the grid layout is refreshed so RowStyle re-reads
                                // the highlight flags under the new checks.
                                Observable.Start(() =>
                                {
                                    gridView.LayoutChanged();
                                }, RxApp.MainThreadScheduler);
                            })
                            .DisposeWith(d);

                        ViewModel.VatChecksSelectionViewModel.CloseCommand
                            .Subscribe(_ => onSubscribe())
                            .DisposeWith(d);
                    },
                    () => Observable.Start(() => { ViewModel.VatChecksSelectionViewModel.CloseCommand.Execute().Subscribe(); }, RxApp.MainThreadScheduler));
            }
        };
        pillsControl.PillClicked += onPillClicked;
        Disposable.Create(() => pillsControl.PillClicked -= onPillClicked)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// With isDifference true, ModifyDate, AccountCode, VatCode and VatRate are shown, while
    /// CalculatedAmount, Difference, InvoiceNumber and PartyNumber are hidden. With isDifference
    /// false, the reverse holds, and Difference also needs showBookedAndDifferenceColumns.
    /// VatAmount follows showBookedAndDifferenceColumns alone, and PostedAmount is always hidden.
    /// </summary>
    private void ShowColumns(bool isDifference, bool showBookedAndDifferenceColumns)
    {
        gridColumnModifyDate.Visible = isDifference;
        gridColumnAccCode.Visible = isDifference;
        gridColumnVat.Visible = isDifference;
        gridColumnTaxRate.Visible = isDifference;
        gridColumnVatAmount.Visible = showBookedAndDifferenceColumns;
        gridColumnPostedAmount.Visible = false;
        gridColumnCalculatedAmount.Visible = !isDifference;
        gridColumnDifference.Visible = !isDifference && showBookedAndDifferenceColumns;
        gridColumnInvoiceNum.Visible = !isDifference;
        gridColumnPartyNum.Visible = !isDifference;

        if (isDifference)
        {
            // The caption is only ever switched to the tax caption here; nothing switches it back
            // when isDifference is false.
            gridColumnVatAmount.Caption = VatLocalization.VatPostingList_TaxColumn_Caption;
        }

        // Makes the remaining visible columns share the grid width after the visibility changes.
        gridView.OptionsView.ColumnAutoWidth = true;
    }

    private async void gridControl1_MouseClick(object? sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        if (ViewModel is null)
        {
            return;
        }

        var hitInfo = gridView.CalcHitInfo(e.Location);

        // Negative row handles belong to non-data rows, which have no posting behind them.
        if (!hitInfo.InRowCell || hitInfo.RowHandle < 0)
        {
            return;
        }

        if (!ReferenceEquals(hitInfo.Column, gridColumnLink))
        {
            return;
        }

        var hasLinkValue = gridView.GetRowCellValue(hitInfo.RowHandle, gridColumnLink);

        // Only a boolean true opens a link; null, false and non-boolean values are ignored.
        if (hasLinkValue is not bool hasLink || !hasLink)
        {
            return;
        }

        var selectedPosting = gridView.GetRow(hitInfo.RowHandle) as VatPostingViewModel;
        // Set first, so the view model holds the clicked row when the command runs.
        ViewModel.SelectedPosting = selectedPosting;

        await ViewModel.OpenLinkedDocumentCommand.Execute();
    }

    private void gridControl1_MouseMove(object? sender, MouseEventArgs e)
    {
        var hitInfo = gridView.CalcHitInfo(e.Location);

        var hoveringLinkedCell = hitInfo.InRowCell &&
                                 hitInfo.RowHandle >= 0 &&
                                 ReferenceEquals(hitInfo.Column, gridColumnLink) &&
                                 gridView.GetRowCellValue(hitInfo.RowHandle, gridColumnLink) is bool hasLink &&
                                 hasLink;

        gridControl.Cursor = hoveringLinkedCell
            ? Cursors.Hand
            : Cursors.Default;

        // Areas outside data rows, such as the header or empty space, clear the hover state.
        SetHoveredRowHandle(hitInfo.RowHandle >= 0 ? hitInfo.RowHandle : int.MinValue);
    }

    private void gridControl1_MouseLeave(object? sender, EventArgs e)
    {
        SetHoveredRowHandle(int.MinValue);
    }

    private void SetHoveredRowHandle(int rowHandle)
    {
        // Moving within the same row causes no repaint; only a change of row triggers one.
        if (rowHandle == _hoveredRowHandle)
        {
            return;
        }

        var previousHandle = _hoveredRowHandle;
        _hoveredRowHandle = rowHandle;

        // Repaints only the old and new rows, so RowStyle drops the hover tint from one and
        // applies it to the other.
        if (previousHandle != int.MinValue)
        {
            gridView.RefreshRow(previousHandle);
        }

        if (_hoveredRowHandle != int.MinValue)
        {
            gridView.RefreshRow(_hoveredRowHandle);
        }
    }

    private async void gridControl1_DoubleClick(object? sender, EventArgs e)
    {
        if (ViewModel is null)
        {
            return;
        }

        // The DoubleClick event is typed as EventArgs; without a mouse location there is nothing
        // to hit-test.
        if (e is not MouseEventArgs mouseArgs)
        {
            return;
        }

        var hitInfo = gridView.CalcHitInfo(mouseArgs.Location);

        if (!hitInfo.InRowCell || hitInfo.RowHandle < 0)
        {
            return;
        }

        var selectedRows = gridView.GetSelectedRows();

        if (selectedRows.Length == 0)
        {
            return;
        }

        // The posting comes from the first selected row, not from the row under the cursor.
        var selectedPosting = gridView.GetRow(selectedRows[0]) as VatPostingViewModel;
        ViewModel.SelectedPosting = selectedPosting;

        // Double clicking when opening the transaction seams to cause some issues with the grid so the action is not executed then.
        if (hitInfo.Column != gridColumnLink)
        {
            await ViewModel.OpenTransactionCommand.Execute();
        }
    }

    private void gridView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
    {
        // Caption inset in pixels. With bounds X=0 and W=100, Near gives X=7, W=93; Far gives X=0,
        // W=93; Center gives X=7, W=86. Math.Max stops very narrow columns from getting a negative
        // width.
        var padding = 7;
        e.Appearance.DrawBackground(e.Cache, e.Bounds);

        // Paints the inner elements, such as the sort and filter glyphs, that the default drawing
        // would otherwise show.
        foreach (DevExpress.Utils.Drawing.DrawElementInfo element in e.Info.InnerElements)
        {
            if (element.Visible)
            {
                DevExpress.Utils.Drawing.ObjectPainter.DrawObject(e.Cache, element.ElementPainter, element.ElementInfo);
            }
        }

        var format = e.Appearance.GetStringFormat();
        var textBounds = e.Bounds;

        if (format.Alignment == System.Drawing.StringAlignment.Near)
        {
            textBounds.X += padding;
            textBounds.Width = Math.Max(0, textBounds.Width - padding);
        }
        else if (format.Alignment == System.Drawing.StringAlignment.Far)
        {
            textBounds.Width = Math.Max(0, textBounds.Width - padding);
        }
        else
        {
            textBounds.X += padding;
            textBounds.Width = Math.Max(0, textBounds.Width - 2 * padding);
        }

        // Add paddings.
        e.Painter.DrawCaption(
            e.Info,
            e.Info.Caption,
            e.Appearance.Font,
            e.Appearance.GetForeBrush(e.Cache),
            textBounds,
            format);

        // Marks the header as drawn, so the grid skips its own default drawing.
        e.Handled = true;
    }

    private void gridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        // Applies to any column whose cell value is a decimal, so every decimal value is shown in
        // currency format.
        if (e.Value is decimal value)
        {
            e.DisplayText = FormatValueService.ConvertCurrencyToString(value);
        }
    }

    private void gridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
    {
        if (sender is not DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            return;
        }

        if (e.RowHandle < 0)
        {
            return;
        }

        // Errors take precedence over warnings, which take precedence over plain hover, and each
        // highlight colour has its own hover variant.
        var isHoveredRow = e.RowHandle == _hoveredRowHandle;

        // Looked up by field name, so these values are read from the row whatever the visibility
        // of their columns.
        if (view.GetRowCellValue(e.RowHandle, "HasHighlightedErrors") is bool hasErrors && hasErrors)
        {
            e.Appearance.BackColor = isHoveredRow
                ? AppColors.StatusDangerBackground1ObbenixHover.Color
                : AppColors.StatusDangerBackground1Obbenix.Color;
            e.Appearance.Options.UseBackColor = true;
            return;
        }

        if (view.GetRowCellValue(e.RowHandle, "HasHighlightedWarnings") is bool hasWarnings && hasWarnings)
        {
            e.Appearance.BackColor = isHoveredRow
                ? AppColors.StatusWarningBackground1ObbenixHover.Color
                : AppColors.StatusWarningBackground1Obbenix.Color;
            e.Appearance.Options.UseBackColor = true;
            return;
        }

        if (isHoveredRow)
        {
            e.Appearance.BackColor = AppColors.NeutralBackground1Hover.Color;
            e.Appearance.Options.UseBackColor = true;
        }
    }

    private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
    {
        if (e.Column != gridColumnDifference)
        {
            return;
        }

        if (e.RowHandle < 0)
        {
            return;
        }

        if (sender is not DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            return;
        }

        if (view.GetRow(e.RowHandle) is not VatPostingViewModel row)
        {
            return;
        }

        // Rounded to two decimals before it is classified, with banker's rounding: 0.004 becomes
        // 0.00, 0.006 becomes 0.01, and 0.005 becomes 0.00.
        var differenceType = DifferenceHelper.GetDifferenceType(Math.Round(row.Difference, 2));
        if (DifferenceHelper.HasDifference(differenceType))
        {
            // Only the text colour is changed; the grid still draws the cell itself, since Handled
            // is not set.
            e.Appearance.ForeColor = DifferenceHelper.GetDifferenceColor(differenceType);
        }
    }
}
