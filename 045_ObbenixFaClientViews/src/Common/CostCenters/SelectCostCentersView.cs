/*
 * Lets the user pick cost centers from a checkable tree and shows the picks in a grid beside it,
 * kept in step with a SelectCostCentersViewModel through ReactiveUI. When the view activates, it
 * binds the tree to the view model's FilteredCostCenters and the grid to SelectedCostCenters, then
 * wires the tree, search and view-model events. Checking a node runs a recursive pass over the
 * tree that moves check state between parents and children and collects the checked non-group
 * items. Those items, together with selections hidden by the current filter, replace
 * SelectedCostCenters. Whenever the filtered list changes, FillCheckedItems reapplies the check
 * marks from SelectedCostCenters.
 */
namespace Obbenix.Fa.Client.Views.Common.CostCenters;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Framework.Common.CostCenter;
using Framework.Common.Model;
using ReactiveUI;
using Views.Common.Controls;
using Views.Common.Filter;
using Views.Common.Style;

/// <inheritdoc cref="DevExpress.XtraEditors.XtraUserControl" />
public sealed partial class SelectCostCentersView : XtraUserControl, IViewFor<SelectCostCentersViewModel>
{
    /// <summary>
    /// Becomes true once SetCheckedNodes has run against a non-empty tree. From then on
    /// CostCenterTreeListDataChanged does nothing, so check marks are reapplied only by the
    /// FilteredCostCenters subscription and the search handler.
    /// </summary>
    private bool TreeListItemFilled = false;
    private IContainer? components;

    private SvgImageCollection svgImageCollection;
    private LabelControl lbl_Subtitle;
    private LabelControl lbl_Title;
    private LabelControl lbl_Description;
    private LabelControl lbl_CockpitCategory;
    private DevExpress.XtraEditors.DropDownButton dd_CockpitCategory;
    private LabelControl lbl_DataSource;
    private LabelControl lbl_ChartOfAccounts;
    private LabelControl lbl_AccountArea;
    private LabelControl lbl_CostCenterTitle;
    private LabelControl lbl_SettingSubTitle;
    private SimpleButton btn_Close;
    private LabelControl lbl_SettingTitle;
    private ObbenixSimpleButton btn_Ok;
    private ObbenixLookUpEdit lookUpEditCoa;
    private CheckedListBoxControl checkedListBox;
    private LabelControl labelControl2;
    private LabelControl lbl_SelectedCostCenter;
    private TreeList tl_CockpitCostCenters;
    private TreeListColumn NameColumn;
    private TreeListColumn tlc_Name;
    private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
    public GridView gr_CostCenters;
    private GridControl gr_SelectedCostCenters;
    private DevExpress.XtraGrid.Columns.GridColumn grColumn_CostCentersLabel;
    private SearchControl costCentersSearchControl;
    private CockpitHotOptionsControl cockpitHotOptionsControl;
    private LabelControl horizontalLine;
    private PanelControl panelBottom;
    private PanelControl panelTop;
    private Panel panelFilters;

    /// <summary>
    /// Hidden from the designer and its serialization, so the form designer neither shows nor
    /// persists a view model.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SelectCostCentersViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => this.ViewModel;
        // A value of any other type is stored as null through the as cast, which makes activation
        // throw.
        set => this.ViewModel = value as SelectCostCentersViewModel;
    }

    public SelectCostCentersView()
    {
        this.InitializeComponent();

        // Width here is the designer width of 878, so the minimum width stays at that value while
        // the minimum height of 800 set in InitializeComponent drops to 0.
        MinimumSize = new Size(Width, 0);

        // In the designer there is no view model, so the activation wiring is skipped.
        if (this.IsInDesignMode())
            return;

        this.WhenActivated(this.OnWhenActivated);
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // The view model must be assigned before the control is activated.
        ArgumentNullException.ThrowIfNull(this.ViewModel, nameof(this.ViewModel));

        this.btn_Close.BindCommand(this.ViewModel.CloseCommand).DisposeWith(disposables);
        this.btn_Ok.BindCommand(this.ViewModel.OkCommand).DisposeWith(disposables);

        // Any view-model property change reaches the same handler as the tree's DataSourceChanged,
        // so it can fill the checks until TreeListItemFilled is set.
        this.ViewModel.PropertyChanged += this.CostCenterTreeListDataChanged;

        this.Bind(this.ViewModel, x => x.FilteredCostCenters, x => x.tl_CockpitCostCenters.DataSource)
            .DisposeWith(disposables);

        this.Bind(this.ViewModel, x => x.SelectedCostCenters, x => x.gr_SelectedCostCenters.DataSource)
            .DisposeWith(disposables);

        // For each non-null filter category view model, a subscription to its FilterType pushes
        // the current options into the hot options control. These inner subscriptions are disposed
        // only when the activation ends.
        this.ViewModel.WhenAnyValue(x => x.FilterCategoryViewModel)
                .WhereNotNull()
                .Subscribe(options =>
                {
                    options
                        .WhenAnyValue(x => x.FilterType)
                        .Subscribe(x =>
                    {
                        this.cockpitHotOptionsControl.SetReportOptions(this.ViewModel.FilterCategoryViewModel!);
                    })
                        .DisposeWith(disposables);
                })
                .DisposeWith(disposables);

        // WhenAnyValue also emits the current value on subscribe, so the checks are filled once at
        // activation and again each time the filtered list is replaced, including replacements
        // made by the search.
        this.ViewModel.WhenAnyValue(x => x.FilteredCostCenters)
                        .Subscribe(options =>
                        {
                            this.FillCheckedItems();
                        })
                        .DisposeWith(disposables);

        // Bind selected cost centers when checked, filling the BindingList.
        this.tl_CockpitCostCenters.AfterCheckNode += this.GetSelectedItems;

        // Fill the checked nodes when the data source changes.
        this.tl_CockpitCostCenters.DataSourceChanged += this.CostCenterTreeListDataChanged;

        // Set the TextChanged (search text) to a filter for cost centers.
        this.costCentersSearchControl.TextChanged += this.FilterCostCenters;

        // Set the treelist custom draw node images for the state image.
        this.tl_CockpitCostCenters.GetStateImage += this.TreeListCustomDrawNodeImages;

        // Set the treelist custom draw for the checked nodes.
        this.tl_CockpitCostCenters.CustomDrawNodeImages += this.TreeListCustomDrawChackedNodeImages;
    }

    private void TreeListCustomDrawNodeImages(object sender, GetStateImageEventArgs e)
    {
        // Rows are looked up by node Id. A node with no CostCenterTreeItemModel row keeps its
        // default state image.
        var selectedItem = this.tl_CockpitCostCenters.GetRow(e.Node.Id) as CostCenterTreeItemModel;
        if (selectedItem is null)
            return;

        // These image indexes follow the order of svgImageCollection: Group is 0, Method is 1 and
        // CostCenter is 2. Other item types keep the default image.
        switch (selectedItem.Type)
        {
            case CostCenterItemType.Group:
                e.NodeImageIndex = 0;
                break;
            case CostCenterItemType.Method:
                e.NodeImageIndex = 1;
                break;
            case CostCenterItemType.CostCenter:
                e.NodeImageIndex = 2;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Fills the state image area of checked nodes with a light orange.
    /// </summary>
    public void TreeListCustomDrawChackedNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
    {
        // The background is filled before DefaultDraw so that the state image is drawn over the
        // highlight rather than hidden by it.
        if (e.Node.Checked)
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.BlanchedAlmond), e.StateRect);
        e.DefaultDraw();
    }

    private void CostCenterTreeListDataChanged(object? sender, EventArgs e)
    {
        // Fill checked items only after datasource is set explicitily to avoid double intialization
        // which leads to incorrect checked nodes state
        if (this.TreeListItemFilled)
            return;

        this.FillCheckedItems();
    }

    private void FillCheckedItems()
    {
        // Check marks come from SelectedCostCenters first. The following pass runs only for its
        // effect on node states: it cascades checks to the children of checked nodes and checks
        // parents whose children are all checked. Its returned list is discarded.
        this.SetCheckedNodes(this.ViewModel!.SelectedCostCenters);
        this.GetCheckedNodes();
    }

    /// <summary>
    /// Sets checked nodes in treelist.
    /// </summary>
    /// <param name="checkedNodes">Nodes to set checked.</param>
    private void SetCheckedNodes(IList<CostCenterTreeItemModel> checkedNodes)
    {
        // Left lazy, so each Contains call in CheckNodeByIds reruns the projection over the
        // selected items.
        IEnumerable<int> checkedNodeIds = checkedNodes.Select(x => x.Id);

        // An empty tree leaves the flag false, so a later data-source change can still fill the
        // checks.
        if (this.tl_CockpitCostCenters.Nodes.Any())
        {
            this.TreeListItemFilled = true;
        }

        foreach (TreeListNode node in this.tl_CockpitCostCenters.Nodes)
        {
            CheckNodeByIds(node, checkedNodeIds);
        }
    }

    /// <summary>
    /// Check node when node id is in list.
    /// </summary>
    /// <param name="node">The node to check.</param>
    /// <param name="checkedNodeIds">Ids to node to check.</param>
    private void CheckNodeByIds(TreeListNode node, IEnumerable<int> checkedNodeIds)
    {
        // A node without an Id value is skipped together with its whole subtree, because the
        // return comes before the recursion.
        if (node.GetValue("Id") is null)
            return;

        if (checkedNodeIds.Contains((int)node.GetValue("Id")!))
        {
            node.Checked = true;
            // Focus ends on the last match in depth-first order. AddCheckedNodesRecursive treats
            // the focused node as the one the user just changed.
            this.tl_CockpitCostCenters.FocusedNode = node;
        }

        // Retrieve Children Nodes
        foreach (TreeListNode childNode in node.Nodes)
        {
            CheckNodeByIds(childNode, checkedNodeIds);
        }
    }

    private void FilterCostCenters(object? sender, System.EventArgs e)
    {
        if (sender is not SearchControl search)
            return;

        var searchText = search.Text;

        // An empty or whitespace search restores the full list and reapplies the checks.
        if (string.IsNullOrWhiteSpace(searchText))
        {
            this.ViewModel!.SearchClearedCommand.Execute().Subscribe();
            this.FillCheckedItems();
            return;
        }

        var resultlist = new List<CostCenterTreeItemModel>();
        // The full list is restored through SearchClearedCommand before each search, so the
        // search always filters the complete list rather than the previous result.
        this.ViewModel!.SearchClearedCommand.Execute().Subscribe();
        // Matching is a case-insensitive substring test on Label, so "adm" keeps "Administration".
        // The result is a flat selection in which a parent stays only if its own label matches.
        resultlist.AddRange(this.ViewModel!.FilteredCostCenters.Where(x => x.Label.Contains(searchText, System.StringComparison.OrdinalIgnoreCase)));

        this.ViewModel!.FilteredCostCenters = resultlist;
        this.FillCheckedItems();
    }

    private void GetSelectedItems(object sender, NodeEventArgs e)
    {
        // Get items checked (group nodes are not included in this list).
        this.tl_CockpitCostCenters.FocusedNode = e.Node;
        // Focusing the toggled node beforehand tells the recursive pass which node changed. It
        // uses this to decide whether to cascade from a parent or to undo a parent's check.
        var checkedItems = this.GetCheckedNodes();

        // Add checked items to the selected items list.
        var alreadyCheckedItems = this.ViewModel!.SelectedCostCenters.Where(x => !this.ViewModel!.FilteredCostCenters.Select(a => a.Id).Contains(x.Id)).ToList();
        // Selections not visible in the filtered list are kept, and the visible checked items are
        // appended. Example: with selected Ids 1 and 5 and filtered list 1, 2, 3, the user checks
        // 2. Id 5 is kept and the tree yields 1 and 2, giving 5, 1, 2.
        this.ViewModel!.SelectedCostCenters = [.. alreadyCheckedItems, .. checkedItems];
    }

    private BindingList<CostCenterTreeItemModel> GetCheckedNodes()
    {
        var checkedNodes = new BindingList<CostCenterTreeItemModel>();
        foreach (TreeListNode node in this.tl_CockpitCostCenters.Nodes)
        {
            this.AddCheckedNodesRecursive(node, checkedNodes);
        }

        return checkedNodes;
    }

    /// <summary>
    /// Visits a node before its children. Returns true only when the node goes through the third
    /// branch, which leaves it checked and adds it to the list if it is not a group.
    /// </summary>
    private bool AddCheckedNodesRecursive(TreeListNode? node, BindingList<CostCenterTreeItemModel> checkedNodes)
    {
        Boolean result = false;

        if (node != null)
        {
            // The focused node was just unchecked under a checked parent. The parent is unchecked,
            // and its record, added when the parent was visited earlier, is removed.
            if (!node.Checked && node.Focused && node.ParentNode is { Checked: true })
            {
                node.ParentNode.Checked = false;
                var selectedNode = this.tl_CockpitCostCenters.GetDataRecordByNode(node.ParentNode) as CostCenterTreeItemModel;
                checkedNodes.Remove(selectedNode!);
            }
            else if (node.Checked && node.ParentNode is { Focused: true, Checked: false })
            {
                // The focused parent was just unchecked, so each checked direct child is unchecked
                // as well and kept out of the list.
                node.Checked = false;

                // Nodes stored in binding list should not contain group nodes. Only counters and accounts can be a selected.
                if (this.tl_CockpitCostCenters.GetDataRecordByNode(node) is CostCenterTreeItemModel selectedItem && selectedItem.IsGroup == false)
                    checkedNodes.Remove(selectedItem);
            }
            else if (node.Checked || node.ParentNode is { Focused: true, Checked: true })
            {
                // Not checked nodes can be checked if the parent node is marked as checked (even they not have a selected filter).
                node.Checked = true;
                // Marks this node as counted so its parent can be auto-checked. A checked, focused
                // parent cascades only to its direct children in this pass, because grandchildren
                // see an unfocused parent.
                result = true;

                // Nodes stored in binding list should not contain group nodes. Only counters and accounts can be a selected.
                if (this.tl_CockpitCostCenters.GetDataRecordByNode(node) is CostCenterTreeItemModel selectedItem && selectedItem.IsGroup == false)
                    checkedNodes.Add(selectedItem);
            }
        }

        // True only for nodes with children, so a leaf is never auto-checked here.
        var allChildrenChecked = node?.Nodes?.Count > 0;

        foreach (TreeListNode childNode in node!.Nodes)
        {
            if (!this.AddCheckedNodesRecursive(childNode, checkedNodes))
            {
                allChildrenChecked = false;
            }
        }

        // A parent whose children all returned true is checked, unless it is the focused node the
        // user just toggled. This happens after the parent's own visit, so its record is not added
        // in this pass.
        if (allChildrenChecked && !node.Focused)
        {
            node.Checked = true;
        }

        return result;
    }

    /// <summary> Clean up any resources beeing used. </summary>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container, which owns the SVG image collection, before the base
        // control is disposed.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary> Required method for Designer support - do not modify the contents of this method with
    /// the code editor. </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectCostCentersView));
        this.lbl_CostCenterTitle = new LabelControl();
        this.lbl_SettingSubTitle = new LabelControl();
        this.btn_Close = new ObbenixCloseButton();
        this.lbl_SettingTitle = new LabelControl();
        this.btn_Ok = new ObbenixSimpleButton();
        this.lbl_SelectedCostCenter = new LabelControl();
        this.tl_CockpitCostCenters = new TreeList();
        this.tlc_Name = new TreeListColumn();
        this.svgImageCollection = new SvgImageCollection(this.components);
        this.gr_CostCenters = new GridView();
        this.grColumn_CostCentersLabel = new DevExpress.XtraGrid.Columns.GridColumn();
        this.gr_SelectedCostCenters = new GridControl();
        this.costCentersSearchControl = new SearchControl();
        this.cockpitHotOptionsControl = new CockpitHotOptionsControl();
        this.panelFilters = new Panel();
        this.horizontalLine = new LabelControl();
        this.panelBottom = new PanelControl();
        this.panelTop = new PanelControl();
        ((ISupportInitialize)this.tl_CockpitCostCenters).BeginInit();
        ((ISupportInitialize)this.svgImageCollection).BeginInit();
        ((ISupportInitialize)this.gr_CostCenters).BeginInit();
        ((ISupportInitialize)this.gr_SelectedCostCenters).BeginInit();
        ((ISupportInitialize)(this.costCentersSearchControl.Properties)).BeginInit();
        this.panelFilters.SuspendLayout();
        ((ISupportInitialize)this.panelBottom).BeginInit();
        this.panelBottom.SuspendLayout();
        ((ISupportInitialize)this.panelTop).BeginInit();
        this.panelTop.SuspendLayout();
        this.SuspendLayout();
        //
        // lbl_CostCenterTitle
        //
        this.lbl_CostCenterTitle.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold, GraphicsUnit.Point);
        this.lbl_CostCenterTitle.Appearance.Options.UseFont = true;
        this.lbl_CostCenterTitle.Location = new Point(24, 89);
        this.lbl_CostCenterTitle.Margin = new Padding(0);
        this.lbl_CostCenterTitle.Name = "lbl_CostCenterTitle";
        this.lbl_CostCenterTitle.Size = new Size(112, 28);
        this.lbl_CostCenterTitle.TabIndex = 33;
        this.lbl_CostCenterTitle.Text = "Cost centers";
        //
        // lbl_SettingSubTitle
        //
        this.lbl_SettingSubTitle.Appearance.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        this.lbl_SettingSubTitle.Appearance.Options.UseFont = true;
        this.lbl_SettingSubTitle.Location = new Point(0, 32);
        this.lbl_SettingSubTitle.Margin = new Padding(0);
        this.lbl_SettingSubTitle.MinimumSize = new Size(0, 16);
        this.lbl_SettingSubTitle.Name = "lbl_SettingSubTitle";
        this.lbl_SettingSubTitle.Size = new Size(65, 16);
        this.lbl_SettingSubTitle.TabIndex = 25;
        this.lbl_SettingSubTitle.Text = "Cost centers";
        //
        // btn_Close
        //
        this.btn_Close.Location = new Point(798, 0);
        this.btn_Close.Name = "btn_Close";
        this.btn_Close.PaintStyle = PaintStyles.Light;
        this.btn_Close.TabIndex = 24;
        //
        // lbl_SettingTitle
        //
        this.lbl_SettingTitle.Appearance.Font = new Font("Segoe UI Semibold", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_SettingTitle.Appearance.Options.UseFont = true;
        this.lbl_SettingTitle.Appearance.Options.UseForeColor = true;
        this.lbl_SettingTitle.Location = new Point(0, 0);
        this.lbl_SettingTitle.Margin = new Padding(0);
        this.lbl_SettingTitle.Name = "lbl_SettingTitle";
        this.lbl_SettingTitle.Size = new Size(88, 32);
        this.lbl_SettingTitle.TabIndex = 0;
        this.lbl_SettingTitle.Text = "Settings";
        //
        // btn_Ok
        //
        this.btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.btn_Ok.Appearance.BackColor = AppColors.BrandBackground.Color;
        this.btn_Ok.Appearance.Options.UseBackColor = true;
        this.btn_Ok.Location = new Point(0, 0);
        this.btn_Ok.Margin = new Padding(0);
        this.btn_Ok.Name = "btn_Ok";
        this.btn_Ok.Size = new Size(100, 32);
        this.btn_Ok.TabIndex = 0;
        this.btn_Ok.Text = "OK";
        //
        // lbl_SelectedCostCenter
        //
        this.lbl_SelectedCostCenter.Appearance.Font = new Font("Segoe UI Semibold", 20F, FontStyle.Bold, GraphicsUnit.Point);
        this.lbl_SelectedCostCenter.Appearance.Options.UseFont = true;
        this.lbl_SelectedCostCenter.Location = new Point(585, 89);
        this.lbl_SelectedCostCenter.Margin = new Padding(0);
        this.lbl_SelectedCostCenter.Name = "lbl_SelectedCostCenter";
        this.lbl_SelectedCostCenter.Size = new Size(192, 28);
        this.lbl_SelectedCostCenter.TabIndex = 32;
        this.lbl_SelectedCostCenter.Text = "Selected cost centers";
        //
        // tl_CockpitCostCenters
        //
        this.tl_CockpitCostCenters.Anchor =
                            (AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left;
        this.tl_CockpitCostCenters.Appearance.BandPanel.BackColor = Color.Transparent;
        this.tl_CockpitCostCenters.Appearance.BandPanel.Options.UseBackColor = true;
        this.tl_CockpitCostCenters.Appearance.FocusedRow.BackColor = Color.Transparent;
        this.tl_CockpitCostCenters.Appearance.FocusedRow.BorderColor = Color.Transparent;
        this.tl_CockpitCostCenters.Appearance.FocusedRow.Options.UseBackColor = true;
        this.tl_CockpitCostCenters.Appearance.FocusedRow.Options.UseBorderColor = true;
        this.tl_CockpitCostCenters.Appearance.SelectedRow.BackColor = Color.Transparent;
        this.tl_CockpitCostCenters.Appearance.SelectedRow.BorderColor = Color.Transparent;
        this.tl_CockpitCostCenters.Appearance.SelectedRow.ForeColor = Color.Transparent;
        this.tl_CockpitCostCenters.BorderStyle = BorderStyles.NoBorder;
        this.tl_CockpitCostCenters.Columns.AddRange(new TreeListColumn[] {
                            this.tlc_Name});
        this.tl_CockpitCostCenters.KeyFieldName = "Id";
        this.tl_CockpitCostCenters.Location = new Point(24, 166);
        this.tl_CockpitCostCenters.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tl_CockpitCostCenters.Margin = new Padding(0);
        this.tl_CockpitCostCenters.Name = "tl_CockpitCostCenters";
        this.tl_CockpitCostCenters.OptionsBehavior.AutoSelectAllInEditor = false;
        this.tl_CockpitCostCenters.OptionsBehavior.Editable = false;
        this.tl_CockpitCostCenters.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.tl_CockpitCostCenters.OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.False;
        this.tl_CockpitCostCenters.OptionsSelection.InvertSelection = true;
        this.tl_CockpitCostCenters.OptionsSelection.MultiSelect = true;
        this.tl_CockpitCostCenters.OptionsSelection.UseIndicatorForSelection = true;
        this.tl_CockpitCostCenters.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
        this.tl_CockpitCostCenters.OptionsView.ShowColumns = false;
        this.tl_CockpitCostCenters.OptionsView.ShowHierarchyIndentationLines = DefaultBoolean.False;
        this.tl_CockpitCostCenters.OptionsView.ShowHorzLines = false;
        this.tl_CockpitCostCenters.OptionsView.ShowIndicator = false;
        this.tl_CockpitCostCenters.OptionsView.ShowVertLines = false;
        this.tl_CockpitCostCenters.ParentFieldName = "ParentId";
        this.tl_CockpitCostCenters.Size = new Size(537, 550);
        this.tl_CockpitCostCenters.StateImageList = this.svgImageCollection;
        this.tl_CockpitCostCenters.TabIndex = 29;
        //
        // tlc_Name
        //
        this.tlc_Name.AllowIncrementalSearch = false;
        this.tlc_Name.Caption = "Label";
        this.tlc_Name.FieldName = "Label";
        this.tlc_Name.Name = "tlc_Name";
        this.tlc_Name.Visible = true;
        this.tlc_Name.VisibleIndex = 0;
        //
        // svgImageCollection
        //
        this.svgImageCollection.Add("Group", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Group"))));
        this.svgImageCollection.Add("Counter", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Counter"))));
        this.svgImageCollection.Add("Account", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Account"))));
        this.svgImageCollection.Add("MirrorAcount", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.MirrorAcount"))));
        this.svgImageCollection.Add("Result", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.Result"))));
        //
        // gr_CostCenters
        //
        this.gr_CostCenters.BorderStyle = BorderStyles.NoBorder;
        this.gr_CostCenters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                            this.grColumn_CostCentersLabel});
        this.gr_CostCenters.GridControl = this.gr_SelectedCostCenters;
        this.gr_CostCenters.Name = "gr_CostCenters";
        this.gr_CostCenters.OptionsCustomization.AllowGroup = false;
        this.gr_CostCenters.OptionsView.ShowColumnHeaders = false;
        this.gr_CostCenters.OptionsView.ShowGroupPanel = false;
        this.gr_CostCenters.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        this.gr_CostCenters.OptionsView.ShowIndicator = false;
        this.gr_CostCenters.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        //
        // grColumn_CostCentersLabel
        //
        this.grColumn_CostCentersLabel.Caption = "Label";
        this.grColumn_CostCentersLabel.FieldName = "Label";
        this.grColumn_CostCentersLabel.Name = "grColumn_CostCentersLabel";
        this.grColumn_CostCentersLabel.Visible = true;
        this.grColumn_CostCentersLabel.VisibleIndex = 0;
        //
        // gr_SelectedCostCenters
        //
        this.gr_SelectedCostCenters.Anchor =
                            (AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left
                            | AnchorStyles.Right;
        this.gr_SelectedCostCenters.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        this.gr_SelectedCostCenters.Location = new Point(585, 166);
        this.gr_SelectedCostCenters.MainView = this.gr_CostCenters;
        this.gr_SelectedCostCenters.Margin = new Padding(0);
        this.gr_SelectedCostCenters.Name = "gr_SelectedCostCenters";
        this.gr_SelectedCostCenters.Size = new Size(269, 550);
        this.gr_SelectedCostCenters.TabIndex = 30;
        this.gr_SelectedCostCenters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                            this.gr_CostCenters});
        //
        // costCentersSearchControl
        //
        this.costCentersSearchControl.Client = this.tl_CockpitCostCenters;
        this.costCentersSearchControl.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
        this.costCentersSearchControl.Location = new Point(331, 120);
        this.costCentersSearchControl.MinimumSize = new Size(208, 32);
        this.costCentersSearchControl.Name = "costCentersSearchControl";
        this.costCentersSearchControl.Properties.Buttons.AddRange(new EditorButton[] {
                            new ClearButton(),
                            new SearchButton()});
        this.costCentersSearchControl.Properties.Client = this.tl_CockpitCostCenters;
        this.costCentersSearchControl.Size = new Size(208, 32);
        this.costCentersSearchControl.TabIndex = 31;
        //
        // cockpitHotOptionsControl
        //
        this.cockpitHotOptionsControl.Dock = DockStyle.Fill;
        this.cockpitHotOptionsControl.Location = new Point(0, 0);
        this.cockpitHotOptionsControl.Margin = new Padding(0);
        this.cockpitHotOptionsControl.MinimumSize = new Size(0, 20);
        this.cockpitHotOptionsControl.Name = "cockpitHotOptionsControl";
        this.cockpitHotOptionsControl.Size = new Size(205, 34);
        this.cockpitHotOptionsControl.TabIndex = 14;
        //
        // panelFilters
        //
        this.panelFilters.Controls.Add(this.cockpitHotOptionsControl);
        this.panelFilters.Location = new Point(24, 124);
        this.panelFilters.Name = "panelFilters";
        this.panelFilters.Size = new Size(205, 34);
        this.panelFilters.TabIndex = 20;
        //
        // horizontalLine
        //
        this.horizontalLine.Anchor = AnchorStyles.Bottom;
        this.horizontalLine.AutoSizeMode = LabelAutoSizeMode.None;
        this.horizontalLine.LineVisible = true;
        this.horizontalLine.Location = new Point(24, 740);
        this.horizontalLine.Margin = new Padding(0);
        this.horizontalLine.Name = "horizontalLine";
        this.horizontalLine.Size = new Size(830, 12);
        this.horizontalLine.TabIndex = 18;
        //
        // panelBottom
        //
        this.panelBottom.Anchor =
                            (AnchorStyles.Bottom | AnchorStyles.Right)
                            | AnchorStyles.Left;
        this.panelBottom.BorderStyle = BorderStyles.NoBorder;
        this.panelBottom.Controls.Add(this.btn_Ok);
        this.panelBottom.Location = new Point(24, 754);
        this.panelBottom.Margin = new Padding(0);
        this.panelBottom.Name = "panelBottom";
        this.panelBottom.Size = new Size(830, 32);
        this.panelBottom.TabIndex = 24;
        //
        // panelTop
        //
        this.panelTop.BorderStyle = BorderStyles.NoBorder;
        this.panelTop.Controls.Add(this.btn_Close);
        this.panelTop.Controls.Add(this.lbl_SettingTitle);
        this.panelTop.Controls.Add(this.lbl_SettingSubTitle);
        this.panelTop.Location = new Point(24, 24);
        this.panelTop.Margin = new Padding(0);
        this.panelTop.Name = "panelTop";
        this.panelTop.Size = new Size(830, 65);
        this.panelTop.TabIndex = 30;
        //
        // CockpitSelectCostCentersView
        //
        this.Appearance.BackColor = Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.costCentersSearchControl);
        this.Controls.Add(this.panelFilters);
        this.Controls.Add(this.gr_SelectedCostCenters);
        this.Controls.Add(this.tl_CockpitCostCenters);
        this.Controls.Add(this.lbl_SelectedCostCenter);
        this.Controls.Add(this.panelTop);
        this.Controls.Add(this.horizontalLine);
        this.Controls.Add(this.panelBottom);
        this.Controls.Add(this.lbl_CostCenterTitle);
        this.MinimumSize = new Size(878, 800);
        this.Name = "CockpitSelectCostCentersView";
        this.Size = new Size(878, 800);
        ((ISupportInitialize)this.tl_CockpitCostCenters).EndInit();
        ((ISupportInitialize)this.svgImageCollection).EndInit();
        ((ISupportInitialize)this.gr_CostCenters).EndInit();
        ((ISupportInitialize)this.gr_SelectedCostCenters).EndInit();
        ((ISupportInitialize)(this.costCentersSearchControl.Properties)).EndInit();
        this.panelFilters.ResumeLayout(false);
        ((ISupportInitialize)this.panelBottom).EndInit();
        this.panelBottom.ResumeLayout(false);
        ((ISupportInitialize)this.panelTop).EndInit();
        this.panelTop.ResumeLayout(false);
        this.panelTop.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
