/*
 * Binds a SelectAccountsViewModel to a checkable account tree, which shows FilteredAccounts, and
 * to a grid, which shows SelectedAccounts. On activation it binds the commands, the data sources
 * and the tree events. Each time the data changes, it re-checks tree nodes whose Id matches a
 * selected account. Checking a node passes the state down to its descendants and recomputes each
 * ancestor as checked, indeterminate or unchecked. SelectedAccounts is then rebuilt from the
 * checked leaves plus earlier selections that the current filter hides. The search box narrows
 * FilteredAccounts by label, and the OK click writes the checked models to StoredSelectedAccounts.
 */
using System.ComponentModel;
using System.Data;
using System.Reactive.Disposables;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.Accounts;
using Obbenix.Fa.Client.Framework.Common.Mappings;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Common.Accounts;

/// <summary>
/// Represents a UI component for selecting accounts in the cockpit.
/// </summary>
public sealed partial class SelectAccountsView : XtraUserControl, IViewFor<SelectAccountsViewModel>
{
    /// <summary>
    /// Set to true once SetCheckedNodes sees at least one root node; after that,
    /// CostCenterTreeListDataChanged only reapplies checks and no longer calls FillCheckedItems.
    /// Nothing shown resets it to false.
    /// </summary>
    private bool TreeListItemFilled;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SelectAccountsViewModel? ViewModel { get; set; }

    /// <summary>
    /// Non-generic ReactiveUI access; assigning any object that is not a SelectAccountsViewModel
    /// sets the view model to null.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as SelectAccountsViewModel;
    }

    /// <summary>
    /// Initializes the view for selecting accounts with multi-select capabilities.
    /// </summary>
    public SelectAccountsView()
    {
        InitializeComponent();
        // Keeps the designer width (878) as the minimum width and drops the designer's 800 minimum
        // height to 0, so the view can shrink vertically.
        MinimumSize = new Size(Width, 0);

        // In the designer there is no view model, and activation would throw at the null check in
        // OnWhenActivated.
        if (this.IsInDesignMode()) return;
        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Handles logic when the view is activated.
    /// </summary>
    /// <param name="disposables">A composite object managing resource disposal.</param>
    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Built-in recursive checking is off because GetSelectedItems cascades the check state
        // itself through UpdateChildNodes and UpdateParentNodes.
        tl_CockpitAccounts.OptionsView.ShowCheckBoxes = true;
        tl_CockpitAccounts.OptionsBehavior.AllowRecursiveNodeChecking = false;

        // The view model must be assigned before the view activates; the commands and bindings
        // below depend on it.
        ArgumentNullException.ThrowIfNull(ViewModel);
        btn_Close.BindCommand(ViewModel!.CloseCommand).DisposeWith(disposables);
        btn_Ok.BindCommand(ViewModel!.OkCommand).DisposeWith(disposables);
        
        // Any property change on the view model, not only a data change, reapplies the checks from
        // SelectedAccounts.
        ViewModel.PropertyChanged += CostCenterTreeListDataChanged;

        this.Bind(ViewModel, x => x.FilteredAccounts, x => x.tl_CockpitAccounts.DataSource)
            .DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SelectedAccounts, x => x.gr_SelectedAccounts.DataSource)
            .DisposeWith(disposables);

        // For each non-null FilterCategoryViewModel, every change of its FilterType refreshes the
        // category control. All these subscriptions are disposed only when the view deactivates.
        ViewModel.WhenAnyValue(x => x.FilterCategoryViewModel)
            .WhereNotNull()
            .Subscribe(options =>
            {
                options.WhenAnyValue(x => x.FilterType)
                    .Subscribe(x =>
                    {
                        cockpitHotOptionsControl.SetReportOptions(ViewModel.FilterCategoryViewModel);
                    })
                    .DisposeWith(disposables);
            })
            .DisposeWith(disposables);

        ViewModel.WhenAnyValue(x => x.FilterTypeViewModel)
            .WhereNotNull()
            .Subscribe(options =>
            {
                options.WhenAnyValue(x => x.FilterType)
                    .Subscribe(x =>
                    {
                        cockpitTypeHotOptionsControl.SetReportOptions(ViewModel.FilterTypeViewModel);
                    })
                    .DisposeWith(disposables);
            })
            .DisposeWith(disposables);
        
        // WhenAnyValue emits the current value on subscribe, so this also checks nodes once at
        // activation, and again whenever FilteredAccounts is replaced, for example by a search.
        ViewModel.WhenAnyValue(x => x.FilteredAccounts)
            .Subscribe(_ => FillCheckedItems())
            .DisposeWith(disposables);

        tl_CockpitAccounts.DataSourceChanged += CostCenterTreeListDataChanged;
        accountsSearchControl.TextChanged += FilterAccounts;
        tl_CockpitAccounts.GetStateImage += TreeListCustomDrawNodeImages;
        tl_CockpitAccounts.CustomDrawNodeImages += TreeListCustomDrawChackedNodeImages;
        tl_CockpitAccounts.AfterCheckNode += GetSelectedItems;
        
        // The tree may already hold nodes from the data source binding above, so checks are
        // restored immediately rather than waiting for a change event.
        ApplyInitialCheckedState();
    }

    private void ApplyInitialCheckedState()
    {
        if (ViewModel?.SelectedAccounts == null || tl_CockpitAccounts.Nodes == null) return;

        foreach (TreeListNode node in tl_CockpitAccounts.Nodes)
        {
            ApplySelectionFromViewModel(node);
        }
    }

    /// <summary>
    /// Depth-first walk that compares each node's boxed Id with every selected account, so the cost
    /// grows with nodes times selections. A match checks the node and recomputes all of its
    /// ancestors.
    /// </summary>
    private void ApplySelectionFromViewModel(TreeListNode node)
    {
        foreach (AccountTreeItemModel accountModel in ViewModel!.SelectedAccounts)
        {
            var nodeId = node.GetValue("Id");
            if (nodeId != null && nodeId.Equals(accountModel.Id))
            {
                node.Checked = true;
                node.CheckState = CheckState.Checked;
                UpdateParentNodes(node.ParentNode);
            }
        }
        foreach (TreeListNode child in node.Nodes)
        {
            ApplySelectionFromViewModel(child);
        }
    }

    /// <summary>
    /// Sets only Checked on every descendant; CheckState is left to the tree control.
    /// </summary>
    private void UpdateChildNodes(TreeListNode node, bool isChecked)
    {
        if (node.HasChildren)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                child.Checked = isChecked;
                UpdateChildNodes(child, isChecked);
            }
        }
    }

    /// <summary>
    /// Walks from the given node up to the root. Example: with three children and one of them
    /// checked, anyChecked is true and allChecked is false, so the node becomes Indeterminate. An
    /// Indeterminate child counts toward anyChecked, so the grandparent becomes Indeterminate as
    /// well. A root's null ParentNode makes the loop a no-op.
    /// </summary>
    private void UpdateParentNodes(TreeListNode node)
    {
        while (node is not null)
        {
            bool allChecked = node.Nodes.Cast<TreeListNode>().All(n => n.Checked);
            bool anyChecked = node.Nodes.Cast<TreeListNode>().Any(n => n.Checked || n.CheckState == CheckState.Indeterminate);
            if (allChecked)
            {
                node.Checked = true;
                node.CheckState = CheckState.Checked;
            }
            else if (anyChecked)
            {
                node.Checked = false;
                node.CheckState = CheckState.Indeterminate;
            }
            else
            {
                node.Checked = false;
                node.CheckState = CheckState.Unchecked;
            }

            node = node.ParentNode;
        }
    }

    /// <summary>
    /// The index selects an image by position in svgImageCollection, which is the tree's
    /// StateImageList. Types not listed here leave the index as it is.
    /// </summary>
    void TreeListCustomDrawNodeImages(object sender, GetStateImageEventArgs e)
    {
        if (tl_CockpitAccounts.GetRow(e.Node.Id) is AccountTreeItemModel accountModel)
            switch (accountModel.Type)
            {
                case CoaTreeItemType.Counter:
                    e.NodeImageIndex = 0;
                    break;
                case CoaTreeItemType.Account:
                    e.NodeImageIndex = 1;
                    break;
                case CoaTreeItemType.Group:
                    e.NodeImageIndex = 2;
                    break;
                case CoaTreeItemType.AccountMirror:
                    e.NodeImageIndex = 3;
                    break;
                case CoaTreeItemType.Result:
                    e.NodeImageIndex = 4;
                    break;
            }
    }

    /// <summary>
    /// Shared handler for the view model's PropertyChanged and the tree's DataSourceChanged events,
    /// so sender may be null or of either type.
    /// </summary>
    private void CostCenterTreeListDataChanged(object? sender, EventArgs e)
    {
        ApplyInitialCheckedState();
        
        if (TreeListItemFilled)
            return;

        FillCheckedItems();
    }

    private void FillCheckedItems()
    {
        SetCheckedNodes(ViewModel!.SelectedAccounts);
        GetCheckedNodes();
    }

    private void SetCheckedNodes(IList<AccountTreeItemModel> checkedNodes)
    {
        // This is a deferred query, so it is re-evaluated on every Contains call in
        // CheckNodeByIds.
        var checkedNodeIds = checkedNodes.Select(x => x.Id);

        if (tl_CockpitAccounts.Nodes.Any())
            TreeListItemFilled = true;

        foreach (TreeListNode node in tl_CockpitAccounts.Nodes)
        {
            CheckNodeByIds(node, checkedNodeIds);
        }
    }

    /// <summary>
    /// A node without an Id stops the walk, so its children are not visited. The Id must unbox to
    /// int. Focus ends on the last matching node in depth-first order.
    /// </summary>
    private void CheckNodeByIds(TreeListNode node, IEnumerable<int> checkedNodeIds)
    {
        if (node.GetValue("Id") is null)
            return;

        if (checkedNodeIds.Contains((int)node.GetValue("Id")))
        {
            node.Checked = true;
            node.CheckState = CheckState.Checked;
            UpdateParentNodes(node.ParentNode);
            tl_CockpitAccounts.FocusedNode = node;
        }

        foreach (TreeListNode child in node.Nodes)
        {
            CheckNodeByIds(child, checkedNodeIds);
        }
    }

    private void FilterAccounts(object sender, EventArgs e)
    {
        if (sender is not SearchControl search)
            return;

        string searchText = search.Text;

        // Clearing the search restores the full list, then re-checks the nodes from
        // SelectedAccounts.
        if (string.IsNullOrWhiteSpace(searchText))
        {
            ViewModel?.SearchClearedCommand.Execute().Subscribe();
            FillCheckedItems();
            return;
        }

        var ancestorNodes = new List<AccountTreeItemModel>();
        // The full list is restored through SearchClearedCommand before each search, so the
        // search always filters the complete list rather than the previous result. The match is a
        // case-insensitive substring match on Label.
        ViewModel!.SearchClearedCommand.Execute().Subscribe();
        ancestorNodes.AddRange(ViewModel!.FilteredAccounts.Where(x => x.Label.Contains(searchText, StringComparison.OrdinalIgnoreCase)));
        // Assigning the property raises PropertyChanged, which rebinds the tree and re-runs
        // FillCheckedItems through the FilteredAccounts subscription.
        ViewModel.FilteredAccounts = ancestorNodes;
    }

    public void TreeListCustomDrawChackedNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
    {
        // A checked node gets a beige fill behind its state image; DefaultDraw then paints the
        // image on top.
        if (e.Node.Checked)
            e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.Beige), e.StateRect);

        e.DefaultDraw();
    }

    /// <summary>
    /// Cascades the new state, then keeps the selected accounts that are absent from the current
    /// filtered list. Example: SelectedAccounts is {A, B}, the filter shows B and C, and the user
    /// checks C. The kept list is {A}, the checked leaves are {B, C}, and the result is {A, B, C}.
    /// </summary>
    void GetSelectedItems(object sender, NodeEventArgs e)
    {
        UpdateChildNodes(e.Node, e.Node.Checked);
        UpdateParentNodes(e.Node.ParentNode);

        var checkedNodes = GetCheckedNodes();
        var ancestorNodes = ViewModel!.SelectedAccounts.Where(x =>
            !ViewModel.FilteredAccounts.Select(a => a.Id).Contains(x.Id)).ToList();

        ViewModel!.SelectedAccounts = [..ancestorNodes, ..checkedNodes];
    }

    /// <summary>
    /// Retrieves all checked nodes from the tree list control.
    /// </summary>
    /// <returns>A binding list of checked account tree items.</returns>
    private BindingList<AccountTreeItemModel> GetCheckedNodes()
    {
        var checkedNodes = new BindingList<AccountTreeItemModel>();
        foreach (TreeListNode node in tl_CockpitAccounts.Nodes)
        {
            CollectCheckedNodes(node, checkedNodes, false);
        }

        return checkedNodes;
    }

    /// <summary>
    /// Recursively collects checked nodes from the tree list and adds them to the provided list.
    /// </summary>
    /// <param name="node">The current node in the tree list to evaluate.</param>
    /// <param name="checkedNodes">The list to store checked nodes.</param>
    /// <param name="isAncestorChecked">Indicates if an ancestor node is checked.</param>
    private void CollectCheckedNodes(TreeListNode node, BindingList<AccountTreeItemModel> checkedNodes, bool isAncestorChecked)
    {
        // A checked ancestor makes its whole subtree count as checked, but only leaves are added.
        // Example: a checked group with two leaves adds both leaves and not the group itself.
        bool isNodeChecked = node.CheckState == CheckState.Checked || isAncestorChecked;

        if (!node.HasChildren && isNodeChecked)
        {
            if (tl_CockpitAccounts.GetDataRecordByNode(node) is AccountTreeItemModel accountModel)
                checkedNodes.Add(accountModel);
        }

        foreach (TreeListNode child in node.Nodes)
        {
            CollectCheckedNodes(child, checkedNodes, isNodeChecked);
        }
    }

    private void UncheckParentRecursive(TreeListNode node, BindingList<AccountTreeItemModel> checkedNodes)
    {
        node.Checked = false;
        var accountModel = tl_CockpitAccounts.GetDataRecordByNode(node) as AccountTreeItemModel;
        checkedNodes.Remove(accountModel);

        if (node.ParentNode is not null)
        {
            UncheckParentRecursive(node.ParentNode, checkedNodes);
        }
    }

    private void UncheckChildrenRecursive(TreeListNode node, BindingList<AccountTreeItemModel> checkedNodes)
    {
        node.Checked = false;
        var accountModel = tl_CockpitAccounts.GetDataRecordByNode(node) as AccountTreeItemModel;
        if (accountModel is not null && accountModel.Type != CoaTreeItemType.Counter)
        {
            checkedNodes.Remove(accountModel);
        }

        if (node is { Nodes.Count: > 0 })
        {
            node.Nodes.ForEach(childNode => UncheckChildrenRecursive(childNode, checkedNodes));
        }
    }
    
    /// <summary>
    /// Stores checked nodes that resolve to a FilteredAccounts model. A checked leaf whose direct
    /// parent is also Checked is skipped, so the checked parent stands for it. Checked non-leaf
    /// nodes are stored themselves. Example: group G is checked with leaves L1 and L2, so only G is
    /// stored. A leaf under an Indeterminate parent is stored.
    /// </summary>
    private void btn_Ok_Click_1(object sender, EventArgs e)
    {
        if (ViewModel is null)
        {
            return;
        }

        TreeList accountsTree = tl_CockpitAccounts;
        List<AccountTreeItemModel> selectedModels = new List<AccountTreeItemModel>();

        foreach (TreeListNode node in accountsTree.GetAllNodes())
        {
            var nodeIdObj = node.GetValue("Id");

            // Nodes without an int Id cannot be matched to a model, so they are skipped.
            if (nodeIdObj is not int nodeId)
                continue;

            if (node.CheckState != CheckState.Checked)
                continue;

            var model = ViewModel.FilteredAccounts.FirstOrDefault(x => x.Id == nodeId);

            if (model is null)
                continue;

            bool hasChildren = node.HasChildren;

            if (!hasChildren)
            {
                var parentNode = node.ParentNode;
                bool isParentChecked = parentNode is not null && parentNode.CheckState == CheckState.Checked;

                if (isParentChecked)
                    continue;
            }

            selectedModels.Add(model);
        }

        // Grouping by Id keeps the first model per Id in tree traversal order.
        ViewModel.StoredSelectedAccounts = selectedModels
            .GroupBy(x => x.Id)
            .Select(g => g.First())
            .ToList();
    }
}
