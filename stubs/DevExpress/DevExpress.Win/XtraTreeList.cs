// Stand-in for DevExpress.XtraTreeList (the tree list, its nodes, columns, options and events): only what
// the desktop parts call. The tree list is a WinForms TreeView: bound to a list, it builds one node per
// item, under the item whose key (KeyFieldName) equals the item's parent key (ParentFieldName); the node's
// text is the first visible column's value, and its check box follows CheckBoxFieldName. Nodes are drawn
// by the TreeView, after the custom-draw events had their say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum ScrollVisibility { Never, Always, Auto }

    public enum TreeListFilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, MatchedOnly }

    public class TreeListOptionsView
    {
        public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowCheckBoxes { get; set; }
        public bool ShowColumns { get; set; } = true;
        public DefaultBoolean ShowHierarchyIndentationLines { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowTreeLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool ShowFilterPanelMode { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowFirstLines { get; set; }
        public bool ShowPreview { get; set; }
        public int RootCheckBoxStyle { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool PopulateServiceColumns { get; set; }
        /// <summary>
        /// Columns are never created from the bound list in this stub, whatever this says;
        /// DevExpress creates them when a list is bound to a tree with no columns. With no visible
        /// column, a node shows its item's ToString.
        /// </summary>
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowPixelScrolling { get; set; }
        public bool ImmediateEditor { get; set; }
        public bool SmartMouseHover { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public DefaultBoolean EnableAppearanceHotTrackedRow { get; set; }
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool SelectNodesOnRightClick { get; set; }
    }

    public class TreeListOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; }
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public int FindDelay { get; set; }
        public string FindNullPrompt { get; set; }
        public TreeListFilterMode FindMode { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public TreeListFilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableNodeMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; }
    }

    /// <summary>The appearances of a tree list's parts.</summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HotTrackedRow { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }

        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }

        public bool CanExpand { get; set; } = true;
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }

        public bool CanCollapse { get; set; } = true;
    }

    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node) { }

        public int NodeImageIndex { get; set; } = -1;
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node) { FocusedNode = focusedNode; }

        public bool FocusedNode { get; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class CalcNodeHeightEventArgs : NodeEventArgs
    {
        public CalcNodeHeightEventArgs(TreeListNode node, int height) : base(node) { NodeHeight = height; }

        public int NodeHeight { get; set; }
    }

    public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);

    /// <summary>What a custom-draw handler paints: drawing is left to the tree when Handled stays false.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        private readonly Action _defaultDraw;

        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, Action defaultDraw)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; _defaultDraw = defaultDraw;
        }

        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }

        /// <summary>Lets the tree draw the element now; the event is then handled.</summary>
        public void DefaultDraw()
        {
            if (Handled) return;
            _defaultDraw?.Invoke();
            Handled = true;
        }
    }

    public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, Action defaultDraw)
            : base(cache, bounds, appearance, defaultDraw)
        {
            Node = node; Column = column;
            CellValue = column == null ? null : node[column.FieldName];
            CellText = CellValue?.ToString() ?? "";
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object CellValue { get; }
        public string CellText { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class CustomDrawNodeImagesEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeImagesEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, Action defaultDraw)
            : base(cache, bounds, appearance, defaultDraw)
        {
            Node = node;
            StateRect = new Rectangle(bounds.X, bounds.Y, Math.Min(16, bounds.Width), bounds.Height);
            SelectRect = StateRect;
        }

        public TreeListNode Node { get; }
        public Rectangle StateRect { get; }
        public Rectangle SelectRect { get; }
        public int StateImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
    }

    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }

        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column) : base(node) { Column = column; }

        public TreeListColumn Column { get; }
        public XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }

        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public enum HitInfoType { None, Cell, Button, Column, StateImage, SelectImage, Empty, Row, RowIndicator, CheckBox }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
        public bool InRow => Node != null;
        public bool InRowCell => Node != null;
    }

    /// <summary>A tree of nodes bound to a flat list by key and parent key.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private object _dataSource;
        private TreeListNode _focusedNode;
        private readonly TreeListViewInfo _viewInfo;
        private bool _syncingChecks;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            FullRowSelect = true;
            _viewInfo = CreateViewInfo();
        }

        /// <summary>The constructor that derived trees pass an ignored argument to.</summary>
        protected TreeList(object ignore) : this() { }

        public new TreeListNodes Nodes { get; }

        internal TreeNodeCollection GetTreeNodes() => base.Nodes;
        public TreeListColumnCollection Columns { get; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new XtraEditors.Repository.RepositoryItemCollection();
        public new BorderStyles BorderStyle { get; set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string CheckBoxFieldName { get; set; }
        public string ImageIndexFieldName { get; set; }
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public int TreeLevelWidth { get; set; } = 18;
        public int RowHeight { get => ItemHeight; set { if (value > 0) ItemHeight = value; } }
        public TreeListViewInfo ViewInfo => _viewInfo;
        public object ToolTipController { get; set; }
        public string Caption { get; set; }

        public event EventHandler DataSourceChanged;
        public new event BeforeExpandEventHandler BeforeExpand;
        public new event BeforeCollapseEventHandler BeforeCollapse;
        public new event NodeEventHandler AfterExpand;
        public new event NodeEventHandler AfterCollapse;
        public event NodeEventHandler AfterCheckNode;
        /// <summary>
        /// This gets plain NodeEventArgs here, so a handler cannot cancel the check or change the
        /// new state as it can in DevExpress.
        /// </summary>
        public event NodeEventHandler BeforeCheckNode;
        public event GetStateImageEventHandler GetStateImage;
        public event GetSelectImageEventHandler GetSelectImage;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        /// <summary>
        /// Never raised in this stub, unlike DevExpress, which raises it so a handler can set each
        /// node's height.
        /// </summary>
        public event CalcNodeHeightEventHandler CalcNodeHeight;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event EventHandler SelectionChanged;

        /// <summary>The bound list; setting it rebuilds the nodes and follows the list's changes.</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is INotifyCollectionChanged oldObservable) oldObservable.CollectionChanged -= OnListChanged;
                else if (_dataSource is IBindingList oldBindingList) oldBindingList.ListChanged -= OnBindingListChanged;
                _dataSource = value;
                if (value is INotifyCollectionChanged observable) observable.CollectionChanged += OnListChanged;
                else if (value is IBindingList bindingList) bindingList.ListChanged += OnBindingListChanged;
                RefreshDataSource();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnListChanged(object sender, NotifyCollectionChangedEventArgs e) => RefreshDataSource();

        private void OnBindingListChanged(object sender, ListChangedEventArgs e)
        {
            // An ItemChanged change leaves the node text and check box as they were here, while
            // DevExpress shows the item's new values.
            if (e.ListChangedType != ListChangedType.ItemChanged) RefreshDataSource();
        }

        /// <summary>The items of the bound list, in order.</summary>
        internal IList<object> Records
        {
            get
            {
                if (_dataSource == null) return new object[0];
                var list = ListBindingHelper.GetList(_dataSource) as IEnumerable;
                return list == null ? new object[0] : list.Cast<object>().ToList();
            }
        }

        internal static object GetValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            var property = TypeDescriptor.GetProperties(record).Find(field, true);
            return property?.GetValue(record);
        }

        internal static void SetValue(object record, string field, object value)
        {
            if (record == null || string.IsNullOrEmpty(field)) return;
            var property = TypeDescriptor.GetProperties(record).Find(field, true);
            if (property == null || property.IsReadOnly) return;
            try { property.SetValue(record, value == null ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType)); }
            catch (InvalidCastException) { }
        }

        /// <summary>Rebuilds the nodes from the bound list: an item goes under the item whose key is its parent key.</summary>
        public void RefreshDataSource()
        {
            var records = Records;
            var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded).Select(n => n.Key).Where(k => k != null));
            var focusedKey = _focusedNode?.Key;
            BeginUpdate();
            try
            {
                Nodes.ClearInternal();
                var byKey = new Dictionary<object, TreeListNode>();
                var created = new List<TreeListNode>();
                int id = 0;
                foreach (var record in records)
                {
                    var node = new TreeListNode(this, id++, record);
                    created.Add(node);
                    var key = GetValue(record, KeyFieldName);
                    if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
                }
                foreach (var node in created)
                {
                    var parentKey = GetValue(node.Record, ParentFieldName);
                    if (parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != node)
                        parent.Nodes.AddInternal(node);
                    else
                        Nodes.AddInternal(node);
                }
                foreach (var node in created)
                {
                    node.RefreshFromRecord();
                    if (node.Key != null && expanded.Contains(node.Key)) node.TreeNode.Expand();
                }
                _focusedNode = focusedKey == null ? null : created.FirstOrDefault(n => Equals(n.Key, focusedKey));
                if (_focusedNode != null) SelectedNode = _focusedNode.TreeNode;
            }
            finally
            {
                EndUpdate();
            }
        }

        public new void ExpandAll()
        {
            foreach (var node in AllNodes()) node.Expanded = true;
        }

        public new void CollapseAll()
        {
            foreach (var node in AllNodes()) node.Expanded = false;
        }

        /// <summary>Every node, parents before their children.</summary>
        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                foreach (var child in node.Nodes.Reverse()) stack.Push(child);
            }
        }

        public int AllNodesCount => AllNodes().Count();

        public XtraEditors.LineStyle TreeLineStyle { get; set; }

        public void BeginUnboundLoad() => BeginUpdate();

        public void EndUnboundLoad() => EndUpdate();

        /// <summary>
        /// Adds a node that holds its own values (an array with one value per column, in column order)
        /// under the parent node, or among the root nodes.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, AllNodes().Select(n => n.Id + 1).DefaultIfEmpty(0).Max(), nodeData);
            (parentNode?.Nodes ?? Nodes).AddInternal(node);
            node.RefreshFromRecord();
            return node;
        }

        /// <summary>The nodes whose parents are all expanded.</summary>
        public int VisibleNodesCount => AllNodes().Count(n => n.IsVisible);

        public TreeListNode FocusedNode
        {
            get => _focusedNode;
            set
            {
                if (_focusedNode == value) return;
                var old = _focusedNode;
                _focusedNode = value;
                if (value != null && SelectedNode != value.TreeNode) SelectedNode = value.TreeNode;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public TreeListColumn FocusedColumn { get; set; }

        public TreeListNode GetNodeByVisibleIndex(int index) => AllNodes().Where(n => n.IsVisible).ElementAtOrDefault(index);

        public object GetDataRecordByNode(TreeListNode node) => node?.Record;

        /// <summary>The record of the node with this id (its index in the bound list).</summary>
        public object GetRow(int nodeId) => AllNodes().FirstOrDefault(n => n.Id == nodeId)?.Record;

        public TreeListNode FindNodeByID(int nodeId) => AllNodes().FirstOrDefault(n => n.Id == nodeId);

        public TreeListNode FindNodeByKeyID(object keyId) => AllNodes().FirstOrDefault(n => Equals(n.Key, keyId) || (n.Key != null && keyId != null && n.Key.ToString() == keyId.ToString()));

        public TreeListNode FindNodeByFieldValue(string fieldName, object value) => AllNodes().FirstOrDefault(n => Equals(n[fieldName], value));

        public List<TreeListNode> GetNodeList() => AllNodes().ToList();

        public IEnumerable<TreeListNode> GetAllNodes() => AllNodes().ToList();

        public List<TreeListNode> GetAllCheckedNodes() => AllNodes().Where(n => n.Checked).ToList();

        public void CheckAll() { foreach (var node in AllNodes()) node.Checked = true; }

        public void UncheckAll() { foreach (var node in AllNodes()) node.Checked = false; }

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            node.CheckState = state;
            if (recursive) foreach (var child in node.Nodes.ToList()) SetNodeCheckState(child, state, true);
        }

        public object GetRowCellValue(TreeListNode node, TreeListColumn column) => node?[column?.FieldName];

        public object GetRowCellValue(TreeListNode node, string fieldName) => node?[fieldName];

        public void SetRowCellValue(TreeListNode node, TreeListColumn column, object value) { if (node != null) node[column?.FieldName] = value; }

        public void NodesIterator_DoOperation(TreeListOperation operation) => NodesIterator.DoOperation(operation);

        public TreeListNodesIterator NodesIterator => new TreeListNodesIterator(this);

        public void ForceInitialize() { }

        public void BeginInit() { }

        public void EndInit() => RefreshDataSource();

        /// <summary>
        /// There are no in-place editors here, so this and CloseEditor do nothing; in DevExpress
        /// they save or close the active cell editor.
        /// </summary>
        public void PostEditor() { }

        public void CloseEditor() { }

        /// <summary>
        /// The find panel is never shown here, while DevExpress opens it; ApplyFindFilter hides the
        /// nodes without one.
        /// </summary>
        public void ShowFindPanel() { }

        public void HideFindPanel() { }

        public void ApplyFindFilter(string text)
        {
            foreach (var node in AllNodes())
                node.Visible = string.IsNullOrEmpty(text) || node.SubtreeMatches(text);
        }

        /// <summary>
        /// Column widths stay as set here; DevExpress resizes the columns to fit their content.
        /// </summary>
        public void BestFitColumns() { }

        public void LayoutChanged() => Invalidate();

        public void InvalidateNode(TreeListNode node) => Invalidate();

        public void RefreshNode(TreeListNode node) { node?.RefreshFromRecord(); Invalidate(); }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo();
            var hit = HitTest(point);
            info.Node = hit.Node?.Tag as TreeListNode;
            if (info.Node != null)
            {
                // This is always the first visible column, wherever the point lies across the row,
                // while DevExpress reports the column under the point.
                info.Column = Columns.VisibleColumns.FirstOrDefault();
                info.HitInfoType = hit.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button
                    : hit.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.CheckBox
                    : hit.Location == TreeViewHitTestLocations.Image ? HitInfoType.SelectImage : HitInfoType.Cell;
            }
            else info.HitInfoType = HitInfoType.Empty;
            return info;
        }

        internal void OnNodeCheckChanged(TreeListNode node)
        {
            if (_syncingChecks) return;
            _syncingChecks = true;
            try
            {
                // Checking only passes down to the children here; DevExpress also updates the
                // parents' check state, indeterminate when the children differ.
                if (OptionsBehavior.AllowRecursiveNodeChecking)
                    foreach (var child in node.Nodes.ToList()) SetNodeCheckState(child, node.CheckState, true);
            }
            finally { _syncingChecks = false; }
            RaiseAfterCheckNode(node);
        }

        internal void UpdateCheckBoxes() { if (CheckBoxes != OptionsView.ShowCheckBoxes) CheckBoxes = OptionsView.ShowCheckBoxes; }

        protected virtual TreeListViewInfo CreateViewInfo() => new TreeListViewInfo(this);

        protected virtual void RaiseAfterCheckNode(TreeListNode node) => AfterCheckNode?.Invoke(this, new NodeEventArgs(node));

        protected virtual void RaiseCustomDrawNodeImages(CustomDrawNodeImagesEventArgs e) => CustomDrawNodeImages?.Invoke(this, e);

        protected virtual void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e) => CustomDrawNodeCell?.Invoke(this, e);

        protected virtual void RaiseGetStateImage(GetStateImageEventArgs e) => GetStateImage?.Invoke(this, e);

        protected virtual void RaiseCalcNodeHeight(CalcNodeHeightEventArgs e) => CalcNodeHeight?.Invoke(this, e);

        /// <summary>The image of a bound node: its ImageIndexFieldName value, else none.</summary>
        protected virtual int GetImageIndexFromDataSource(TreeListNode node)
        {
            var value = GetValue(node?.Record, ImageIndexFieldName);
            return value is int index ? index : -1;
        }

        protected virtual void OnVScroll(object sender, EventArgs e) { }

        protected virtual void OnHScroll(object sender, EventArgs e) { }

        protected override void OnCreateControl()
        {
            // Check boxes are set from ShowCheckBoxes only when the control is created, so a later
            // change does not show or hide them, unlike DevExpress, which applies it at once.
            UpdateCheckBoxes();
            ShowLines = OptionsView.ShowHierarchyIndentationLines != DefaultBoolean.False && OptionsView.ShowTreeLines;
            ShowPlusMinus = OptionsView.ShowButtons;
            Indent = TreeLevelWidth;
            base.OnCreateControl();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is TreeListNode node)
            {
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                e.Cancel = !args.CanExpand;
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            if (e.Node.Tag is TreeListNode node)
            {
                var args = new BeforeCollapseEventArgs(node);
                BeforeCollapse?.Invoke(this, args);
                e.Cancel = !args.CanCollapse;
            }
            base.OnBeforeCollapse(e);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node.Tag is TreeListNode node) AfterExpand?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            if (e.Node.Tag is TreeListNode node) AfterCollapse?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (e.Node.Tag is TreeListNode node) BeforeCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Node.Tag is TreeListNode node && e.Action != TreeViewAction.Unknown) node.Checked = e.Node.Checked;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            FocusedNode = e.Node?.Tag as TreeListNode;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (!OptionsBehavior.AllowExpandOnDblClick) return;
            base.OnMouseDoubleClick(e);
        }

        /// <summary>Raises the custom-draw events for the node's image area and its visible cells.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if (!(e.Node.Tag is TreeListNode node) || e.Bounds.IsEmpty) { e.DrawDefault = true; base.OnDrawNode(e); return; }
            var cache = new GraphicsCache(e.Graphics);
            var appearance = new AppearanceObject(node == _focusedNode ? Appearance.FocusedRow : Appearance.Row);
            if (appearance.Font == null) appearance.Font = Font;
            // StateImageIndex and SelectImageIndex set by a handler are ignored here, while
            // DevExpress draws the images they name.
            var imageArgs = new CustomDrawNodeImagesEventArgs(cache, new Rectangle(e.Bounds.X - 18, e.Bounds.Y, 18, e.Bounds.Height), appearance, node, null);
            RaiseCustomDrawNodeImages(imageArgs);
            var columns = Columns.VisibleColumns.ToList();
            int x = e.Bounds.X;
            bool handled = columns.Count > 0;
            foreach (var column in columns)
            {
                int width = column == columns[columns.Count - 1] ? Math.Max(0, ClientSize.Width - x) : Math.Max(column.Width, 20);
                var bounds = new Rectangle(x, e.Bounds.Y, width, e.Bounds.Height);
                var cellAppearance = new AppearanceObject(appearance);
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, cellAppearance));
                // The default-draw action is null, so a handler's call to DefaultDraw only marks
                // the cell handled and the cell stays blank; in DevExpress it paints the cell.
                var args = new CustomDrawNodeCellEventArgs(cache, bounds, cellAppearance, node, column, null);
                RaiseCustomDrawNodeCell(args);
                if (!args.Handled) DrawCell(e.Graphics, bounds, args.CellText, cellAppearance);
                x += width;
            }
            if (!handled) e.DrawDefault = true;
            base.OnDrawNode(e);
        }

        private void DrawCell(Graphics graphics, Rectangle bounds, string text, AppearanceObject appearance)
        {
            if (!appearance.BackColor.IsEmpty && appearance.BackColor.A > 0)
                using (var brush = new SolidBrush(appearance.BackColor)) graphics.FillRectangle(brush, bounds);
            TextRenderer.DrawText(graphics, text, appearance.GetFont(Font), bounds, appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>Visits nodes with an operation.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList _treeList;

        internal TreeListNodesIterator(TreeList treeList) { _treeList = treeList; }

        public void DoOperation(TreeListOperation operation)
        {
            DoLocalOperation(operation, _treeList.Nodes);
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (var node in nodes.ToList())
            {
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node)) DoLocalOperation(operation, node.Nodes);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list, showing one item of the bound list through a TreeView node.</summary>
    public class TreeListNode
    {
        private CheckState _checkState;
        private bool _visible = true;

        internal TreeListNode(TreeList treeList, int id, object record)
        {
            TreeList = treeList;
            Id = id;
            Record = record;
            Nodes = new TreeListNodes(treeList, this);
            TreeNode = new TreeNode { Tag = this };
        }

        internal TreeNode TreeNode { get; }
        internal object Record { get; }
        internal object Key => TreeList.GetValue(Record, TreeList.KeyFieldName);

        public TreeList TreeList { get; }
        public int Id { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes OwnerNodes => ParentNode?.Nodes ?? TreeList.Nodes;
        public object Tag { get; set; }
        public bool HasChildren => Nodes.Count > 0;
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public TreeListNode FirstNode => Nodes.FirstOrDefault();
        public TreeListNode LastNode => Nodes.LastOrDefault();
        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
        public bool Selected { get => TreeList.FocusedNode == this; set { if (value) TreeList.FocusedNode = this; } }
        public bool Focused => TreeList.FocusedNode == this;

        /// <summary>Shown when its parents are all expanded.</summary>
        internal bool IsVisible => _visible && (ParentNode == null || (ParentNode.Expanded && ParentNode.IsVisible));

        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                var owner = ParentNode == null ? TreeList.GetTreeNodes() : ParentNode.TreeNode.Nodes;
                if (!value) TreeNode.Remove();
                else if (!owner.Contains(TreeNode)) owner.Insert(Math.Min(OwnerNodes.IndexOf(this), owner.Count), TreeNode);
            }
        }

        public bool Expanded
        {
            get => TreeNode.IsExpanded;
            set { if (value) TreeNode.Expand(); else TreeNode.Collapse(); }
        }

        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

        public CheckState CheckState
        {
            get => _checkState;
            set
            {
                if (_checkState == value) return;
                _checkState = value;
                // TreeView check boxes have two states, so Indeterminate shows as unchecked here,
                // where DevExpress draws an indeterminate box.
                TreeNode.Checked = value == CheckState.Checked;
                TreeList.SetValue(Record, TreeList.CheckBoxFieldName, value == CheckState.Checked);
                TreeList.OnNodeCheckChanged(this);
            }
        }

        /// <summary>The bound item's value of a field (a column's field name or the column itself).</summary>
        public object this[object column]
        {
            get => Record is object[] values ? UnboundValue(values, column) : TreeList.GetValue(Record, column is TreeListColumn c ? c.FieldName : column?.ToString());
            set
            {
                if (Record is object[] values) { int index = ColumnIndex(column); if (index >= 0 && index < values.Length) values[index] = value; }
                else TreeList.SetValue(Record, column is TreeListColumn c ? c.FieldName : column?.ToString(), value);
                RefreshFromRecord();
            }
        }

        /// <summary>An unbound node's value of a column: the one at the column's place.</summary>
        private object UnboundValue(object[] values, object column)
        {
            int index = ColumnIndex(column);
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        private int ColumnIndex(object column) =>
            TreeList.Columns.IndexOf(column as TreeListColumn ?? TreeList.Columns[column?.ToString() ?? ""]);

        public object GetValue(object column) => this[column];

        public void SetValue(object column, object value) => this[column] = value;

        public string GetDisplayText(object column) => this[column]?.ToString() ?? "";

        public void ExpandAll() { Expanded = true; foreach (var child in Nodes) child.ExpandAll(); }

        public void Expand() => Expanded = true;

        public void Collapse() => Expanded = false;

        public void CollapseAll() { Expanded = false; foreach (var child in Nodes) child.CollapseAll(); }

        internal bool SubtreeMatches(string text)
        {
            var column = TreeList.Columns.VisibleColumns.FirstOrDefault();
            var value = column == null ? TreeNode.Text : GetDisplayText(column);
            return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 || Nodes.Any(n => n.SubtreeMatches(text));
        }

        /// <summary>Takes the text, check state and image from the bound item.</summary>
        internal void RefreshFromRecord()
        {
            var column = TreeList.Columns.VisibleColumns.FirstOrDefault();
            TreeNode.Text = column == null ? Record?.ToString() : GetDisplayText(column);
            var check = TreeList.GetValue(Record, TreeList.CheckBoxFieldName);
            if (check is bool isChecked) { _checkState = isChecked ? CheckState.Checked : CheckState.Unchecked; TreeNode.Checked = isChecked; }
        }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree list.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _treeList;
        private readonly TreeListNode _parent;

        internal TreeListNodes(TreeList treeList, TreeListNode parent) { _treeList = treeList; _parent = parent; }

        public int Count => _nodes.Count;
        public TreeListNode this[int index] => _nodes[index];
        public TreeListNode FirstNode => _nodes.FirstOrDefault();
        public TreeListNode LastNode => _nodes.LastOrDefault();
        public TreeListNode ParentNode => _parent;
        public TreeList TreeList => _treeList;

        public int IndexOf(TreeListNode node) => _nodes.IndexOf(node);

        public void ForEach(Action<TreeListNode> action) => _nodes.ToList().ForEach(action);

        internal void AddInternal(TreeListNode node)
        {
            node.ParentNode = _parent;
            _nodes.Add(node);
            (_parent == null ? _treeList.GetTreeNodes() : _parent.TreeNode.Nodes).Add(node.TreeNode);
        }

        public void Clear() => ClearInternal();

        internal void ClearInternal()
        {
            _nodes.Clear();
            if (_parent == null) _treeList.GetTreeNodes().Clear(); else _parent.TreeNode.Nodes.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator() => _nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An action done on each node that the iterator visits.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node) => true;
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Layout values of a tree list's cells.</summary>
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; }

        public virtual Padding CellTextPadding => new Padding(2);
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column of a tree list: the field of the bound items that it shows.</summary>
    public class TreeListColumn : Component
    {
        private bool _visible;
        private int _visibleIndex = -1;

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;
        public bool Visible { get => _visible; set { _visible = value; if (value && _visibleIndex < 0) _visibleIndex = TreeList?.Columns.VisibleColumns.Count() ?? 0; if (!value) _visibleIndex = -1; } }
        public int VisibleIndex { get => _visibleIndex; set { _visibleIndex = value; _visible = value >= 0; } }
        public XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public Data.UnboundColumnType UnboundType { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();
        public string ToolTip { get; set; }

        public void BestFit() { }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList _treeList;

        internal TreeListColumnCollection(TreeList treeList) { _treeList = treeList; }

        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName);

        /// <summary>The visible columns in their visible order.</summary>
        internal IEnumerable<TreeListColumn> VisibleColumns => this.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        public TreeListColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);

        public TreeListColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

        public void AddRange(TreeListColumn[] columns) { foreach (var column in columns) Add(column); }

        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            Add(column);
            return column;
        }

        public TreeListColumn AddField(string fieldName)
        {
            var column = new TreeListColumn { FieldName = fieldName, Caption = fieldName, Name = fieldName };
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName)
        {
            var column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = _treeList;
            base.InsertItem(index, item);
        }
    }
}
