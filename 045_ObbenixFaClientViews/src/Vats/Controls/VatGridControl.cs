/*
 * Displays VAT groups as a DevExpress TreeList whose rows are all painted by hand. Setting
 * DataSource runs LoadVatData, which rebuilds the nodes from the groups and tags each one with a
 * VatTreeNodeDataBase subclass. When a row is painted or measured, that tag's GetStyle, which is
 * given this control, supplies the fonts, colors, borders and row height. CustomDrawNodeCell draws
 * the expand chevrons and caption glyphs and records their rectangles, so the mouse handlers can
 * toggle nodes or raise NodeDoubleClick. Expanded VAT rows are remembered by VAT code in a static
 * set and reapplied after every reload.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obbenix.Fa.Client.Framework.Framework.Services;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Properties;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

/// <summary>
/// All group, subgroup, VAT, total and separator rows are root nodes. Only VAT rows get child nodes
/// (their accounts), so the tree is at most two levels deep and the custom chevron is drawn only on
/// VAT rows.
/// </summary>
public class VatGridControl : UserControl
{
    #region Fields

    /// <summary>
    /// Static, so it is shared by every instance and outlives any one grid. It holds the VAT codes
    /// whose rows the user expanded, and LoadVatData re-expands those rows after rebuilding.
    /// ClearExpanededNodes empties it.
    /// </summary>
    private static HashSet<string> _expandedVatNodes = new();
    private CustomTreeList treeListVat;
    private IEnumerable<VatGroup> _dataSource;
    /// <summary>
    /// True while nodes are being rebuilt, so that the AfterExpand and AfterCollapse handlers
    /// ignore expansion changes caused by the load itself.
    /// </summary>
    private bool _loading;
    private System.ComponentModel.IContainer components;

    // Default fonts
    private const string DefaultFontFamily = "Segoe UI";
    private const string DefaultSemiBoldFontFamily = "Segoe UI Semibold";

    // Default properties values
    private Color _groupBorderColor = Color.Gray;
    /// <summary>
    /// Thickness in pixels of every border strip drawn by DrawNodeCellBorders.
    /// </summary>
    private int _groupBorderWidth = 1;
    private Font _gridDefaultFont = new(DefaultFontFamily, 9F);
    private Font _groupCategoryHeaderFont = new(DefaultSemiBoldFontFamily, 20F);
    private Font _groupHeaderFont = new(DefaultSemiBoldFontFamily, 16F);
    private Font _vatFont = new(DefaultSemiBoldFontFamily, 14F);
    private Font _accountFont = new(DefaultFontFamily, 14F);
    private Font _finishMainGroupHeaderFont = new(DefaultSemiBoldFontFamily, 24F);
    private Color _normalForeColor = Color.Black;
    private Color _groupForeColor = Color.FromArgb(50, 50, 50);
    private Color _vatForeColor = Color.FromArgb(70, 70, 70);
    private Color _normalBackColor = Color.White;
    private Color _groupBackColor = Color.White;
    private Color _subGroupBackColor = Color.White;
    private Color _subGroupForeColor = Color.Black;
    private Color _vatBackColor = Color.FromArgb(245, 245, 245);
    private Color _warningBackColor = Color.FromArgb(255, 255, 230);
    private Color _errorBackColor = Color.FromArgb(255, 230, 230);
    private Color _warningBackColorHover = Color.FromArgb(255, 255, 230);
    private Color _errorBackColorHover = Color.FromArgb(255, 230, 230);
    private Color _selectedRowBackColor = Color.FromArgb(51, 153, 255);
    private Color _selectedRowForeColor = Color.White;
    private Color _hoveredGroupRowBackColor = Color.FromArgb(245, 245, 245);
    private Color _hoveredRowBackColor = Color.FromArgb(245, 245, 245);
    private int _rowHeight = 40;
    /// <summary>
    /// Used as the chevron size, the tree indent per level and half the text shift on rows that
    /// have children.
    /// </summary>
    private int _glyphSize12 = 12;
    /// <summary>
    /// Pixel size of the caption glyph drawn after the category text.
    /// </summary>
    private int _glyphSize16 = 16;
    /// <summary>
    /// Reference width for proportional column scaling: the default widths plus 20. For example,
    /// defaults adding up to 780 give 800. RecalculateDefaultWidth changes it so that it counts
    /// only visible columns.
    /// </summary>
    private int _defWidth = ColumnDefinitions.FieldNames.Values.Sum(x => x.DefaultColumnWidht) + 20;
    private bool _showBookedColumn = true;
    private bool _showDifferenceColumn = true;

    // Cache für Klick-Erkennung
    private Dictionary<TreeListNode, Rectangle> _nodeRects = new();
    /// <summary>
    /// Rectangles recorded while painting, used for hit testing. _nodeRects holds the chevron area
    /// of each node with children, and this one holds the caption glyph area. Both are cleared on
    /// every reload, because the old node objects are gone.
    /// </summary>
    private Dictionary<TreeListNode, Rectangle> _nodeGlyphRects = new();
    /// <summary>
    /// Rendered glyph bitmaps keyed by image, pixel size and palette, so each combination is
    /// rasterized once. The cache owns the bitmaps and disposes them in ClearGlyphCache.
    /// </summary>
    private readonly Dictionary<(SvgImage svgImage, int size, SvgPalette palette), Bitmap> _glyphCache = new();
    private readonly SvgImage _chevronDownGlyph = Resources.ChevronDown;
    private readonly SvgImage _chevronRightGlyph = Resources.ChevronRight;

    #endregion

    #region Constructor
    /// <summary>
    /// Builds the TreeList entirely in code and hides all built-in chrome (indicator, grid lines,
    /// root lines, buttons, column headers). Group header rows carry the column captions, and
    /// chevrons are drawn in CustomDrawNodeCell.
    /// </summary>
    public VatGridControl()
    {
        // Runs before the TreeList exists, so the initial Size uses the width computed from all
        // columns in the field initializer.
        InitializeComponent();

        // Entferne alle vorhandenen Controls, falls doppelt
        Controls.Clear();

        // TreeList setup
        treeListVat = new();
        treeListVat.Size = new Size(ClientSize.Width, ClientSize.Height);
        treeListVat.Dock = DockStyle.Fill;
        treeListVat.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        treeListVat.OptionsBehavior.Editable = false;
        treeListVat.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
        treeListVat.OptionsView.ShowIndicator = false;
        treeListVat.OptionsView.ShowHorzLines = false;
        treeListVat.OptionsView.ShowVertLines = false;
        treeListVat.OptionsView.ShowRoot = false;
        treeListVat.OptionsView.ShowCheckBoxes = false;
        treeListVat.OptionsView.ShowButtons = false;
        treeListVat.OptionsView.ShowColumns = false;
        // Row height is taken over by TreeListVat_CalcNodeHeight once AutoNodeHeight is switched
        // off further down.
        treeListVat.RowHeight = 0;
        treeListVat.Font = GridDefaultFont;
        treeListVat.TreeLineStyle = LineStyle.Solid;
        treeListVat.TreeLevelWidth = _glyphSize12;
        treeListVat.OptionsSelection.MultiSelect = false;
        treeListVat.OptionsSelection.EnableAppearanceFocusedCell = false;
        treeListVat.OptionsSelection.EnableAppearanceFocusedRow = false;
        treeListVat.OptionsView.ShowSummaryFooter = false;
        treeListVat.OptionsView.EnableAppearanceEvenRow = true;
        treeListVat.OptionsView.EnableAppearanceOddRow = true;

        // Ereignis-Handler für benutzerdefiniertes Zeichnen
        treeListVat.CustomDrawNodeCell += TreeListVat_CustomDrawNodeCell;
        // Enable manual node height calculation via CalcNodeHeight event
        treeListVat.OptionsBehavior.AutoNodeHeight = false;
        // Per-node height comes from the node's style, which lets group headers and account rows
        // differ in height.
        treeListVat.CalcNodeHeight += TreeListVat_CalcNodeHeight;

        // Ereignishandler für doppelten Klick zum Öffnen
        treeListVat.DoubleClick += TreeListVat_DoubleClick;
        treeListVat.MouseClick += TreeListVat_MouseClick;
        treeListVat.MouseMove += TreeListVat_MouseMove;

        treeListVat.AfterCollapse += TreeListVat_AfterCollapse;
        // These two handlers keep the static expansion set in step with what the user does, keyed
        // by VAT code rather than node, so the state survives a rebuild of the nodes.
        treeListVat.AfterExpand += TreeListVat_AfterExpand;

        // Add TreeList to control
        Controls.Add(treeListVat); SetupDataSource();
        // In the designer the format service is not resolved and no disposal hook is added, so
        // FormatValueService stays null there. FormatAmount depends on it.
        if (this.IsInDesignMode())
            return;

        FormatValueService = ClientModule.GetRequiredService<IFormatValueService>();
        // The control owns the cached glyph bitmaps, so they are disposed together with it.
        Disposed += (s, e) => ClearGlyphCache();
    }

    private void TreeListVat_AfterExpand(object sender, NodeEventArgs e)
    {
        if (_loading)
            return;
        // Only VAT rows are tracked. Expanding any other kind of node leaves the set unchanged.
        if (e.Node.Tag is VatNodeData vatNodeData && !_expandedVatNodes.Contains(vatNodeData.Vat.Code))
            _expandedVatNodes.Add(vatNodeData.Vat.Code);
    }

    private void TreeListVat_AfterCollapse(object sender, NodeEventArgs e)
    {
        if (_loading)
            return;
        // Removing the code means the row comes back collapsed on the next reload.
        if (e.Node.Tag is VatNodeData vatNodeData && _expandedVatNodes.Contains(vatNodeData.Vat.Code))
            _expandedVatNodes.Remove(vatNodeData.Vat.Code);
    }
    #endregion

    #region Component Designer

    /// <summary>
    /// Only sets the name and initial size. Column and node setup happen in the constructor
    /// afterwards.
    /// </summary>
    private void InitializeComponent()
    {
        Name = "VatGridControl";
        Size = new Size(_defWidth, 600);
    }
    #endregion

    #region Setup

    /// <summary>
    /// AutoWidth is off because OnSizeChanged sizes the columns itself by scaling their default
    /// widths.
    /// </summary>
    private void SetupDataSource()
    {
        treeListVat.OptionsView.AutoWidth = false;
        CreateColumns();
    }

    private void CreateColumns()
    {
        // Columns are created in ColumnDefinitions.FieldNames order. The object arrays built by
        // the Get…RowData helpers must list their values in this same order, eight in all.
        treeListVat.Columns.Clear();

        foreach (KeyValuePair<ColumnType, ColumnDetail> col in ColumnDefinitions.FieldNames)
        {
            TreeListColumn column = treeListVat.Columns.Add();
            // The ColumnType stored in Tag is what ApplyColumnVisibility, RecalculateDefaultWidth
            // and OnSizeChanged read back with a cast, so every column must have it.
            column.Tag = col.Key;
            column.FieldName = col.Value.Name;
            column.Caption = col.Value.Name;
            column.VisibleIndex = (int)col.Key;
            column.Width = col.Value.DefaultColumnWidht;
            column.AppearanceHeader.TextOptions.HAlignment = col.Value.DefaultHeaderAlignment;
            column.AppearanceCell.TextOptions.HAlignment = col.Value.DefaultCellAlignment;
        }

        ApplyColumnVisibility();
    }

    /// <summary>
    /// Hidden columns get VisibleIndex -1, and the visible ones are renumbered 0, 1, 2… without
    /// gaps. For example, hiding Booked moves Calculated and Difference one index to the left.
    /// </summary>
    private void ApplyColumnVisibility()
    {
        if (treeListVat is null)
            return;

        int visibleIndex = 0;

        foreach (TreeListColumn column in treeListVat.Columns)
        {
            var colType = (ColumnType)column.Tag;
            bool isVisible = colType switch
            {
                ColumnType.Booked => ShowBookedColumn,
                ColumnType.Difference => ShowDifferenceColumn,
                _ => true
            };

            column.Visible = isVisible;
            column.VisibleIndex = isVisible ? visibleIndex++ : -1;
        }

        // The reference width is recomputed before the resize pass, so the remaining visible
        // columns scale up to fill the space of the hidden ones.
        RecalculateDefaultWidth();
        // A resize pass is forced only once the window handle exists. Before that, the first real
        // size change will do it.
        if (IsHandleCreated)
            OnSizeChanged(EventArgs.Empty);
        treeListVat.LayoutChanged();
    }

    private void RecalculateDefaultWidth()
    {
        // Only visible columns count. For example, if the visible defaults add up to 600, the
        // result is 620.
        _defWidth = treeListVat.Columns
            .Where(c => c.Visible)
            .Select(c => ColumnDefinitions.FieldNames[(ColumnType)c.Tag].DefaultColumnWidht)
            .Sum() + 20;

        // Keeps the divisor used in OnSizeChanged positive.
        if (_defWidth <= 0)
            _defWidth = 20;
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        // Adjust column widths proportionally to match new width
        if (treeListVat is not null)
        {
            // Scales each column by the ratio of the actual width to the reference width. For
            // example, a width of 1200 with _defWidth 800 gives 1.5, so a 100-pixel column becomes
            // 150. At a width of 600 the ratio is 0.75, but Math.Max keeps that column at 100, so
            // columns grow but never shrink below their default.
            decimal zoomFactor = (decimal)treeListVat.Width / _defWidth;
            treeListVat.SuspendLayout();
            foreach (TreeListColumn col in treeListVat.Columns)
            {
                ColumnDetail columnDefinition = ColumnDefinitions.FieldNames[(ColumnType)col.Tag];
                col.Width = Math.Max(columnDefinition.DefaultColumnWidht, (int)(columnDefinition.DefaultColumnWidht * zoomFactor));
            }
            treeListVat.ResumeLayout(true);
        }
    }
    #endregion

    #region Data Loading

    /// <summary>
    /// Rebuilds every node from _dataSource. If _dataSource is null, the tree is simply emptied.
    /// </summary>
    private void LoadVatData()
    {
        _loading = true;
        _nodeRects.Clear();
        _nodeGlyphRects.Clear();
        if (_dataSource == null)
        {
            treeListVat.Nodes.Clear();
            return;
        }

        SuspendLayout();
        // Unbound loading batches the many AppendNode calls into a single update.
        treeListVat.BeginUnboundLoad();

        // Clear existing nodes
        treeListVat.Nodes.Clear();

        // Create nodes
        PopulateTreeNodes();

        treeListVat.EndUnboundLoad();
        // The flag is cleared before expansion is restored. Setting Expanded below therefore goes
        // through TreeListVat_AfterExpand, which finds the code already present and adds nothing.
        _loading = false;
        // Looping over the top-level nodes is enough, because every VAT row is appended as a root
        // node.
        foreach (TreeListNode node in treeListVat.Nodes)
        {
            if (node.Tag is VatNodeData vatNodeData && _expandedVatNodes.Contains(vatNodeData.Vat.Code))
                node.Expanded = true;
        }
        ResumeLayout(true);
    }

    /// <summary>
    /// Row order for a regular group is: header, direct VAT rows with their accounts, then each
    /// subgroup as header, VAT rows and subgroup total, then the group total. For groups [A, B,
    /// Total] the rows are A…, separator, B…, separator, Total.
    /// </summary>
    private void PopulateTreeNodes()
    {
        if (_dataSource == null)
            return;

        List<VatGroup> groups = _dataSource.ToList();

        for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
        {
            VatGroup group = groups[groupIndex];

            // Both kinds of total group produce a single row that shows net and VAT amounts. The
            // calculated and difference cells are left blank.
            if (group.IsTotalGroup)
            {
                // Total group - just show the total amounts without any details
                TreeListNode totalNode = treeListVat.AppendNode(GetGroupTotalRowData(group, includeCalculatedAndDifference: false), null);
                totalNode.Tag = new FinishGroupTotalNodeData(group, group.TotalAmounts);
            }
            else if (group.IsMainTotalGroup)
            {
                TreeListNode totalNode = treeListVat.AppendNode(GetGroupTotalRowData(group, includeCalculatedAndDifference: false), null);
                totalNode.Tag = new FinishMainGroupTotalNodeData(group, group.TotalAmounts);
            }
            else
            {
                // Regular category group header
                TreeListNode groupNode = treeListVat.AppendNode(GetGroupRowData(group), null);
                groupNode.Tag = new GroupNodeData(group);

                // Process content
                ProcessGroupContent(group);

                // Bottom group total
                TreeListNode groupTotalNode = treeListVat.AppendNode(GetGroupTotalRowData(group), null);
                groupTotalNode.Tag = new GroupTotalNodeData(group, group.TotalAmounts);
            }

            // Add separator row between groups (except after the last group)
            if (groupIndex < groups.Count - 1 && !group.IsTotalGroup && !group.IsMainTotalGroup)
            {
                TreeListNode separatorNode = treeListVat.AppendNode(GetSeparatorRowData(), null);
                separatorNode.Tag = new SeparatorNodeData();
            }
        }
    }

    /// <summary>
    /// Direct VAT amounts always come before subgroups, whatever order the source lists them in.
    /// </summary>
    private void ProcessGroupContent(VatGroup group)
    {
        // First, display ALL direct VAT amounts
        foreach (VatSummary vat in group.DirectVatAmounts)
        {
            TreeListNode vatNode = treeListVat.AppendNode(GetVatRowData(vat), null);
            vatNode.Tag = new VatNodeData(vat, group);

            AddAccountsToVatNode(vat, vatNode, group);
        }

        // Then, display ALL subgroups with their VAT amounts
        for (int subGroupIndex = 0; subGroupIndex < group.SubGroups.Count; subGroupIndex++)
        {
            VatSubGroup subGroup = group.SubGroups[subGroupIndex];
            // Passed to SubGroupTotalNodeData so that the style can treat the closing subgroup
            // differently.
            bool isLastSubgroup = subGroupIndex == group.SubGroups.Count - 1;

            TreeListNode subGroupNode = treeListVat.AppendNode(GetSubGroupRowData(subGroup), null);
            subGroupNode.Tag = new SubGroupNodeData(subGroup, group);

            foreach (VatSummary vat in subGroup.VatAmounts)
            {
                TreeListNode vatNode = treeListVat.AppendNode(GetVatRowData(vat), null);
                vatNode.Tag = new VatNodeData(vat, group, subGroup);

                AddAccountsToVatNode(vat, vatNode, group, subGroup);
            }

            TreeListNode subGroupTotalNode = treeListVat.AppendNode(GetSubGroupTotalRowData(subGroup), null);
            subGroupTotalNode.Tag = new SubGroupTotalNodeData(subGroup, group, isLastSubgroup);
        }
    }

    private void AddAccountsToVatNode(VatSummary vat, TreeListNode vatNode, VatGroup group, VatSubGroup subGroup = null)
    {
        foreach (AccountSummary account in vat.AccountSummaries)
        {
            // Accounts are the only child nodes, appended under their VAT row, so collapsing that
            // row hides them.
            TreeListNode accountNode = treeListVat.AppendNode(GetAccountRowData(vat, account), vatNode);
            accountNode.Tag = new AccountNodeData(account, vat, group, subGroup);
        }
    }
    #endregion

    #region Row Data Helpers
    /// <summary>
    /// Because ShowColumns is off, the group header row doubles as the column header. It shows the
    /// group name in the first column and localized column captions in the others.
    /// </summary>
    private object[] GetGroupRowData(VatGroup group)
    {
        return new object[]
        {
                group.Name,
                VatLocalization.VatControl_Column_Rate,
                VatLocalization.VatControl_Column_Quote,
                VatLocalization.VatControl_Column_Account,
                VatLocalization.VatControl_Column_Amount,
                VatLocalization.VatControl_Column_Booked,
                VatLocalization.VatControl_Column_Calculated,
                VatLocalization.VatControl_Column_Difference
        };
    }

    /// <summary>
    /// A subgroup header shows only its name. The other seven cells are empty strings.
    /// </summary>
    private object[] GetSubGroupRowData(VatSubGroup subGroup)
    {
        return new object[]
        {
                subGroup.Name,
                "",
                "",
                "",
                "",
                "",
                "",
                ""
        };
    }

    private object[] GetSubGroupTotalRowData(VatSubGroup subGroup)
    {
        return new object[]
        {
                subGroup.TotalCaption,
                "",
                "",
                "",
                FormatAmount(subGroup.TotalAmounts.NetAmount),
                FormatAmount(subGroup.TotalAmounts.VatAmount),
                FormatAmount(subGroup.TotalAmounts.CalculatedVatAmount),
                FormatAmount(subGroup.TotalAmounts.VatAmountDifference)
        };
    }

    private object[] GetVatRowData(VatSummary vat)
    {
        return new object[]
        {
                vat.Code,
                "",
                "",
                "",
                FormatAmount(vat.TotalAmounts.NetAmount),
                FormatAmount(vat.TotalAmounts.VatAmount),
                FormatAmount(vat.TotalAmounts.CalculatedVatAmount),
                FormatAmount(vat.TotalAmounts.VatAmountDifference)
        };
    }

    /// <summary>
    /// The first cell is empty, so the account appears indented under its VAT code. Rate 7.7 gives
    /// "7.7%" and quote 0.5 gives "0.50", both formatted with the current culture.
    /// </summary>
    private object[] GetAccountRowData(VatSummary vat, AccountSummary account)
    {
        return new object[]
        {
                "",
                account.Rate.ToString("0.0") + "%",
                account.Quote.ToString("0.00"),
                account.Code,
                FormatAmount(account.Amounts.NetAmount),
                FormatAmount(account.Amounts.VatAmount),
                FormatAmount(account.Amounts.CalculatedVatAmount),
                FormatAmount(account.Amounts.VatAmountDifference)
        };
    }

    /// <summary>
    /// The two total-group rows call this with false, which leaves the calculated and difference
    /// cells empty. Regular group totals fill all four amounts.
    /// </summary>
    private object[] GetGroupTotalRowData(VatGroup group, bool includeCalculatedAndDifference = true)
    {
        return new object[]
        {
                group.TotalCaption,
                "",
                "",
                "",
                FormatAmount(group.TotalAmounts.NetAmount),
                FormatAmount(group.TotalAmounts.VatAmount),
                includeCalculatedAndDifference ? FormatAmount(group.TotalAmounts.CalculatedVatAmount) : "",
                includeCalculatedAndDifference ? FormatAmount(group.TotalAmounts.VatAmountDifference) : ""
        };
    }

    /// <summary>
    /// Eight empty cells. A separator row's look comes entirely from the style of its
    /// SeparatorNodeData.
    /// </summary>
    private object[] GetSeparatorRowData()
    {
        return new object[]
        {
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
        };
    }

    /// <summary>
    /// Requires FormatValueService, which the constructor resolves outside design mode.
    /// </summary>
    private string FormatAmount(decimal amount)
    {
        return FormatValueService.ConvertCurrencyToString(amount);
    }

    /// <summary>
    /// Called through the Disposed hook. Bitmaps already handed out by GetGlyphBitmap become
    /// unusable after this runs.
    /// </summary>
    private void ClearGlyphCache()
    {
        foreach (Bitmap bmp in _glyphCache.Values)
            bmp.Dispose();
        _glyphCache.Clear();
    }

    private Bitmap GetGlyphBitmap(SvgImage svgGlyph, int size, SvgPalette palette)
    {
        var key = (svgGlyph, size, palette);
        // A cached bitmap is shared across paints, so callers must not dispose it.
        if (_glyphCache.TryGetValue(key, out Bitmap cached))
            return cached;
        var bitmap = (Bitmap)SvgBitmap.Create(svgGlyph).Render(new Size(size, size), paletteProvider: palette);
        _glyphCache[key] = bitmap;
        return bitmap;
    }
    #endregion

    #region Custom Drawing
    /// <summary>
    /// Paints every cell itself and sets Handled, so TreeList never draws default cell content. The
    /// node's style decides colors and borders, and the column decides the text, extra width and
    /// glyphs.
    /// </summary>
    private void TreeListVat_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        var nodeData = e.Node.Tag as VatTreeNodeDataBase;
        ColumnType? column = ColumnDefinitions.GetColumnType(e.Column.FieldName);

        // Nodes without a VatTreeNodeDataBase tag, and columns that ColumnDefinitions does not
        // know, fall back to default drawing.
        if (nodeData == null || !column.HasValue)
            return;

        NodeStyle style = nodeData.GetStyle(e.Node, this);

        // Determine if this is the first or last column
        bool isFirstColumn = e.Column.VisibleIndex == 0;
        bool isLastColumn = e.Column.VisibleIndex == treeListVat.Columns.Count - 1;

        // When the first cell is painted, the whole row width from x = 0 is filled, so the indent
        // area left of the first cell also takes the row's background or hover color.
        if (isFirstColumn)
        {
            var treeListBounds = new Rectangle(0, e.Bounds.Y, this.treeListVat.ClientRectangle.Width, e.Bounds.Height);
            Color backReflectColor = e.Node == treeListVat.HoveredNode && style.CanBeHovered ? style.HoveredBackColor : style.BackColor;
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(backReflectColor), treeListBounds);
        }

        bool hasChildren = isFirstColumn && e.Node.Nodes.Count > 0;
        // Finish and main-finish total rows leave the Rate and Quote cells blank apart from their
        // borders. The category text is widened into that space further down.
        bool isTotalRow = nodeData is FinishGroupTotalNodeData || nodeData is FinishMainGroupTotalNodeData;

        if (isTotalRow)
        {
            if (column.Value == ColumnType.Rate || column.Value == ColumnType.Quote)
            {
                DrawNodeCellBorders(e, style, isFirstColumn, isLastColumn);
                e.Handled = true;
                return;
            }
        }

        ApplyNodeStyling(e, style, e.Node == treeListVat.HoveredNode);
        DrawNodeCellBorders(e, style, isFirstColumn, isLastColumn);

        // Group header rows are excluded because their difference cell holds a caption, not an
        // amount.
        if (column.Value == ColumnType.Difference && !(nodeData is GroupNodeData))
        {
            ColumnType? columnType = ColumnDefinitions.GetColumnType(e.Column.FieldName);
            if (columnType.HasValue)
            {
                DifferenceType diffInfo = DifferenceHelper.GetDifferenceInfo(nodeData, columnType.Value);
                if (DifferenceHelper.HasDifference(diffInfo))
                {
                    e.Appearance.ForeColor = DifferenceHelper.GetDifferenceColor(diffInfo);
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Regular);
                }
            }
        }

        string value = e.Node.GetValue(e.Column)?.ToString() ?? string.Empty;

        Padding indent = treeListVat.ViewInfo.CellTextPadding;
        // On rows with children, the text moves right by two glyph widths (24 pixels) to make room
        // for the chevron drawn afterwards.
        Rectangle textRect = new(
            +(hasChildren ? _glyphSize12 * 2 : 0) + e.Bounds.X + indent.Left,
            e.Bounds.Y,
            Math.Max(0, e.Bounds.Width - (indent.Left + indent.Right)),
            e.Bounds.Height
        );

        // Lets a total row's caption run over the empty Rate and Quote cells. For example, widths
        // of 80 and 60 add 140 pixels to the text area.
        if (isTotalRow && column.HasValue && column.Value == ColumnType.Category)
        {
            TreeListColumn rateCol = treeListVat.Columns[ColumnDefinitions.GetFieldName(ColumnType.Rate)];
            TreeListColumn quoteCol = treeListVat.Columns[ColumnDefinitions.GetFieldName(ColumnType.Quote)];
            int extraWidth = (rateCol?.Width ?? 0) + (quoteCol?.Width ?? 0);
            textRect = new Rectangle(textRect.X, textRect.Y, textRect.Width + extraWidth, textRect.Height);
        }

        // Maps the column's DevExpress alignment onto TextRenderer flags. Anything other than
        // Center or Far is drawn left-aligned.
        HorzAlignment alignment = e.Appearance.TextOptions.HAlignment;
        TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsTranslateTransform;
        if (alignment == HorzAlignment.Center)
            flags |= TextFormatFlags.HorizontalCenter;
        else if (alignment == HorzAlignment.Far)
            flags |= TextFormatFlags.Right;
        else
            flags |= TextFormatFlags.Left;

        TextRenderer.DrawText(e.Cache.Graphics, value, e.Appearance.Font, textRect, e.Appearance.ForeColor, flags);

        if (hasChildren)
        {
            int nodeHeight = e.Bounds.Height;
            // The chevron area is measured from the tree's left edge and indented two glyph widths
            // per level. With a row height of 40 it starts 10 pixels down, is 20 pixels tall and
            // 18 wide.
            var expandButtonRect = new Rectangle(
                indent.Left + _glyphSize12 * 2 * e.Node.Level,
                e.Bounds.Y + nodeHeight / 4,
                (int)(_glyphSize12 * 1.5),
                nodeHeight / 2);

            // Recorded so that TreeListVat_MouseClick can toggle the node when this area is
            // clicked.
            _nodeRects[e.Node] = expandButtonRect;

            SvgImage glyph = e.Node.Expanded ? _chevronDownGlyph : _chevronRightGlyph;
            var glyphPalette = (AppStyle.PaletteManager.GetPaletteProvider() as PaletteProvider).Palette;

            Bitmap bmp = GetGlyphBitmap(glyph, _glyphSize12, glyphPalette);
            // The 12-pixel chevron is drawn inside the recorded area, offset by a quarter glyph (3
            // pixels).
            ObbenixBarManager.DrawTintedGlyph(e.Graphics, bmp,
                new Rectangle(expandButtonRect.X + _glyphSize12 / 4, expandButtonRect.Y + _glyphSize12 / 4, _glyphSize12, _glyphSize12),
                AppColors.NeutralForeground1.Color);
        }

        if (column.Value == ColumnType.Category && nodeData.ShowGlyph && nodeData.SvgGlyph != null)
        {
            // The glyph sits 8 pixels after the measured text and is centered vertically. For
            // example, in a 40-pixel row it starts 12 pixels below the top.
            Size textSize = TextRenderer.MeasureText(e.Cache.Graphics, value, e.Appearance.Font, textRect.Size, flags);
            int glyphX = textRect.X + textSize.Width + 8;
            int glyphY = e.Bounds.Y + (e.Bounds.Height - _glyphSize16) / 2;
            var glyphRect = new Rectangle(glyphX, glyphY, _glyphSize16, _glyphSize16);

            _nodeGlyphRects[e.Node] = glyphRect;

            var glyphPalette = (AppStyle.PaletteManager.GetPaletteProvider() as PaletteProvider).Palette;

            Bitmap glyphBitmap = GetGlyphBitmap(nodeData.SvgGlyph, _glyphSize16, glyphPalette);
            if (glyphBitmap != null)
            {
                // The tint switches to the brand hover color while the row is hovered, to show the
                // glyph can be clicked.
                Color color = e.Node == treeListVat.HoveredNode ? AppColors.BrandBackgroundHover.Color : AppColors.BrandForeground1.Color;
                ObbenixBarManager.DrawTintedGlyph(e.Graphics, glyphBitmap, glyphRect, color);
            }
        }
        else if (column.Value == ColumnType.Category)
        {
            // Removing the rectangle stops a node that no longer shows a glyph from still giving a
            // hand cursor or taking glyph clicks.
            _nodeGlyphRects.Remove(e.Node);
        }

        e.Handled = true;
    }

    /// <summary>
    /// Font precedence: a column-specific font from style.ColumnFonts, otherwise style.DefaultFont
    /// or a copy of GridDefaultFont, in either case applied with style.FontStyle.
    /// </summary>
    private void ApplyNodeStyling(CustomDrawNodeCellEventArgs e, NodeStyle style, bool isHovered)
    {
        Font baseFont = style.DefaultFont ?? new Font(GridDefaultFont, style.FontStyle);
        ColumnType? columnType = ColumnDefinitions.GetColumnType(e.Column.FieldName);
        if (columnType.HasValue && style.ColumnFonts != null && style.ColumnFonts.TryGetValue(columnType.Value, out Font columnFont))
        {
            e.Appearance.Font = columnFont;
        }
        else
        {
            e.Appearance.Font = new Font(baseFont, style.FontStyle);
        }

        Color backColor = isHovered && style.CanBeHovered ? style.HoveredBackColor : style.BackColor;
        // Fills only this cell. The full-row fill is done only for the first column, in the
        // caller.
        e.Cache.FillRectangle(e.Cache.GetSolidBrush(backColor), e.Bounds);
        // Hovered rows that allow hovering use NormalForeColor instead of the style's foreground
        // color.
        e.Appearance.ForeColor = isHovered && style.CanBeHovered ? NormalForeColor : style.ForeColor;
    }

    /// <summary>
    /// Borders are filled strips GroupBorderWidth thick, drawn inside the cell bounds. Top and
    /// bottom strips go on every cell, the left strip only on the first column and the right strip
    /// only on the last, so the border outlines the whole row.
    /// </summary>
    private void DrawNodeCellBorders(CustomDrawNodeCellEventArgs e, NodeStyle style, bool isFirstColumn, bool isLastColumn)
    {
        // Draw borders as colored rectangles
        // Top border
        if (style.HasTopBorder)
        {
            var topBorderRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, GroupBorderWidth);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(style.BorderColor), topBorderRect);
        }

        // Bottom border  
        if (style.HasBottomBorder)
        {
            var bottomBorderRect = new Rectangle(e.Bounds.X, e.Bounds.Bottom - GroupBorderWidth, e.Bounds.Width, GroupBorderWidth);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(style.BorderColor), bottomBorderRect);
        }

        // Left border - handled specially for the first column
        if (style.HasLeftBorder && isFirstColumn)
        {
            var treeListBounds = this.treeListVat.ClientRectangle;
            // Starts at the tree's client edge rather than the cell, so that it lines up with the
            // full-row background.
            var leftBorderRect = new Rectangle(treeListBounds.X, e.Bounds.Y, GroupBorderWidth, e.Bounds.Height);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(style.BorderColor), leftBorderRect);
        }

        // Right border - handled specially for the last column
        if (style.HasRightBorder && isLastColumn)
        {
            var rightBorderRect = new Rectangle(e.Bounds.Right - GroupBorderWidth, e.Bounds.Y, GroupBorderWidth, e.Bounds.Height);
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(style.BorderColor), rightBorderRect);
        }
    }


    /// <summary>
    /// Static: it resets remembered expansion for every grid. Rows already shown stay as they are,
    /// and the change applies at the next LoadVatData.
    /// </summary>
    public static void ClearExpanededNodes() => _expandedVatNodes.Clear();
    #endregion

    #region Appearance
    /// <summary>
    /// Does nothing until the handle exists. Colors and borders are not pushed anywhere here,
    /// because each paint reads them again through GetStyle, which is given this control.
    /// LayoutChanged makes the grid recalculate heights and repaint.
    /// </summary>
    public void RefreshAppearance()
    {
        if (treeListVat is null || !IsHandleCreated)
            return;

        // Set the base TreeList font to enable global font resize via scroll
        if (treeListVat.Font != GridDefaultFont)
            treeListVat.Font = GridDefaultFont;

        treeListVat.LayoutChanged();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Underlying DevExpress TreeList control
    /// </summary>
    public TreeList TreeList => treeListVat;

    /// <summary>
    /// Formatting service for displaying currency amounts
    /// </summary>
    public IFormatValueService FormatValueService { get; }

    /// <summary>
    /// Gets or sets the VAT data source for the grid
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<VatGroup> DataSource
    {
        get => _dataSource;
        set
        {
            // Every assignment reloads the whole tree, even when the same collection is assigned
            // again.
            _dataSource = value;
            LoadVatData();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Border color for VAT groups")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color GroupBorderColor
    {
        get => _groupBorderColor;
        set
        {
            _groupBorderColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Border width for VAT groups")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int GroupBorderWidth
    {
        get => _groupBorderWidth;
        set
        {
            _groupBorderWidth = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for all text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font GridDefaultFont
    {
        get => _gridDefaultFont;
        set
        {
            _gridDefaultFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for group category header text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font GroupCategoryHeaderFont
    {
        get => _groupCategoryHeaderFont;
        set
        {
            _groupCategoryHeaderFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for finish main group header text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font FinishMainGroupHeaderFont
    {
        get => _finishMainGroupHeaderFont;
        set
        {
            _finishMainGroupHeaderFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for group header text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font GroupHeaderFont
    {
        get => _groupHeaderFont;
        set
        {
            _groupHeaderFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for Vat text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font VatFont
    {
        get => _vatFont;
        set
        {
            _vatFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Font for account text in the grid")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Font AccountFont
    {
        get => _accountFont;
        set
        {
            _accountFont = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Default foreground color for normal text")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color NormalForeColor
    {
        get => _normalForeColor;
        set
        {
            _normalForeColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Foreground color for group headers")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color GroupForeColor
    {
        get => _groupForeColor;
        set
        {
            _groupForeColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Foreground color for VAT entries")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color VatForeColor
    {
        get => _vatForeColor;
        set
        {
            _vatForeColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for normal account rows")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color NormalBackColor
    {
        get => _normalBackColor;
        set
        {
            _normalBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for group headers")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color GroupBackColor
    {
        get => _groupBackColor;
        set
        {
            _groupBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for subgroup headers")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SubGroupBackColor
    {
        get => _subGroupBackColor;
        set
        {
            _subGroupBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Foreground color for subgroup headers")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SubGroupForeColor
    {
        get => _subGroupForeColor;
        set
        {
            _subGroupForeColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for VAT entries")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color VatBackColor
    {
        get => _vatBackColor;
        set
        {
            _vatBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for account rows with warnings")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color WarningBackColor
    {
        get => _warningBackColor;
        set
        {
            _warningBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for account rows with errors")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ErrorBackColor
    {
        get => _errorBackColor;
        set
        {
            _errorBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for hovered account rows with warnings")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color WarningBackColorHover
    {
        get => _warningBackColorHover;
        set
        {
            _warningBackColorHover = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for hovered account rows with errors")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ErrorBackColorHover
    {
        get => _errorBackColorHover;
        set
        {
            _errorBackColorHover = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for selected rows")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectedRowBackColor
    {
        get => _selectedRowBackColor;
        set
        {
            _selectedRowBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Foreground color for selected rows")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectedRowForeColor
    {
        get => _selectedRowForeColor;
        set
        {
            _selectedRowForeColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for hovered group rows")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color HoveredGroupRowBackColor
    {
        get => _hoveredGroupRowBackColor;
        set
        {
            _hoveredGroupRowBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("Background color for hovered rows")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color HoveredRowBackColor
    {
        get => _hoveredRowBackColor;
        set
        {
            _hoveredRowBackColor = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Layout")]
    [Description("Height of each row in pixels")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int RowHeight
    {
        get => _rowHeight;
        set
        {
            _rowHeight = value;
            RefreshAppearance();
        }
    }

    [Browsable(true)]
    [Category("Layout")]
    [Description("Shows or hides the Booked column")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowBookedColumn
    {
        get => _showBookedColumn;
        set
        {
            // Unchanged values return early, so the columns are not renumbered or resized again
            // for nothing.
            if (_showBookedColumn == value)
                return;
            _showBookedColumn = value;
            ApplyColumnVisibility();
        }
    }

    [Browsable(true)]
    [Category("Layout")]
    [Description("Shows or hides the Difference column")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowDifferenceColumn
    {
        get => _showDifferenceColumn;
        set
        {
            if (_showDifferenceColumn == value)
                return;
            _showDifferenceColumn = value;
            ApplyColumnVisibility();
        }
    }
    #endregion

    #region Public Helper Methods

    /// <summary>
    /// Gets the currently selected node data
    /// </summary>
    /// <returns>The node data object of the selected node, or null if no node is selected</returns>
    public VatTreeNodeDataBase GetSelectedNodeData() => this.treeListVat.FocusedNode?.Tag as VatTreeNodeDataBase;

    /// <summary>
    /// Gets the currently selected node data of a specific type
    /// </summary>
    /// <typeparam name="T">The type of node data expected</typeparam>
    /// <returns>The node data object of the selected node, or null if no node is selected or wrong type</returns>
    public T GetSelectedNodeData<T>() where T : VatTreeNodeDataBase => GetSelectedNodeData() as T;

    /// <summary>
    /// Gets all node data objects from the tree
    /// </summary>
    /// <returns>Collection of all node data objects</returns>
    public IEnumerable<VatTreeNodeDataBase> GetAllNodeData() => GetAllNodeDataRecursive(this.treeListVat.Nodes);

    /// <summary>
    /// Helper method to recursively collect node data from all nodes
    /// </summary>
    private IEnumerable<VatTreeNodeDataBase> GetAllNodeDataRecursive(TreeListNodes nodes)
    {
        // Walks the nodes depth first, yielding each parent before its children. Nodes without a
        // VatTreeNodeDataBase tag are skipped, but their children are still visited. The walk is
        // lazy, so it reflects the tree at the moment it is enumerated.
        foreach (TreeListNode node in nodes)
        {
            if (node.Tag is VatTreeNodeDataBase nodeData)
                yield return nodeData;

            // Recursively get data from child nodes
            foreach (VatTreeNodeDataBase childData in GetAllNodeDataRecursive(node.Nodes))
                yield return childData;
        }
    }

    /// <summary>
    /// Gets all node data objects of a specific type
    /// </summary>
    /// <typeparam name="T">The type of node data to retrieve</typeparam>
    /// <returns>Collection of node data objects of the specified type</returns>
    public IEnumerable<T> GetAllNodeData<T>() where T : VatTreeNodeDataBase => GetAllNodeData().OfType<T>();

    /// <summary>
    /// Event raised when node selection changes
    /// </summary>
    public event EventHandler<VatTreeNodeEventArgs> NodeSelectionChanged;

    /// <summary>
    /// Event raised when a node is double-clicked
    /// </summary>
    public event EventHandler<VatTreeNodeEventArgs> NodeDoubleClick;
    #endregion

    private void TreeListVat_CalcNodeHeight(object sender, CalcNodeHeightEventArgs e)
    {
        var nodeData = e.Node.Tag as VatTreeNodeDataBase;

        if (nodeData != null)
        {
            NodeStyle style = nodeData.GetStyle(e.Node, this);

            // A RowHeight of -1 in the style leaves the height TreeList proposes unchanged.
            if (style.RowHeight != -1)
                e.NodeHeight = style.RowHeight;
        }
    }

    private void TreeListVat_DoubleClick(object sender, EventArgs e)
    {
        // Uses the focused node rather than a hit test, so the event reports whichever row took
        // focus from the first click.
        TreeListNode focusedNode = this.treeListVat.FocusedNode;

        if (focusedNode?.Tag is VatTreeNodeDataBase nodeData) 
            NodeDoubleClick?.Invoke(this, new VatTreeNodeEventArgs(nodeData, focusedNode));
    }

    private void TreeListVat_MouseMove(object sender, MouseEventArgs e)
    {
        TreeListNode hitNode = treeListVat.CalcHitInfo(e.Location).Node;
        // The key must also equal the node under the cursor, so that a rectangle recorded at
        // another node's position cannot match after scrolling.
        bool isOverGlyph = _nodeGlyphRects.Any(kvp => kvp.Key == hitNode && kvp.Value.Contains(e.Location));
        treeListVat.Cursor = isOverGlyph ? Cursors.Hand : Cursors.Default;
    }

    /// <summary>
    /// Glyph hits are checked only for the left button. A glyph hit raises NodeDoubleClick, like a
    /// double-click, and returns before the chevron check. Chevron hits toggle the node for any
    /// button.
    /// </summary>
    private void TreeListVat_MouseClick(object sender, MouseEventArgs e)
    {
        TreeListNode hitNode = treeListVat.CalcHitInfo(e.Location).Node;
        if (e.Button == MouseButtons.Left)
        {
            // Check if click was on a caption glyph
            foreach (KeyValuePair<TreeListNode, Rectangle> kvp in _nodeGlyphRects)
            {
                if (kvp.Key == hitNode && kvp.Value.Contains(e.Location))
                {
                    TreeListNode node = kvp.Key;
                    if (node.Tag is VatTreeNodeDataBase nodeData)
                        NodeDoubleClick?.Invoke(this, new VatTreeNodeEventArgs(nodeData, node));
                    return;
                }
            }
        }

        // Check if click was on a node expand/collapse button
        foreach (KeyValuePair<TreeListNode, Rectangle> kvp in _nodeRects)
        {
            if (kvp.Key == hitNode && kvp.Value.Contains(e.Location))
            {
                // Toggling fires AfterExpand or AfterCollapse, which update the static expansion
                // set.
                kvp.Key.Expanded = !kvp.Key.Expanded;
                break;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container when there is one, then lets the base class finish.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
