/*
 * Shows a flat list of items as an always-expanded tree in a DevExpress TreeList, nested through
 * Id and ParentId, where one checkable item at a time carries a tinted check mark. Items come from
 * a CheckTreeListViewModel that SetDataSource replaces, and every cell is painted by hand in the
 * custom-draw handler from the view model's selection and the item under the mouse. Mouse clicks
 * and SelectItemById change the selection through the view model's SelectCommand and raise
 * SelectedItemChanged. A flag set around ExpandAll lets code expand nodes while the user can't,
 * unless AllowExpandOnDblClick is on, and the control's height follows the visible row count.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.Versioning;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Views.Common.Style;
using DrawingPixelFormat = System.Drawing.Imaging.PixelFormat;
using DrawingImageLockMode = System.Drawing.Imaging.ImageLockMode;
using DrawingBitmapData = System.Drawing.Imaging.BitmapData;

namespace Obbenix.Fa.Client.Views.Common.Controls;

[SupportedOSPlatform("windows")]
public partial class CheckTreeListControl : UserControl
{
    #region Events

    /// <summary>
    /// Raised with the new selection when a checkable item is chosen, or with the clicked item
    /// itself when it is only clickable; in that case the selection stays unchanged.
    /// </summary>
    [Browsable(true)]
    [Category("Behavior")]
    [Description("Occurs when the selected (checked) item changes.")]
    public event EventHandler<ItemViewModel> SelectedItemChanged;

    #endregion

    #region Properties

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ItemViewModel SelectedItem => _viewModel.SelectedItem;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ObservableCollection<ItemViewModel> Items => _viewModel.Items;

    [Browsable(true)]
    [Category("Behavior")]
    [Description("Allow nodes to expand/collapse when the user double-clicks a node.")]
    [DefaultValue(false)]
    public bool AllowExpandOnDblClick
    {
        get => _allowExpandOnDblClick;
        // The null check covers a set made before InitializeComponent has created the tree. The
        // expand buttons are shown only when the user may expand, so they never appear as dead
        // controls.
        set
        {
            _allowExpandOnDblClick = value;
            if (treeList is not null)
            {
                treeList.OptionsBehavior.AllowExpandOnDblClick = value;
                treeList.OptionsView.ShowButtons = value;
            }
        }
    }

    #endregion

    #region Private fields

    private bool _allowExpandOnDblClick;
    private Bitmap _checkGlyph;
    /// <summary>
    /// Holds only items that are checkable or clickable, because MouseMove filters the rest out;
    /// the draw handler reads it to paint the hover highlight.
    /// </summary>
    private ItemViewModel _hoveredItem;
    private CheckTreeListViewModel _viewModel = new();
    /// <summary>
    /// True only while ExpandAllInternal runs, so the BeforeExpand and BeforeCollapse handlers let
    /// code-driven expansion through.
    /// </summary>
    private bool _expandingProgrammatically;

    #endregion

    #region Constructor

    public CheckTreeListControl()
    {
        InitializeComponent();
        SetupTreeList();
        CreateGlyph();
        // The handler disposes whichever view model is current at disposal time, since
        // SetDataSource may have replaced the one created here.
        Disposed += (_, _) =>
        {
            _checkGlyph?.Dispose();
            _checkGlyph = null;

            _viewModel.Dispose();
        };
    }

    /// <summary>
    /// Turns the SVG into a one-colour mask: each pixel keeps the rendered alpha but takes the
    /// brand colour. For example, an edge pixel with alpha 128 becomes brand B, G, R at alpha 128,
    /// and a pixel with alpha 0 becomes all zeros.
    /// </summary>
    private unsafe void CreateGlyph()
    {
        _checkGlyph?.Dispose();

        var svgImage = svgImageCollection1["Accept"];
        var glyphSize = new Size(16, 16);
        var tint = AppColors.BrandBackground.Color;

        _checkGlyph = new Bitmap(glyphSize.Width, glyphSize.Height, DrawingPixelFormat.Format32bppArgb);

        // Rendering at exactly 16 by 16 makes source and target the same size, so one rectangle
        // can lock both bitmaps.
        using var rendered = (Bitmap)new DevExpress.Utils.Svg.SvgBitmap(svgImage).Render(
            glyphSize,
            null,
            DevExpress.Utils.DefaultBoolean.Default,
            DevExpress.Utils.DefaultBoolean.Default);

        var rect = new Rectangle(Point.Empty, glyphSize);
        var srcData = rendered.LockBits(rect, DrawingImageLockMode.ReadOnly, DrawingPixelFormat.Format32bppArgb);
        var dstData = _checkGlyph.LockBits(rect, DrawingImageLockMode.WriteOnly, DrawingPixelFormat.Format32bppArgb);

        byte* srcPtr = (byte*)srcData.Scan0;
        byte* dstPtr = (byte*)dstData.Scan0;

        for (int y = 0; y < glyphSize.Height; y++)
        {
            for (int x = 0; x < glyphSize.Width; x++)
            {
                // Format32bppArgb stores four bytes per pixel in memory order B, G, R, A, so
                // offset 3 is the alpha byte.
                int idx = x * 4;
                byte alpha = srcPtr[idx + 3];
                if (alpha > 0)
                {
                    dstPtr[idx + 0] = tint.B;
                    dstPtr[idx + 1] = tint.G;
                    dstPtr[idx + 2] = tint.R;
                    dstPtr[idx + 3] = alpha;
                }
                else
                {
                    dstPtr[idx + 0] = 0;
                    dstPtr[idx + 1] = 0;
                    dstPtr[idx + 2] = 0;
                    dstPtr[idx + 3] = 0;
                }
            }

            // Rows advance by Stride rather than width times four, because each bitmap row may
            // carry padding bytes.
            srcPtr += srcData.Stride;
            dstPtr += dstData.Stride;
        }

        // Both bitmaps have to be unlocked before the glyph can be drawn and before the rendered
        // bitmap is disposed.
        rendered.UnlockBits(srcData);
        _checkGlyph.UnlockBits(dstData);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Replaces the whole view model, so any selection held by the old one is not carried over. The
    /// tree is then rebound and expanded, and the control's height is set from the new visible
    /// rows.
    /// </summary>
    public void SetDataSource(ObservableCollection<ItemViewModel> items)
    {
        _viewModel.Dispose();
        _viewModel = new CheckTreeListViewModel { Items = items };

        treeList.DataSource = _viewModel.Items;
        treeList.RefreshDataSource();

        ExpandAllDeferred();
    }

    // Selezioni da codice (niente eventi spurii)
    public void SelectItemById(int id)
    {
        // Unknown ids and items that can't be checked are ignored without raising anything.
        var target = _viewModel.Items.FirstOrDefault(i => i.Id == id);
        if (target is null) return;
        if (!target.IsCheckable) return;

        var old = _viewModel.SelectedItem;
        _viewModel.SelectCommand(target);
        treeList.Refresh();

        // Compares references, so selecting the item that is already selected raises no event; a
        // mouse click, by contrast, raises one every time.
        if (!ReferenceEquals(_viewModel.SelectedItem, old))
            SelectedItemChanged?.Invoke(this, _viewModel.SelectedItem);
    }

    #endregion

    #region Private Methods

    private void SetupTreeList()
    {
        // With these key fields the TreeList builds the hierarchy itself from the flat Items list,
        // nesting each row under the row whose Id equals its ParentId.
        treeList.KeyFieldName = "Id";
        treeList.ParentFieldName = "ParentId";
        treeList.DataSource = _viewModel.Items;

        // Colonna 0: glifo
        treeList.Columns.Clear();
        // Column 0 is bound to IsCheckable only so that it exists; the draw handler paints all of
        // it, and its fixed 12 px width is the base of the glyph layout.
        var colGlyph = treeList.Columns.AddVisible("IsCheckable");
        colGlyph.Caption = "";
        colGlyph.VisibleIndex = 0;
        colGlyph.Width = 12;
        colGlyph.MinWidth = 12;
        colGlyph.MaxWidth = 12;
        colGlyph.OptionsColumn.AllowEdit = false;
        colGlyph.OptionsColumn.AllowSize = false;
        colGlyph.OptionsColumn.FixedWidth = true;
        colGlyph.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colGlyph.AppearanceCell.Options.UseTextOptions = true;

        // Colonna 1: etichetta
        var colName = treeList.Columns.AddVisible("Name");
        colName.Caption = "Name";
        colName.VisibleIndex = 1;
        colName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        colName.AppearanceCell.Options.UseTextOptions = true;

        treeList.CustomDrawNodeCell += TreeList_CustomDrawNodeCell;
        treeList.MouseDown += TreeList_MouseDown;
        treeList.MouseMove += TreeList_MouseMove;
        treeList.MouseLeave += TreeList_MouseLeave;

        treeList.OptionsBehavior.AllowExpandOnDblClick = AllowExpandOnDblClick;
        treeList.OptionsView.ShowButtons = AllowExpandOnDblClick;

        treeList.RowHeight = 32;

        treeList.BeforeExpand += TreeList_BeforeExpand;
        treeList.BeforeCollapse += TreeList_BeforeCollapse;

        ExpandAllDeferred();
    }

    /// <summary>
    /// Takes the larger of the item count and the visible node count times the row height, with at
    /// least one row. For example, 5 items at 32 px give 160, and an empty list still gives 32. The
    /// width is the proposed one when positive, otherwise the current one.
    /// </summary>
    public override Size GetPreferredSize(Size proposedSize)
    {
        var rows = _viewModel.Items.Count;
        if (treeList.VisibleNodesCount > rows)
            rows = treeList.VisibleNodesCount;

        var defaultRowHeight = treeList.RowHeight > 0 ? treeList.RowHeight : 32;
        var desiredHeight = Math.Max(defaultRowHeight, rows * defaultRowHeight);
        return new Size(proposedSize.Width > 0 ? proposedSize.Width : Width, desiredHeight);
    }

    /// <summary>
    /// Expanding needs the tree's handle. If it doesn't exist yet, the work waits for
    /// HandleCreated.
    /// </summary>
    private void ExpandAllDeferred()
    {
        if (treeList.IsHandleCreated)
        {
            ExpandAllInternal();
            AdjustHeightToContent();
        }
        else
        {
            treeList.HandleCreated += OnExpandAllOnce;
        }
    }

    /// <summary>
    /// Unsubscribes first so the expansion runs once per subscription. BeginInvoke puts the work
    /// off until the handle-creation message has been handled.
    /// </summary>
    private void OnExpandAllOnce(object? sender, EventArgs e)
    {
        treeList.HandleCreated -= OnExpandAllOnce;

        treeList.BeginInvoke(new Action(() =>
        {
            ExpandAllInternal();
            AdjustHeightToContent();
        }));
    }

    private void ExpandAllInternal()
    {
        _expandingProgrammatically = true;
        try
        {
            treeList.ExpandAll();
        }
        finally
        {
            _expandingProgrammatically = false;
        }
    }

    /// <summary>
    /// Unlike GetPreferredSize there is no one-row minimum here: 3 visible nodes at 32 px give 96,
    /// and no visible nodes give height 0.
    /// </summary>
    private void AdjustHeightToContent()
    {
        var rows = treeList.VisibleNodesCount;
        var defaultRowHeight = treeList.RowHeight > 0 ? treeList.RowHeight : 32;
        Height = rows * defaultRowHeight;
    }
    #endregion

    #region Mouse and style Events

    /// <summary>
    /// Paints both columns by hand and sets Handled so the default painting is skipped. The check
    /// mark for the selected checkable item is drawn last so it sits above the painted background.
    /// </summary>
    private void TreeList_CustomDrawNodeCell(object? sender, CustomDrawNodeCellEventArgs e)
    {
        var tl = (TreeList)sender!;
        var item = (ItemViewModel)tl.GetDataRecordByNode(e.Node);

        const int stdLeftPadding = 2;
        var glyphColWidth = (tl.Columns.Count > 0) ? tl.Columns[0].Width : 12;
        const int expandButtonWidth = 12;
        // Parent rows place their label at 4 px, or at 16 px when expand buttons take 12 px; leaf
        // rows instead place it after the glyph area.
        var originalLabelLeft = 4 + (_allowExpandOnDblClick ? expandButtonWidth : 0);
        const int labelGap = 4;

        // Colonna glifo
        if (e.Column.VisibleIndex == 0)
        {
            e.Handled = true;
            var hovered = ReferenceEquals(_hoveredItem, item);
            // The fill starts at x = 0 so the indent left of the cell gets the row background too.
            var rowFull = new Rectangle(0, e.Bounds.Y, e.Bounds.Right, e.Bounds.Height);

            using (var bg = new SolidBrush(e.Appearance.BackColor))
                e.Graphics.FillRectangle(bg, rowFull);

            if (hovered)
            {
                // The highlight spans the full client width in both columns, so a hovered row
                // reads as one rounded bar.
                var hoverRect = new Rectangle(
                    0,
                    e.Bounds.Y,
                    tl.ClientSize.Width,
                    e.Bounds.Height);

                using var hoverBrush = new SolidBrush(AppColors.NeutralBackground1Hover.Color);
                using var hoverPath = CreateRoundedRectanglePath(hoverRect, 4);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(hoverBrush, hoverPath);
                e.Graphics.SmoothingMode = SmoothingMode.Default;
            }

            // Niente glifo in colonna 0
        }

        // Colonna etichetta
        if (e.Column.VisibleIndex == 1)
        {
            e.Handled = true;
            // Unlike column 0, this checks again that the item is checkable or clickable before
            // highlighting.
            var hovered = (item.IsCheckable || item.IsClickable) && ReferenceEquals(_hoveredItem, item);

            var cellRect = new Rectangle(e.Bounds.X, e.Bounds.Y, tl.ClientSize.Width - e.Bounds.X, e.Bounds.Height);
            using (var bg = new SolidBrush(e.Appearance.BackColor))
                e.Graphics.FillRectangle(bg, cellRect);

            if (hovered)
            {
                var hoverRect = new Rectangle(
                    0,
                    e.Bounds.Y,
                    tl.ClientSize.Width,
                    e.Bounds.Height);

                using var hoverBrush = new SolidBrush(AppColors.NeutralBackground1Hover.Color);
                using var hoverPath = CreateRoundedRectanglePath(hoverRect, 4);

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(hoverBrush, hoverPath);
                e.Graphics.SmoothingMode = SmoothingMode.Default;
            }

            var text = item?.Name ?? string.Empty;

            // The default is 14 pt. The Semibold weight is picked by asking for the "Segoe UI
            // Semibold" family by name, not through FontStyle.
            var fontSize = item is not null && item.FontSize.HasValue ? (float)item.FontSize.Value : 14f;

            var fontStyleSuffix = item?.IsSemiBold == true ? " Semibold" : string.Empty;
            using var font = new Font(
                $"{"Segoe UI"}{fontStyleSuffix}",
                fontSize,
                GraphicsUnit.Point);

            var textColor = item?.IsLightFontColor == true
                ? AppColors.NeutralForeground3.Color
                : AppColors.NeutralForeground2.Color;

            var glyphOrCheck = new Size(16, 16);
            // With the 12 px column and the 16 px glyph, integer division gives 2 + (-4 / 2) = 0,
            // so glyphEnd is 16 and a leaf label starts at 20.
            var glyphX = stdLeftPadding + (glyphColWidth - glyphOrCheck.Width) / 2;
            var glyphEnd = glyphX + glyphOrCheck.Width;

            int labelLeft = e.Node.HasChildren
                ? originalLabelLeft
                : glyphEnd + labelGap;

            // The width is clamped at zero so a very narrow control can't give a negative text
            // rectangle; EndEllipsis shortens text that doesn't fit.
            var remaining = tl.ClientSize.Width - labelLeft - 4;
            var textBounds = new Rectangle(
                labelLeft,
                e.Bounds.Y,
                Math.Max(0, remaining),
                e.Bounds.Height);

            TextRenderer.DrawText(
                e.Graphics,
                text,
                font,
                textBounds,
                textColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
        }

        // Spunta del selezionato disegnata nel glifo
        if ((item is not null) && !item.IsCheckable) return;

        if (!ReferenceEquals(_viewModel.SelectedItem, item)) return;

        if (_checkGlyph is not null)
        {
            var glyphSize = _checkGlyph.Size;

            // The extra 2 px puts the check at x = 2 for the 16 px glyph. In a 32 px row it is
            // drawn at Bounds.Y + 8, centred vertically.
            var glyphX = stdLeftPadding + (glyphColWidth - glyphSize.Width) / 2 + 2;
            var glyphY = e.Bounds.Y + (e.Bounds.Height - glyphSize.Height) / 2;

            e.Graphics.DrawImage(_checkGlyph, new Point(glyphX, glyphY));
        }
    }

    private void TreeList_MouseMove(object? sender, MouseEventArgs e)
    {
        var tl = sender as TreeList;
        var hit = tl.CalcHitInfo(e.Location);

        ItemViewModel newHover = null;
        if (hit.Node is not null)
            newHover = tl.GetDataRecordByNode(hit.Node) as ItemViewModel;

        if (newHover is not null && !newHover.IsCheckable && !newHover.IsClickable)
            newHover = null;

        // Redraws only when the hovered item changes, not on every mouse move.
        if (!ReferenceEquals(newHover, _hoveredItem))
        {
            _hoveredItem = newHover;
            tl.Refresh();
        }
    }

    private void TreeList_MouseLeave(object? sender, EventArgs e)
    {
        if (_hoveredItem is not null)
        {
            _hoveredItem = null;
            (sender as TreeList)?.Refresh();
        }
    }

    /// <summary>
    /// Blocks user-started expansion while double-click expansion is off; ExpandAllInternal raises
    /// the flag that lets its own calls through.
    /// </summary>
    private void TreeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
    {
        if (!AllowExpandOnDblClick && !_expandingProgrammatically)
            e.CanExpand = false;
    }

    private void TreeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
    {
        if (!AllowExpandOnDblClick && !_expandingProgrammatically)
            e.CanCollapse = false;
    }

    /// <summary>
    /// Reacts on the press rather than on click. Checkable items are selected and the new selection
    /// is reported; clickable-only items are reported without changing the selection; all other
    /// items do nothing.
    /// </summary>
    private void TreeList_MouseDown(object? sender, MouseEventArgs e)
    {
        var tl = sender as TreeList;
        var hit = tl.CalcHitInfo(e.Location);
        if (hit.Node is null) return;

        var item = (ItemViewModel)tl.GetDataRecordByNode(hit.Node);
        if (item is null) return;

        // Aggiorna selezione radio e ridisegna
        if (item.IsCheckable)
        {
            _viewModel.SelectCommand(item);
            tl.Refresh();
            SelectedItemChanged?.Invoke(this, _viewModel.SelectedItem);
        }
        else
        {
            if (item.IsClickable)
            {
                SelectedItemChanged?.Invoke(this, item);
            }
        }
    }

    #endregion

    #region Control's Helpers

    private static GraphicsPath CreateRoundedRectanglePath(Rectangle bounds, int radius)
    {
        return GraphicsHelper.CreateRoundedRectanglePath(bounds, radius);
    }

    #endregion
}
