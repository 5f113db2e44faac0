/*
 * Pairs a tree view with a content area. Selecting a node shows the panel carried in its PanelTag,
 * or the panel registered under the node's name, then runs any handler the tag holds. Panels
 * listed in Panels are indexed by name in UpdatePanels, which OnLoad calls. UpdatePanels is
 * public, so panels added later need another call. At design time, TreeViewActionList and
 * EditorServiceContext open the Nodes and Panels collection editors; the context object acts as
 * both type descriptor context and editor service, so a UITypeEditor can run outside the property
 * grid. The file also holds a client combo box, which falls back to the last valid selection when
 * typed text matches no item, and a factory for 32-bit image lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;

namespace TelbeNix
{
    #region TreeViewActionList

    /// <summary>
    /// Smart-tag entries for the designer: two method items open the collection editors for Nodes
    /// and Panels, and a property item binds ImageList.
    /// </summary>
    public class TreeViewActionList : DesignerActionList
    {
        private TreeViewPanelDesigner _designer;

        public TreeViewActionList(TreeViewPanelDesigner designer)
            : base(designer.Component)
        {
            _designer = designer;
        }

        public ImageList ImageList
        {
            // Reads straight through to the inner tree view's image list; the setter assigns
            // through the component's property descriptor rather than directly.
            get { return ((TreeViewPanel)this.Component).ImageList; }
            set { TypeDescriptor.GetProperties(this.Component)["ImageList"].SetValue(this.Component, value); }
        }

        public void NodesDialog()
        {
            // Delegates to EditorServiceContext.EditValue, which looks up the editor registered
            // for the property named by the string.
            EditorServiceContext.EditValue(_designer, this.Component, "Nodes");
        }

        public void PanelsDialog()
        {
            EditorServiceContext.EditValue(_designer, this.Component, "Panels");
        }

        /// <summary>
        /// The method items bind to NodesDialog and PanelsDialog by their names as strings, so
        /// renaming either method means changing these strings too. The trailing true also offers
        /// each one as a designer verb.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            items.Add(new DesignerActionMethodItem(this, "NodesDialog", "Nodes", "PropertiesCategoryName", "Edit TreeViewPanel Nodes", true));
            items.Add(new DesignerActionMethodItem(this, "PanelsDialog", "Panels", "PropertiesCategoryName", "Edit TreeViewPanel Panels", true));
            items.Add(new DesignerActionPropertyItem("ImageList", "ImageList", "PropertiesCategoryName", "ImageList"));
            return items;
        }
    }

    /// <summary>
    /// Serves as context, service provider and editor service all at once, so the same instance can
    /// be passed twice to UITypeEditor.EditValue. It answers editor-service requests itself and
    /// forwards every other service request to the component's site.
    /// </summary>
    internal class EditorServiceContext : IWindowsFormsEditorService, ITypeDescriptorContext, IServiceProvider
    {
        private ComponentDesigner _designer;
        /// <summary>
        /// Filled lazily by ChangeService on first successful lookup.
        /// </summary>
        private IComponentChangeService _componentChangeSvc;
        /// <summary>
        /// The property reported in change notifications; it can remain null when no property was
        /// given and the default property is not a collection.
        /// </summary>
        private PropertyDescriptor _targetProperty;

        internal EditorServiceContext(ComponentDesigner designer)
        {
            _designer = designer;
        }

        /// <summary>
        /// With a null prop, falls back to the component's default property, but only adopts it
        /// when its type implements ICollection.
        /// </summary>
        internal EditorServiceContext(ComponentDesigner designer, PropertyDescriptor prop)
        {
            _designer = designer;
            _targetProperty = prop;

            if (prop == null)
            {
                prop = System.ComponentModel.TypeDescriptor.GetDefaultProperty(designer.Component);
                if (prop != null && typeof(ICollection).IsAssignableFrom(prop.PropertyType))
                {
                    _targetProperty = prop;
                }
            }
        }

        /// <summary>
        /// Also registers a designer verb with the given text that opens the target property's
        /// collection editor through OnEditItems.
        /// </summary>
        internal EditorServiceContext(ComponentDesigner designer, PropertyDescriptor prop, string newVerbText) : this(designer, prop)
        {
            //add a verb that allows the user to edit the collection
            _designer.Verbs.Add(new DesignerVerb(newVerbText, new EventHandler(this.OnEditItems)));
        }

        /// <summary>
        /// Precondition: propName must name a property of the component that has a UITypeEditor.
        /// The editor runs with this context; the result is written back only when it is a
        /// different reference, and the result is returned either way.
        /// </summary>
        public static object EditValue(ComponentDesigner designer, object component, string propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(component)[propName];
            EditorServiceContext context = new EditorServiceContext(designer, prop);
            UITypeEditor editor = prop.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            object value = prop.GetValue(component);
            object newvalue = editor.EditValue(context, context, value);
            // Reference comparison: an editor that changes the same collection instance in place
            // and returns it causes no SetValue call.
            if (newvalue != value)
            {
                // A CheckoutException from SetValue is swallowed, so the new value is still
                // returned even though the property was not set.
                try
                {
                    //try to set the property value
                    prop.SetValue(component, newvalue);
                }
                catch (CheckoutException) { } //user cancelled checkout
            }
            return newvalue;
        }

        private IComponentChangeService ChangeService
        {
            get
            {
                // While no site provides the service the field stays null, so the lookup is
                // repeated on each access.
                if (_componentChangeSvc == null)
                {
                    _componentChangeSvc = (IComponentChangeService)((IServiceProvider)this).GetService(typeof(IComponentChangeService));
                }
                return _componentChangeSvc;
            }
        }

        // Interface ITypeDescriptorContext :
        IContainer ITypeDescriptorContext.Container
        {
            get
            {
                // Null when the component is not sited.
                return _designer.Component.Site != null ? _designer.Component.Site.Container : null;
            }
        }

        void ITypeDescriptorContext.OnComponentChanged()
        {
            // Reports only which member changed; old and new values are passed as null.
            this.ChangeService.OnComponentChanged(_designer.Component, _targetProperty, null, null);
        }

        /// <summary>
        /// Returns false only for the shared CheckoutException.Canceled instance, so the editor can
        /// abandon the change; any other checkout failure is rethrown.
        /// </summary>
        bool ITypeDescriptorContext.OnComponentChanging()
        {
            try
            {
                this.ChangeService.OnComponentChanging(_designer.Component, _targetProperty);
            }
            catch (CheckoutException checkoutEx)
            {
                if (checkoutEx == CheckoutException.Canceled)
                {
                    return false;
                }
                throw;
            }
            return true;
        }

        object ITypeDescriptorContext.Instance
        {
            get
            {
                return _designer.Component;
            }
        }

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
        {
            get
            {
                return _targetProperty;
            }
        }


        // Interface IServiceProvider :

        object IServiceProvider.GetService(Type serviceType)
        {
            // Editors that ask for the context or the editor service get this object; every other
            // service comes from the component's site, or null when unsited.
            if (serviceType == typeof(ITypeDescriptorContext) || serviceType == typeof(IWindowsFormsEditorService))
            {
                return this;
            }

            if (_designer.Component.Site != null)
            {
                return _designer.Component.Site.GetService(serviceType);
            }

            return null;
        }


        // Interface IWindowsFormsEditorService :

        void IWindowsFormsEditorService.CloseDropDown()
        {
        }
        /// <summary>
        /// Both drop-down members do nothing, so only editors that open a modal dialog work through
        /// this context.
        /// </summary>
        void IWindowsFormsEditorService.DropDownControl(System.Windows.Forms.Control control)
        {
        }
        /// <summary>
        /// Prefers the designer host's IUIService to show the dialog; without it, falls back to
        /// Form.ShowDialog with the component as owner.
        /// </summary>
        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
            IUIService uis = (IUIService)((IServiceProvider)this).GetService(typeof(IUIService));
            if (uis != null) return uis.ShowDialog(dialog);
            return dialog.ShowDialog(_designer.Component as IWin32Window);
        }


        /// <summary>
        /// Handler for the verb added by the three-argument constructor: it opens a
        /// CollectionEditor on the target property's current value, and does nothing when that
        /// value is null or its editor is not a CollectionEditor.
        /// </summary>
        private void OnEditItems(object sender, EventArgs e)
        {
            // get current property value
            object value = _targetProperty.GetValue(_designer.Component);
            if (value == null) return;

            CollectionEditor editor = TypeDescriptor.GetEditor(value, typeof(UITypeEditor)) as CollectionEditor;
            if (editor != null)
            {
                editor.EditValue(this, this, value);
            }
        }

    }

    /// <summary>
    /// user32 SendMessage overloads that differ only in how lParam is marshalled: as a pointer, an
    /// int, a string, or a hit-test structure passed in and out.
    /// </summary>
    internal class NativeMethods
    {
        public NativeMethods()
        {
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, string lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [In, Out] NativeMethods.TV_HITTESTINFO lParam);

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declared order: the point to test,
        /// then result flags and the item handle filled by the native call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        public class TV_HITTESTINFO
        {
            public int pt_x;
            public int pt_y;
            public int flags;
            public int hItem;
        }
    }
    #endregion

    #region TreeViewPanel

    /// <summary>
    /// Stored in a TreeNode.Tag to name the panel directly; on selection the panel is shown first
    /// and then handler is invoked with obj. ToString gives the panel's name, or an empty string
    /// without a panel.
    /// </summary>
    public class PanelTag
    {
        public readonly ScrollableControl panel;
        public Action<object> handler;
        public object obj;

        public PanelTag(ScrollableControl panel, Action<object> handler = null, object obj = null)
        {
            this.panel = panel;
            this.handler = handler;
            this.obj = obj;
        }

        public void Run()
        {
            handler?.Invoke(obj);
        }

        public override string ToString()
        {
            return panel != null ? panel.Name : "";
        }
    }

    /// <summary>
    /// Node tag that supplies no panel but an action to run after the node's panel is shown, either
    /// parameterless or with a stored argument.
    /// </summary>
    public class EmptyTag
    {
        public readonly Action handler;
        public readonly Action<object> objHandler;
        public readonly object obj;

        public EmptyTag(Action handler)
        {
            this.handler = handler;
        }

        public EmptyTag(Action<object> objHandler, object obj)
        {
            this.objHandler = objHandler;
            this.obj = obj;
        }

        public void Run()
        {
            // When both could apply, the parameterless handler wins and objHandler is skipped.
            if (handler != null)
            {
                handler();
                return;
            }
            objHandler?.Invoke(obj);
        }
    }

    [Designer(typeof(TreeViewPanelDesigner))]
    public class TreeViewPanel : UserControl
    {
        /// <summary>
        /// listPanel is the designer-serialized list; dictPanels is the name index that selection
        /// actually uses. The two can differ until UpdatePanels runs again.
        /// </summary>
        private List<ScrollableControl> listPanel = new List<ScrollableControl>();
        private Dictionary<string, ScrollableControl> dictPanels = new Dictionary<string, ScrollableControl>();
        private ScrollableControl selectedPanel;
        /// <summary>
        /// While locked, BeforeSelect and AfterSelect processing is skipped entirely; SuspendLayout
        /// and the running of EmptyTag handlers lock it.
        /// </summary>
        private IxtaVik.TzEventLocker locker = new IxtaVik.TzEventLocker(true, null);

        public event TreeViewCancelEventHandler BeforeSelectedChanged;
        public event TreeViewCancelEventHandler BeforeCollapsed;
        public event TreeViewCancelEventHandler BeforeExpanded;
        public event TreeViewEventHandler AfterSelectedChanged;
        public event TreeViewEventHandler AfterExpanded;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ScrollableControl> Panels { get { return listPanel; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TreeNodeCollection Nodes { get { return treeView.Nodes; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode { get { return treeView.SelectedNode; } set { treeView.SelectedNode = value; } }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedName { get { return SelectedNode?.Name; } set { treeView.SelectedNode = FindNode(value); } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScrollableControl SelectedPanel
        {
            get { return selectedPanel; }
            set
            {
                if (value == null)
                {
                    SelectedNode = null;
                    return;
                }

                Select(value.Name);
            }
        }

        public ImageList ImageList { get { return treeView.ImageList; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int SplitterDistance { get { return splitContainer.SplitterDistance; } set { splitContainer.SplitterDistance = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SplitContainer SplitContainer { get { return splitContainer; } }

        /// <summary>
        /// Client size of the content area, used as the starting size of design-time placeholder
        /// panels.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size PanelSize { get { return splitContainer.Panel2.ClientSize;} }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font NodeFont { get { return treeView.Font; } }

        public TreeViewPanel()
        {
            InitializeComponent();

            treeView.BeforeSelect += treeView_BeforeSelect;
            treeView.BeforeCollapse += treeView_BeforeCollapse;
            treeView.BeforeExpand += treeView_BeforeExpand;
            treeView.AfterSelect += treeView_AfterSelect;
            treeView.AfterExpand += treeView_AfterExpand;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Indexing runs before base.OnLoad raises Load, so Load handlers can already select
            // nodes and get their panels.
            UpdatePanels();
            base.OnLoad(e);
        }

        #region Panels

        /// <summary>
        /// A duplicate name replaces the earlier entry, so the later panel in the list wins. For
        /// example, two panels both named "general" leave the second in the index. At design time
        /// each panel also gets a Paint handler that labels it.
        /// </summary>
        private void AddPanel(ScrollableControl panel)
        {
            if (dictPanels.ContainsKey(panel.Name))
            {
                var prev = dictPanels[panel.Name];
                dictPanels[panel.Name] = panel;
            }
            else
            {
                dictPanels.Add(panel.Name, panel);
            }

            if (DesignMode)
            {
                panel.Paint += panel_Paint;
            }
        }

        /// <summary>
        /// Shows one panel at a time in the right-hand area: it removes the current one, then docks
        /// the new one to fill. A null panel empties the area; the same panel returns early without
        /// being removed and added again.
        /// </summary>
        private void SetPanel(ScrollableControl panel)
        {
            if (selectedPanel == panel)
            {
                return;
            }

            if (selectedPanel != null)
            {
                splitContainer.Panel2.Controls.Remove(selectedPanel);
            }

            selectedPanel = panel;

            if (selectedPanel != null)
            {
                selectedPanel.Location = Point.Empty;
                selectedPanel.Size = splitContainer.Panel2.ClientSize;
                selectedPanel.Dock = DockStyle.Fill;
                selectedPanel.TabStop = false;
                selectedPanel.TabIndex = 0;
                splitContainer.Panel2.Controls.Add(selectedPanel);
            }
        }

        /// <summary>
        /// Depth-first, parent before children, returning the first exact, case-sensitive name
        /// match. For example, a child "b" under the first root is found before a later root also
        /// named "b".
        /// </summary>
        private TreeNode FindNode(string name, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Name == name)
                {
                    return node;
                }

                if (node.Nodes.Count > 0)
                {
                    TreeNode n = FindNode(name, node.Nodes);
                    if (n != null)
                    {
                        return n;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Collects every node whose name contains the text, case-sensitively, in the same
        /// depth-first order; an empty string matches every node.
        /// </summary>
        private void FindNodes(string name, TreeNodeCollection nodes, List<TreeNode> list)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Name.Contains(name))
                {
                    list.Add(node);
                }

                if (node.Nodes.Count > 0)
                {
                    FindNodes(name, node.Nodes, list);
                }
            }
        }
        #endregion

        #region Methods

        public void TreeVisibility(bool visible)
        {
            // Collapsing Panel1 hides the tree and lets the content area take the full width.
            splitContainer.Panel1Collapsed = !visible;
        }

        /// <summary>
        /// Adds or replaces index entries for every listed panel, then expands the whole tree;
        /// index entries are not removed here.
        /// </summary>
        public void UpdatePanels()
        {
            foreach (var panel in listPanel)
            {
                AddPanel(panel);
            }
            ExpandAll();
        }

        public void ExpandAll()
        {
            treeView.ExpandAll();
        }

        public void CollapseAll()
        {
            treeView.CollapseAll();
        }

        /// <summary>
        /// Tells whether a point lies on a tree node or on the splitter; the same point is given to
        /// both checks without conversion.
        /// </summary>
        public bool GetHitTest(Point point)
        {
            if (treeView.GetNodeAt(point) != null)
            {
                return true;
            }

            if (splitContainer.SplitterRectangle.Contains(point))
            {
                return true;
            }
            return false;
        }

        public TreeNode FindNode(string name)
        {
            return FindNode(name, treeView.Nodes);
        }

        public List<TreeNode> FindNodes(string name)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            FindNodes(name, treeView.Nodes, nodes);
            return nodes;
        }

        /// <summary>
        /// Returns false and leaves the selection alone when no node has that name.
        /// </summary>
        public bool Select(string name)
        {
            TreeNode node = FindNode(name);
            if (node != null)
            {
                SelectedNode = node;
                return true;
            }
            return false;
        }

        public void SelectFirst()
        {
            // Clearing first makes selecting the first node a real change even when it was already
            // selected.
            treeView.SelectedNode = null;
            if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
        }

        /// <summary>
        /// A stringID of zero or less uses text for both the node text and the tooltip. Otherwise
        /// both come from a localization object built from the id, with text as fallback, which is
        /// disposed right after.
        /// </summary>
        public void LocalizeNode(string name, int stringID, string text)
        {
            if (stringID <= 0)
            {
                LocalizeNode(name, text, text);
            }
            else
            {
                using (IxtaVik.TzLocalizationString ls = new IxtaVik.TzLocalizationString(stringID, text, null))
                {
                    LocalizeNode(name, ls.Text, ls.ToolTipText);
                }
            }
        }

        public void LocalizeNode(string name, string text, string tooltip = null)
        {
            TreeNode node = FindNode(name);
            if (node != null)
            {
                node.Text = text;
                // A null tooltip falls back to the node text; unknown names are ignored.
                node.ToolTipText = tooltip ?? text;
            }
        }

        /// <summary>
        /// Removes the first node with that name, together with its children, and the first panel
        /// of that name from Panels. The name index and the content area are not touched. The break
        /// is needed because Panels is changed while it is being enumerated.
        /// </summary>
        public void Remove(string name)
        {
            TreeNode node = FindNode(name);
            if (node != null)
            {
                node.Remove();
                foreach (ScrollableControl ctl in Panels)
                {
                    if (ctl.Name == name)
                    {
                        Panels.Remove(ctl);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides Control.SuspendLayout to also lock selection events, so batch changes neither swap
        /// panels nor raise the forwarded events. Being new rather than override, a call through a
        /// Control reference gets only the base behaviour.
        /// </summary>
        public new void SuspendLayout() 
        {
            base.SuspendLayout();
            locker.Lock();
        }

        public new void ResumeLayout(bool performLayout = false)
        {
            // Unlocks before the base resume, so a layout pass triggered by performLayout already
            // sees events enabled.
            locker.Unlock();
            base.ResumeLayout(performLayout);
        }

        public void SetTreePadding(Padding padding)
        {
            splitContainer.Panel1.Padding = padding;
        }

        #endregion

        #region Events

        /// <summary>
        /// Design-time only: writes the panel's name bottom-centre, in gray for registered panels
        /// and in red with a prefix for placeholders, whose Tag was set when they were created in
        /// AfterSelect.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            ScrollableControl panel = sender as ScrollableControl;

            Brush b = Brushes.Gray;
            string text = panel.Name;

            if (panel.Tag != null)
            {
                b = Brushes.Red;
                text = "TODO: " + text;
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;
            e.Graphics.DrawString(text, new Font(SystemFonts.CaptionFont, FontStyle.Bold), b, panel.Bounds, format);
        }

        private void treeView_BeforeSelect(object sender, TreeViewCancelEventArgs args)
        {
            // Skipped while locked, so subscribers cannot cancel selections made during a batch;
            // otherwise the same args are passed on, letting Cancel reach the tree view.
            if (locker.Locked)
            {
                return;
            }

            if (BeforeSelectedChanged != null)
            {
                BeforeSelectedChanged(this, args);
            }
        }

        /// <summary>
        /// Chooses the panel to show after a selection. A PanelTag wins outright and ends
        /// processing after its handler. Otherwise, at run time, the code walks first children
        /// until it reaches a node with a registered panel or a leaf. For example, with "Settings"
        /// &gt; "General", "Advanced" and a panel only for "General", selecting "Settings" shows
        /// General's panel while Settings stays selected.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs args)
        {
            if (locker.Locked)
            {
                return;
            }

            try
            {
                TreeNode node = args.Node;
                if (node != null)
                {
                    if (node.Tag != null && node.Tag is PanelTag)
                    {
                        PanelTag panelTag = node.Tag as PanelTag;
                        SetPanel(panelTag.panel);
                        panelTag.Run();
                        return;
                    }

                    while (!DesignMode && node.Nodes.Count > 0 && !dictPanels.ContainsKey(node.Name))
                    {
                        node = node.Nodes[0];
                    }

                    if (dictPanels.ContainsKey(node.Name))
                    {
                        SetPanel(dictPanels[node.Name]);
                    }
                    else
                    {
                        // Unregistered name: at run time the content area is emptied; at design
                        // time a placeholder panel is created and indexed, so the next selection
                        // of that node reuses it.
                        Panel panel = null;
                        if (DesignMode)
                        {
                            panel = new Panel();
                            panel.Size = PanelSize;
                            panel.Name = node.Name;
                            panel.Tag = true;
                            AddPanel(panel);
                        }
                        SetPanel(panel);
                    }

                    // Checks the tag of the node reached by the descent, which may be a child
                    // rather than the clicked node. The lock keeps selection changes made by the
                    // handler from running this method again.
                    if (node.Tag != null && node.Tag is EmptyTag)
                    {
                        try
                        {
                            locker.Lock();
                            (node.Tag as EmptyTag).Run();
                        }
                        finally
                        {
                            locker.Unlock();
                        }
                    }
                }
            }
            finally
            {
                // Raised from finally, so it fires after the PanelTag early return and even when a
                // handler throws, but not when the lock made the method return before the try.
                if (AfterSelectedChanged != null)
                {
                    AfterSelectedChanged(this, args);
                }
            }
        }

        private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Forwards the tree's args unchanged, so setting Cancel in a subscriber stops the
            // collapse.
            if (BeforeCollapsed != null)
            {
                BeforeCollapsed(this, e);
            }
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Same forwarding as for collapse, so a subscriber can cancel the expand.
            if (BeforeExpanded != null)
            {
                BeforeExpanded(this, e);
            }
        }

        private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (AfterExpanded != null)
            {
                AfterExpanded(this, e);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The tree view and split container are child controls, so base.Dispose releases them.
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required for Windows Forms designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(140, 320);
            this.treeView.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Size = new System.Drawing.Size(400, 320);
            this.splitContainer.SplitterDistance = 140;
            this.splitContainer.TabIndex = 1;
            //
            // TreeViewPanel
            //
            this.Controls.Add(this.splitContainer);
            this.Name = "TreeViewPanel";
            this.Size = new System.Drawing.Size(400, 320);
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private IContainer components;
        private System.Windows.Forms.TreeView treeView;
        private SplitContainer splitContainer;
        #endregion

    }

    /// <summary>
    /// Editable combo box over copies of a client list. It remembers the last valid selection,
    /// resolves typed text case-insensitively on Enter, Tab or leaving, and holds back
    /// selection-change notifications while the list is dropped down.
    /// </summary>
    public class TzClientToolStripComboBox : PelriDor.TzToolStripComboBox
    {
        protected List<DradaVel.Client> _clients = new List<DradaVel.Client>();
        /// <summary>
        /// lastIndex is the most recent index other than -1.
        /// </summary>
        protected int lastIndex = -1;
        /// <summary>
        /// baseSelectedIndex is the index last passed to base handlers. OnLeave compares the two to
        /// raise a change that was held back.
        /// </summary>
        protected int baseSelectedIndex = -1;
        protected IxtaVik.TzEventLocker _eventLocker = new IxtaVik.TzEventLocker(true, null);

        public TzClientToolStripComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDown;
            MaxDropDownItems = 50;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List < DradaVel.Client > Clients
        {
            get
            {
                return _clients;
            }
            // Resets everything first, so null just empties the box. Items receive copies of the
            // given clients, in the order ProcessClients leaves a separate copy of the list, so a
            // subclass can reorder or filter what is shown without changing Clients.
            set
            {
                _clients.Clear();
                AutoCompleteCustomSource.Clear();
                Items.Clear();

                lastIndex = -1;
                baseSelectedIndex = -1;

                if (value == null)
                {
                    return;
                }

                foreach (var r in value)
                {
                    _clients.Add(new DradaVel.Client(r));
                }

                // maxLen becomes one more than the longest text seen so far. For lengths 3, 5 and
                // 4: 3 gives 4, 5 gives 6, and 4 changes nothing, so the space values come out as
                // 3, 1 and 2.
                int maxLen = 0;
                foreach (var client in _clients)
                {
                    string s = client.ToString();
                    if (s.Length > maxLen)
                    {
                        maxLen = s.Length + 1;
                    }
                }

                var clients = new List<DradaVel.Client>(_clients);
                ProcessClients(clients);

                foreach (var client in clients)
                {
                    string s = client.ToString();
                    client.space = maxLen - s.Length;
                    Items.Add(client);
                    AutoCompleteCustomSource.Add(client.Name);
                }

                ResizeCombobox();
            }
        }

        /// <summary>
        /// Swallowed while the locker is locked. Dropping to -1 after a valid selection, as typing
        /// does, is not treated as a change. While dropped down, lastIndex is updated but base
        /// handlers are not called. For example, picking index 2 in the open list after 0 was
        /// reported leaves baseSelectedIndex at 0, and OnLeave then reports 2.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_eventLocker.Locked)
            {
                return;
            }

            bool selectionChange = true;
            if (this.SelectedIndex != -1)
            {
                lastIndex = SelectedIndex;
            }
            else if (lastIndex != -1)
            {
                selectionChange = false;
            }

            if (selectionChange && !this.DroppedDown)
            {
                baseSelectedIndex = SelectedIndex;
                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Any key closes an open drop-down once the base handling is done.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (DroppedDown)
            {
                DroppedDown = false;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // Selecting the whole text on opening makes typing replace it.
            SelectAll();
        }

        /// <summary>
        /// Handles navigation and commit keys. With the list open and more than one item, Up or
        /// PageUp and Down or PageDown move cyclically from SelectedIndex by setting Text only:
        /// with 3 items, Up from 0 gives 2 and Down from 2 gives 0. Tab and Enter close the list.
        /// With no selected index they resolve the typed text and consume the key; otherwise they
        /// go to the base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            bool processEnter = false;
            try
            {
                switch (keyData)
                {
                    case Keys.PageUp:
                    case Keys.Up:
                        if (this.DroppedDown && this.Items.Count > 1)
                        {
                            int index = this.SelectedIndex - 1;
                            if (index < 0)
                            {
                                index = this.Items.Count - 1;
                            }

                            this.Text = Items[index].ToString();
                            SelectAll();
                            return true;
                        }
                        break;
                    case Keys.Down:
                    case Keys.PageDown:
                        if (this.DroppedDown && this.Items.Count > 1)
                        {
                            int index = this.SelectedIndex + 1;
                            if (index == Items.Count)
                            {
                                index = 0;
                            }

                            this.Text = Items[index].ToString();
                            SelectAll();
                            return true;
                        }
                        break;
                    case Keys.Tab:
                    case Keys.Enter:
                        processEnter = true;
                        if (this.DroppedDown)
                        {
                            this.DroppedDown = false;
                        }

                        bool processed = false;
                        if (this.SelectedIndex == -1)
                        {
                            processed = true;
                            ProcessText();
                        }

                        if (processed)
                        {
                            return true;
                        }
                        break;
                }
                return base.ProcessCmdKey(ref m, keyData);
            }
            finally
            {
                // After Tab or Enter, re-selects the text if the box still has focus.
                if (this.Focused && processEnter)
                {
                    SelectAll();
                }
            }
        }

        /// <summary>
        /// Resolves leftover typed text, then raises the change held back while dropped down if the
        /// last valid index was never reported.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (SelectedIndex == -1)
            {
                ProcessText();
            }

            if (lastIndex != baseSelectedIndex)
            {
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Override point for reordering or filtering the list shown; the default keeps the given
        /// order.
        /// </summary>
        protected virtual void ProcessClients(List<DradaVel.Client> clients)
        {
        }

        /// <summary>
        /// Looks for an item whose ToString equals the text, ignoring case, and selects it. Failing
        /// that, it restores lastIndex when that is still in range, or clears the text. Empty text
        /// skips the search. Returns whether a match was found.
        /// </summary>
        private bool ProcessText()
        {
            string s = this.ComboBox.Text;
            if (!String.IsNullOrEmpty(s))
            {
                foreach (object o in Items)
                {
                    if (StringComparer.OrdinalIgnoreCase.Compare(o.ToString(), s) == 0)
                    {
                        SelectedItem = o;
                        return true;
                    }
                }
            }


            if (lastIndex >= 0 && lastIndex < Items.Count)
            {
                SelectedIndex = lastIndex;
            }
            else
            {
                Text = string.Empty;
            }
            return false;
        }
    }
    #endregion

    public static class ImageListExtentions
    {
        public static ImageList Create()
        {
            // 32-bit colour depth keeps the alpha channel of added images.
            return new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        }
    }
}
