// Stand-in for DevExpress.XtraBars (bar items) and DevExpress.XtraBars.Ribbon (the ribbon form and
// control): only what the desktop parts call. The ribbon shows its pages as tabs (a WinForms TabControl),
// its groups as group boxes and its item links as buttons.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        private readonly Action _changed;
        private Image _image, _largeImage;
        private SvgImage _svgImage;

        internal BarItemImageOptions(Action changed) { _changed = changed; }

        public Image Image { get => _image; set { _image = value; _changed(); } }
        public Image LargeImage { get => _largeImage; set { _largeImage = value; _changed(); } }
        public SvgImage SvgImage { get => _svgImage; set { _svgImage = value; _changed(); } }
        public Size SvgImageSize { get; set; }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
    }

    /// <summary>A command shown as a control (a button unless the item kind says otherwise) wherever a ribbon
    /// group or status bar links it.</summary>
    public class BarItem : Component
    {
        private readonly List<Control> _controls = new List<Control>();
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(UpdateControls);
            ItemAppearance.Normal.Changed += (s, e) => UpdateControls();
        }

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarManager Manager { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public string ShortcutKeyDisplayString { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        /// <summary>A built-in image's name; the stand-in draws no image for it.</summary>
        public DxImageUri ImageUri { get; set; }
        public string Caption { get => _caption; set { _caption = value; UpdateControls(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; UpdateControls(); } }
        public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; UpdateControls(); } }

        internal List<Control> ItemControls => _controls;

        public void PerformClick()
        {
            if (!_enabled) return;
            OnClick();
        }

        protected virtual void OnClick() => RaiseItemClick();

        protected void RaiseItemClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        internal Control CreateControl(bool small)
        {
            var control = CreateItemControl(small);
            control.Margin = new Padding(2);
            _controls.Add(control);
            UpdateControl(control);
            return control;
        }

        /// <summary>A large button in a ribbon group, a flat one in a status bar.</summary>
        protected virtual Control CreateItemControl(bool small)
        {
            var button = small
                ? new Button { AutoSize = true, FlatStyle = FlatStyle.Flat }
                : new Button { Size = new Size(84, 64), TextImageRelation = TextImageRelation.ImageAboveText };
            if (small) button.FlatAppearance.BorderSize = 0;
            button.Click += (s, e) => PerformClick();
            return button;
        }

        protected void UpdateControls()
        {
            foreach (var control in _controls) UpdateControl(control);
        }

        protected virtual void UpdateControl(Control control)
        {
            control.Text = _caption;
            control.Enabled = _enabled;
            control.Visible = _visibility != BarItemVisibility.Never;
            var normal = ItemAppearance.Normal;
            if (normal.Options.UseBackColor) control.BackColor = normal.BackColor;
            if (normal.Options.UseForeColor) control.ForeColor = normal.ForeColor;
            if (control is ButtonBase button) button.Image = ImageOptions.LargeImage ?? ImageOptions.Image;
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool _down;

        /// <summary>The links that show this item (one per bar or menu it is on).</summary>
        public BarItemLinks Links { get; } = new BarItemLinks();

        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; }

        public event ItemClickEventHandler DownChanged;

        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }
        /// <summary>The menu shown under the button when it acts as a drop-down.</summary>
        public PopupMenu DropDownControl { get; set; }

        /// <summary>Whether a check-style button is down; a click flips it.</summary>
        public bool Down
        {
            get => _down;
            set
            {
                if (_down == value) return;
                _down = value;
                DownChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        protected override void OnClick()
        {
            // In a group (GroupIndex not 0), a click only ever presses the button. Other buttons
            // of the group are not released and AllowAllUp is ignored. DevExpress releases the
            // button that was down and, with AllowAllUp, lets a click lift a pressed one.
            if (ButtonStyle == BarButtonStyle.Check) Down = GroupIndex != 0 || !Down;
            if (ActAsDropDown && DropDownControl != null)
            {
                var owner = ItemControls.Find(c => c.IsHandleCreated && c.Visible);
                if (owner != null) DropDownControl.ShowPopup(owner.PointToScreen(new Point(0, owner.Height)));
                return;
            }
            base.OnClick();
        }
    }

    /// <summary>A caption in a status bar or ribbon; clicking it raises ItemClick.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }

        protected override Control CreateItemControl(bool small)
        {
            var label = new Label { AutoSize = true, Padding = new Padding(4, 6, 4, 6) };
            label.Click += (s, e) => PerformClick();
            return label;
        }
    }

    /// <summary>A toggle button; a click flips Checked, which raises CheckedChanged.</summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                UpdateControls();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            RaiseItemClick();
        }

        protected override Control CreateItemControl(bool small)
        {
            var box = new CheckBox { Appearance = Appearance.Button, Size = new Size(110, 64), TextAlign = ContentAlignment.MiddleCenter, AutoCheck = false };
            box.Click += (s, e) => PerformClick();
            return box;
        }

        protected override void UpdateControl(Control control)
        {
            base.UpdateControl(control);
            ((CheckBox)control).Checked = _checked;
        }
    }

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarItem item, int index) { Item = item; Index = index; }

        public BarItem Item { get; }
        public int Index { get; }
    }

    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    /// <summary>A button that drops down its strings; picking one sets ItemIndex and raises ListItemClick.</summary>
    public class BarListItem : BarItem
    {
        private int _itemIndex = -1;

        public event ListItemClickEventHandler ListItemClick;
        public event EventHandler Popup;

        public List<string> Strings { get; } = new List<string>();
        public bool ShowChecks { get; set; }

        public int ItemIndex { get => _itemIndex; set { _itemIndex = value; UpdateControls(); } }

        protected override void OnClick()
        {
            RaiseItemClick();
            var owner = FindOwnerControl();
            if (owner == null) return;
            Popup?.Invoke(this, EventArgs.Empty);
            var menu = new ContextMenuStrip();
            for (int i = 0; i < Strings.Count; i++)
            {
                int index = i;
                var entry = new ToolStripMenuItem(Strings[i]) { Checked = ShowChecks && i == _itemIndex };
                entry.Click += (s, e) =>
                {
                    ItemIndex = index;
                    ListItemClick?.Invoke(this, new ListItemClickEventArgs(this, index));
                };
                menu.Items.Add(entry);
            }
            menu.Closed += (s, e) => owner.BeginInvoke(new Action(menu.Dispose));
            menu.Show(owner, new Point(0, owner.Height));
        }

        private Control FindOwnerControl()
        {
            foreach (var control in ItemControls) if (control.IsHandleCreated && control.Visible) return control;
            return null;
        }

        protected override void UpdateControl(Control control)
        {
            base.UpdateControl(control);
            if (_itemIndex >= 0 && _itemIndex < Strings.Count) control.Text = Caption + ": " + Strings[_itemIndex];
        }
    }

    /// <summary>An editor (a repository item) shown in a bar; its value is EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object _editValue;

        public event EventHandler EditValueChanged;

        public XtraEditors.Repository.RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; }
        public bool AutoFillWidth { get; set; }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }

        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                UpdateControls();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override Control CreateItemControl(bool small)
        {
            return Edit != null ? Edit.CreateBarEditor(v => EditValue = v) : new TextBox();
        }

        protected override void UpdateControl(Control control)
        {
            control.Enabled = Enabled;
            control.Visible = Visibility != BarItemVisibility.Never;
            Edit?.UpdateBarEditor(control, Caption, _editValue);
        }
    }

    /// <summary>Groups links to other items; the stand-in shows it as a plain button.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class BarItemLinkCollection : Collection<BarItem>
    {
    }

}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonItemStyles { Default, Large }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
    }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>A drop-down gallery of a ribbon; the stand-in shows none.</summary>
    public class GalleryDropDown : Component
    {
        public GalleryDropDown() { }

        public GalleryDropDown(IContainer container) { container?.Add(this); }

        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>The status bar under a ribbon form: its item links in a row, docked at the bottom.</summary>
    public class RibbonStatusBar : FlowLayoutPanel
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 31;
            WrapContents = false;
            ItemLinks.Added += item => Controls.Add(item.CreateControl(true));
        }

        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBarItemLinks ItemLinks { get; } = new RibbonStatusBarItemLinks();
    }

    /// <summary>
    /// Only adding a link shows it. Removing or clearing leaves its control on the status bar,
    /// unlike DevExpress, which removes it.
    /// </summary>
    public class RibbonStatusBarItemLinks : Collection<XtraBars.BarItem>
    {
        internal event Action<XtraBars.BarItem> Added;

        protected override void InsertItem(int index, XtraBars.BarItem item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
        }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public XtraBars.BarItemLinkCollection ItemLinks { get; } = new XtraBars.BarItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        private string _text;

        public string Name { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();

        public string Text
        {
            get => _text;
            set { _text = value; if (Tab != null) Tab.Text = value; }
        }

        internal TabPage Tab { get; set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var group in groups) Add(group);
        }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        public void AddRange(RibbonPage[] pages)
        {
            foreach (var page in pages) Add(page);
        }
    }

    public class RibbonBarItems : Collection<XtraBars.BarItem>
    {
        public void AddRange(XtraBars.BarItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class RibbonMiniToolbar : Component
    {
        public RibbonMiniToolbar(IContainer container) { container?.Add(this); }

        public Control ParentControl { get; set; }
    }

    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The ribbon: docked at the top, its pages built into tabs when initialisation ends.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(_tabs);
            _tabs.Selecting += OnTabSelecting;
        }

        public event RibbonPageChangingEventHandler SelectedPageChanging;

        public XtraBars.BarItem ExpandCollapseItem { get; } = new XtraBars.BarButtonItem();
        public RibbonBarItems Items { get; } = new RibbonBarItems();
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        public Collection<RibbonMiniToolbar> MiniToolbars { get; } = new Collection<RibbonMiniToolbar>();
        public int MaxItemId { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public object ApplicationButtonDropDownControl { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Builds the tabs from the pages, groups and links as they are at this moment. Anything
        /// added later is not shown until EndInit runs again, while the DevExpress ribbon shows it
        /// as it is added.
        /// </summary>
        public void EndInit()
        {
            _tabs.TabPages.Clear();
            foreach (var page in Pages)
            {
                var tab = new TabPage(page.Text ?? string.Empty);
                var strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (var group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    var buttons = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                    foreach (var item in group.ItemLinks) buttons.Controls.Add(item.CreateControl(false));
                    box.Controls.Add(buttons);
                    strip.Controls.Add(box);
                }
                tab.Controls.Add(strip);
                page.Tab = tab;
                _tabs.TabPages.Add(tab);
            }
        }

        private void OnTabSelecting(object sender, TabControlCancelEventArgs e)
        {
            var args = new RibbonPageChangingEventArgs();
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }
}

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarDockControlBorder { None, Top, Bottom, Left, Right, AllSides }

    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4 }

    public enum BarStaticItemSize { None, Content, Spring }

    [Flags]
    public enum BarLinkState { Normal = 0, Highlighted = 1, Pressed = 2, Checked = 4, Disabled = 8 }

    /// <summary>A keyboard shortcut of a bar item.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }

        public Keys Key { get; }

        public override string ToString() => Key.ToString();
    }

    /// <summary>A link of an item in a bar or menu, with a group separator before it when BeginGroup.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item) { PaintStyle = paintStyle; }

        /// <summary>
        /// userDefines, caption, visible, mostRecentlyUsed, width and keyTip are ignored here. In
        /// DevExpress they give the link its own caption, visibility, width and key tip.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, string keyTip, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { PaintStyle = paintStyle; }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarItemPaintStyle PaintStyle { get; }
    }

    /// <summary>The links of a bar or menu; a change tells the owner to show them again.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal event Action Changed;

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (var link in links) Items.Add(link);
            Changed?.Invoke();
        }

        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>The link of an item as a menu or bar shows it.</summary>
    public class BarItemLink
    {
        public BarItemLink(BarItem item) { Item = item; }

        public BarItem Item { get; }
        public Bar Bar { get; internal set; }
        public object LinkedObject { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public Rectangle ScreenBounds { get; internal set; }
        public BarItemImageOptions ImageOptions => Item.ImageOptions;
        public DevExpress.Utils.Svg.SvgImage SvgImage => Item.ImageOptions.SvgImage;
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get => Item.Caption; set => Item.Caption = value; }

        /// <summary>Moves the keyboard focus to the link's control, if it is shown.</summary>
        public bool Focus() => Item.ItemControls.Count > 0 && Item.ItemControls[0].Focus();
    }

    public class BarItemLinks : List<BarItemLink>
    {
        private readonly LinksInfo _owner;

        public BarItemLinks() { }

        /// <summary>The links of a menu: inserting and removing here changes the menu too.</summary>
        internal BarItemLinks(LinksInfo owner)
        {
            _owner = owner;
            foreach (var info in owner) Add(new BarItemLink(info.Item) { BeginGroup = info.BeginGroup });
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item);
            Insert(index, link);
            _owner?.Insert(index, new LinkPersistInfo(item));
            return link;
        }

        /// <summary>Removes the link to the same item.</summary>
        public new bool Remove(BarItemLink link)
        {
            int index = FindIndex(l => l.Item == link.Item);
            if (index < 0) return false;
            RemoveAt(index);
            _owner?.RemoveAt(index);
            return true;
        }
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; } = true;
        public bool DrawBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public int MinHeight { get; set; }
        public bool DisableClose { get; set; }
        public bool AllowRename { get; set; }
    }

    public class BarAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    /// <summary>A tool bar: its links are shown as buttons in its stand-alone dock control.</summary>
    public class Bar : Component
    {
        private StandaloneBarDockControl _dockControl;

        public Bar() { LinksPersistInfo.Changed += Show; }

        public Bar(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public int Offset { get; set; }
        public int BarItemVertIndent { get; set; }
        public bool Visible { get; set; } = true;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarAppearances BarAppearance { get; } = new BarAppearances();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get => _dockControl;
            set { _dockControl = value; Show(); }
        }

        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        private Bar _merged;

        /// <summary>Shows the items of another bar after this bar's own, until UnMerge.</summary>
        public void Merge(Bar bar) { _merged = bar; Show(); }

        public void UnMerge() { _merged = null; Show(); }

        internal IEnumerable<LinkPersistInfo> ShownLinks() => _merged == null ? LinksPersistInfo : LinksPersistInfo.Concat(_merged.ShownLinks());

        public void AddItems(BarItem[] items) => LinksPersistInfo.AddRange(Array.ConvertAll(items, i => new LinkPersistInfo(i)));

        private void Show()
        {
            if (_dockControl == null) return;
            _dockControl.ShowItems(ShownLinks());
            if (BarAppearance.Normal.Options.UseBackColor) _dockControl.BackColor = BarAppearance.Normal.BackColor;
        }
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
    }

    public class BarDockControls : Collection<Control>
    {
    }

    public class BarManagerAppearances
    {
        public Font ItemsFont { get; set; }
        public AppearanceObject Bar { get; } = new AppearanceObject();
    }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }
    }

    /// <summary>Look of the bars of the managers that use it (the stand-in keeps the settings).</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }

        public BarAndDockingController(IContainer container) { container?.Add(this); }

        public static BarAndDockingController Default { get; } = new BarAndDockingController();

        public BarManagerAppearances AppearancesBar { get; } = new BarManagerAppearances();
        public BarManagerProperties PropertiesBar { get; } = new BarManagerProperties();
        public ViewInfo.BarPaintStyle PaintStyle { get; } = new ViewInfo.BarPaintStyle();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Holds the bars and items of a form or control.</summary>
    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public ShortcutItemClickEventArgs(BarItem item) { Item = item; }

        public BarItem Item { get; }
    }

    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

    public class BarManager : XtraEditors.Container.ComponentEditorContainer, ISupportInitialize
    {
        private XtraBars.Utils.BarManagerHelpers _helpers;

        public BarManager() { }

        public BarManager(IContainer container) { container?.Add(this); }

        /// <summary>Raised for each bar item that the manager draws; the stand-in's bars are drawn by WinForms.</summary>
        public event BarItemCustomDrawEventHandler CustomDrawItem;

        /// <summary>Raised before an item runs by its shortcut; the stand-in handles no item shortcuts, so it is not raised.</summary>
        public event ShortcutItemClickEventHandler ShortcutItemClick;

        /// <summary>The manager's painting helpers, created on first use.</summary>
        public XtraBars.Utils.BarManagerHelpers Helpers => _helpers ??= CreateHelpers();

        public ViewInfo.BarPaintStyle PaintStyle { get; } = new ViewInfo.BarPaintStyle();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public bool ShowCloseButton { get; set; }
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }

        protected virtual XtraBars.Utils.BarManagerHelpers CreateHelpers() => new XtraBars.Utils.BarManagerHelpers(this);

        public void LayoutChanged() => Form?.PerformLayout();

        protected internal void RaiseCustomDrawItem(BarItemCustomDrawEventArgs e) => CustomDrawItem?.Invoke(this, e);

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public BarAndDockingController Controller { get; set; }
        public object Images { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool ShowScreenTipsInToolbars { get; set; }

        public void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>An edge of the form where bars dock; the stand-in keeps it empty.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { Size = Size.Empty; }

        public BarManager Manager { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Shows a bar's items in a row of buttons wherever it is placed.</summary>
    public class StandaloneBarDockControl : BarDockControl
    {
        private readonly FlowLayoutPanel _row = new FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, WrapContents = false, AutoSize = false };

        public StandaloneBarDockControl()
        {
            Controls.Add(_row);
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor || !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
        }

        public BarDockControlBorder Border { get; set; }
        public bool AutoSize2 { get; set; }

        internal void ShowItems(IEnumerable<LinkPersistInfo> links)
        {
            _row.Controls.Clear();
            foreach (var link in links) _row.Controls.Add(link.Item.CreateControl(true));
        }
    }

    /// <summary>A menu of bar items, shown at a point or under a drop-down button.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public PopupMenu() { }

        public PopupMenu(IContainer container) { container?.Add(this); }

        public PopupMenu(BarManager manager) { Manager = manager; }

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public bool Visible { get; private set; }

        public BarItemLinks ItemLinks
        {
            // Builds new link objects on each get, so a link kept from an earlier get or returned
            // by AddItem is not among them. DevExpress returns the same links each time. Insert
            // and Remove still reach LinksPersistInfo.
            get => new BarItemLinks(LinksPersistInfo);
        }

        public BarItemLink AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            return new BarItemLink(item);
        }

        public void AddItems(BarItem[] items) { foreach (var item in items) AddItem(item); }

        public void ClearLinks() => LinksPersistInfo.Clear();

        /// <summary>Shows the items as a context menu at a screen point; a click runs the item.</summary>
        public void ShowPopup(Point screenPoint)
        {
            screenPoint = CalcLocationInfo(screenPoint).Location;
            Popup?.Invoke(this, EventArgs.Empty);
            var menu = new ContextMenuStrip();
            foreach (var info in LinksPersistInfo)
            {
                if (info.Item.Visibility == BarItemVisibility.Never) continue;
                if (info.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                var item = info.Item;
                var entry = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled, Image = item.ImageOptions.Image };
                entry.Click += (s, e) => item.PerformClick();
                menu.Items.Add(entry);
            }
            Visible = true;
            menu.Closed += (s, e) => { Visible = false; CloseUp?.Invoke(this, EventArgs.Empty); };
            menu.Show(screenPoint);
        }

        /// <summary>
        /// Does nothing in this stub; in DevExpress it closes the menu. Here the menu closes only
        /// by itself, on a pick or a click elsewhere.
        /// </summary>
        public void HidePopup() { }

        /// <summary>What opened the menu (a bar item link, a control), if known.</summary>
        public object Activator { get; protected set; }

        /// <summary>Where the menu opens for a requested screen point: the point itself.</summary>
        protected virtual ViewInfo.LocationInfo CalcLocationInfo(Point p) => new ViewInfo.LocationInfo(p);
    }

    public class BarItemCustomDrawEventArgs : EventArgs
    {
        private readonly Action<AppearanceObject> _drawText;

        public BarItemCustomDrawEventArgs(Graphics graphics, ViewInfo.BarLinkViewInfo linkInfo, Action<AppearanceObject> drawText)
        {
            Cache = new DevExpress.Utils.Drawing.GraphicsCache(graphics);
            LinkInfo = linkInfo;
            _drawText = drawText;
        }

        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public ViewInfo.BarLinkViewInfo LinkInfo { get; }
        public Rectangle Bounds => LinkInfo?.Bounds ?? Rectangle.Empty;
        public BarLinkState State => LinkInfo?.State ?? BarLinkState.Normal;
        public Image Glyph => LinkInfo?.Link?.ImageOptions.Image;
        public Rectangle GlyphBounds => LinkInfo?.Rects[ViewInfo.BarLinkParts.Glyph] ?? Rectangle.Empty;
        public bool Handled { get; set; }

        public void DrawText(AppearanceObject appearance) => _drawText?.Invoke(appearance);

        public void DrawGlyph()
        {
            if (Glyph != null && !GlyphBounds.IsEmpty) Graphics.DrawImage(Glyph, GlyphBounds);
        }

        /// <summary>
        /// DrawArrow and DrawBackground draw nothing in this stub, unlike DevExpress, which paints
        /// the item's arrow and background.
        /// </summary>
        public void DrawArrow() { }

        public void DrawBackground() { }
    }

    public delegate void BarItemCustomDrawEventHandler(object sender, BarItemCustomDrawEventArgs e);

    public class BarButtonItemLink : BarItemLink
    {
        public BarButtonItemLink(BarButtonItem item) : base(item) { }

        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    /// <summary>What holds links: a bar or a menu.</summary>
    public class BarLinksHolder : Component
    {
        public BarItemLinks ItemLinks { get; } = new BarItemLinks();
    }

    /// <summary>An item that opens a sub-menu of other items.</summary>
    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public void AddItem(BarItem item) => LinksPersistInfo.Add(new LinkPersistInfo(item));

        public void AddItems(BarItem[] items) { foreach (var item in items) AddItem(item); }

        protected override void OnClick()
        {
            RaiseItemClick();
            var owner = ItemControls.Find(c => c.IsHandleCreated && c.Visible);
            if (owner == null) return;
            var menu = new PopupMenu();
            foreach (var link in LinksPersistInfo) menu.LinksPersistInfo.Add(link);
            menu.ShowPopup(owner.PointToScreen(new Point(0, owner.Height)));
        }
    }

    /// <summary>A caption heading a group of menu items.</summary>
    public class BarHeaderItem : BarItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override Control CreateItemControl(bool small) => new Label { AutoSize = true, Padding = new Padding(4, 6, 4, 6) };
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    using DevExpress.XtraBars.Docking2010.Views;
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;

    /// <summary>Hosts documents (controls) in a view on a container control; the tabbed view shows them as tabs.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private BaseView _view;
        private Control _containerControl;

        public DocumentManager() { }

        public DocumentManager(IContainer container) { container?.Add(this); }

        public BaseView View
        {
            get => _view;
            set { _view = value; if (_view != null) { _view.Manager = this; Attach(); } }
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public Control ContainerControl
        {
            get => _containerControl;
            set { _containerControl = value; Attach(); }
        }

        public Form MdiParent { get => _containerControl as Form; set => ContainerControl = value; }

        private void Attach()
        {
            if (_view == null || _containerControl == null) return;
            var host = _view.HostControl;
            if (host.Parent != _containerControl)
            {
                host.Dock = DockStyle.Fill;
                _containerControl.Controls.Add(host);
                host.BringToFront();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var view in views) Add(view); }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }

        public BaseDocument Document { get; }
    }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document) { Document = document; }

        public BaseDocument Document { get; }
    }

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    /// <summary>A control hosted by a view, with its caption.</summary>
    public class BaseDocument
    {
        private string _caption;

        internal BaseDocument(BaseView view, Control control) { View = view; Control = control; }

        public BaseView View { get; }
        public Control Control { get; internal set; }
        public object Tag { get; set; }
        public bool IsActive => View.ActiveDocument == this;

        public string Caption
        {
            get => _caption;
            set { _caption = value; View.OnDocumentChanged(this); }
        }
    }

    public class DocumentCollection : Collection<BaseDocument>
    {
        private readonly BaseView _view;

        internal DocumentCollection(BaseView view) { _view = view; }

        public BaseDocument FindFirst(Predicate<BaseDocument> match)
        {
            foreach (var document in this) if (match(document)) return document;
            return null;
        }

        protected override void ClearItems()
        {
            var documents = new List<BaseDocument>(this);
            base.ClearItems();
            foreach (var document in documents) _view.OnDocumentRemoved(document);
        }
    }

    /// <summary>Closes documents: asks DocumentClosing, then removes the document and disposes its control.</summary>
    public class DocumentController
    {
        private readonly BaseView _view;

        internal DocumentController(BaseView view) { _view = view; }

        public bool Close(BaseDocument document)
        {
            if (document == null || !_view.Documents.Contains(document)) return false;
            if (!_view.RaiseDocumentClosing(document)) return false;
            _view.Documents.Remove(document);
            _view.OnDocumentRemoved(document);
            var control = document.Control;
            document.Control = null;
            control?.Dispose();
            _view.RaiseDocumentClosed(document);
            return true;
        }

        public void Activate(BaseDocument document) => _view.ActivateDocument(document?.Control);
    }

    /// <summary>The way a document manager shows its documents.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        protected BaseView()
        {
            Documents = new DocumentCollection(this);
            Controller = new DocumentController(this);
        }

        public event DocumentCancelEventHandler DocumentClosing;
        public event DocumentEventHandler DocumentClosed;
        public event DocumentEventHandler DocumentActivated;
        public event DocumentEventHandler DocumentAdded;

        public DocumentManager Manager { get; internal set; }
        public DocumentCollection Documents { get; }
        public DocumentController Controller { get; }
        public BaseDocument ActiveDocument { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal abstract Control HostControl { get; }

        /// <summary>Adds a control as a new document with the caption and shows it.</summary>
        public BaseDocument AddDocument(Control control, string caption)
        {
            var document = new BaseDocument(this, control);
            Documents.Add(document);
            document.Caption = caption;
            OnDocumentAdded(document);
            DocumentAdded?.Invoke(this, new DocumentEventArgs(document));
            return document;
        }

        public BaseDocument AddDocument(Control control) => AddDocument(control, control.Text);

        public void ActivateDocument(Control control)
        {
            var document = Documents.FindFirst(d => d.Control == control);
            if (document == null) return;
            ActiveDocument = document;
            OnDocumentActivated(document);
            DocumentActivated?.Invoke(this, new DocumentEventArgs(document));
        }

        internal bool RaiseDocumentClosing(BaseDocument document)
        {
            var args = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseDocumentClosed(BaseDocument document)
        {
            if (ActiveDocument == document) ActiveDocument = null;
            DocumentClosed?.Invoke(this, new DocumentEventArgs(document));
        }

        internal abstract void OnDocumentAdded(BaseDocument document);
        internal abstract void OnDocumentRemoved(BaseDocument document);
        internal abstract void OnDocumentActivated(BaseDocument document);
        internal abstract void OnDocumentChanged(BaseDocument document);

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    using DevExpress.XtraBars.Docking2010.Views;

    /// <summary>Shows each document on a tab page; a middle click on a tab closes its document.</summary>
    public class TabbedView : BaseView
    {
        private readonly TabControl _tabs = new TabControl();

        public TabbedView()
        {
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                var document = _tabs.SelectedTab?.Tag as BaseDocument;
                if (document != null && document != ActiveDocument) ActivateDocument(document.Control);
            };
            _tabs.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Middle) return;
                for (int i = 0; i < _tabs.TabCount; i++)
                    if (_tabs.GetTabRect(i).Contains(e.Location)) Controller.Close(_tabs.TabPages[i].Tag as BaseDocument);
            };
        }

        public TabbedView(IContainer container) : this() { container?.Add(this); }

        internal override Control HostControl => _tabs;

        private TabPage PageOf(BaseDocument document)
        {
            foreach (TabPage page in _tabs.TabPages) if (page.Tag == document) return page;
            return null;
        }

        internal override void OnDocumentAdded(BaseDocument document)
        {
            var page = new TabPage(document.Caption) { Tag = document };
            document.Control.Dock = DockStyle.Fill;
            page.Controls.Add(document.Control);
            _tabs.TabPages.Add(page);
        }

        internal override void OnDocumentRemoved(BaseDocument document)
        {
            var page = PageOf(document);
            if (page == null) return;
            if (document.Control != null) page.Controls.Remove(document.Control);
            _tabs.TabPages.Remove(page);
            page.Dispose();
        }

        internal override void OnDocumentActivated(BaseDocument document)
        {
            var page = PageOf(document);
            if (page != null) _tabs.SelectedTab = page;
        }

        internal override void OnDocumentChanged(BaseDocument document)
        {
            var page = PageOf(document);
            if (page != null) page.Text = document.Caption;
        }
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    [Flags]
    public enum BarLinkParts { None = 0, Glyph = 1, Caption = 2, Arrow = 4, Content = 8, Checked = 16 }

    public enum BarIndent { LeftIndentValue, RightIndentValue }

    /// <summary>Where a popup menu opens.</summary>
    public class LocationInfo
    {
        public LocationInfo(Point location) { Location = location; }

        public Point Location { get; }
    }

    /// <summary>The sizes that bar links are laid out with.</summary>
    public class BarConstants
    {
        public float ScaleFactor { get; set; } = 1f;
        public int BarSeparatorWidth { get; set; } = 6;
        public int BarCaptionGlyphIndent { get; set; } = 4;
        public int ArrowPadding { get; set; } = 2;
        public int SubMenuCaptionIndentShortCut { get; set; } = 20;
    }

    public class BarDrawParameters
    {
        public BarConstants Constants { get; } = new BarConstants();

        /// <summary>The constants at a display scale.</summary>
        public BarConstants GetConstants(float scaleFactor) { Constants.ScaleFactor = scaleFactor; return Constants; }
    }

    public class BarPaintStyle
    {
        public BarDrawParameters DrawParameters { get; } = new BarDrawParameters();
    }

    /// <summary>The rectangles of a link's parts.</summary>
    public class BarLinkRects
    {
        private readonly Dictionary<BarLinkParts, Rectangle> _rects = new Dictionary<BarLinkParts, Rectangle>();

        public Rectangle this[BarLinkParts part] { get => _rects.TryGetValue(part, out var r) ? r : Rectangle.Empty; set => _rects[part] = value; }
    }

    /// <summary>The layout of a bar item link: its bounds, parts and state.</summary>
    public class BarLinkViewInfo
    {
        public BarLinkViewInfo(BarDrawParameters parameters, BarItemLink link)
        {
            DrawParameters = parameters;
            Link = link;
        }

        public BarDrawParameters DrawParameters { get; }
        public BarItemLink Link { get; }
        public Rectangle Bounds { get; set; }
        public BarLinkState State { get; set; }
        public BarLinkRects Rects { get; } = new BarLinkRects();
        public BarConstants DrawConstants => DrawParameters?.Constants ?? new BarConstants();
        public BarLinkParts DrawParts { get; set; } = BarLinkParts.Glyph | BarLinkParts.Caption | BarLinkParts.Content;
        public Point MousePosition { get; set; }
        public string ShortCutDisplayText { get; set; }
        public bool IsLinkInMenu { get; set; }
        public bool IsDrawVerticalRotated { get; set; }
        public bool IsRightToLeft { get; set; }
        public bool ActAsMenuItem { get; set; }
        public float ScaleFactor => DrawConstants.ScaleFactor;
        public DevExpress.Utils.DPI.Internal.IScaleDpiProvider ScaleDpiProvider { get; set; }

        protected virtual int UpdateLinkSizeByArrow(int size, DevExpress.Utils.Drawing.GraphicsCache cache, object sourceObject) => size + GetArrowWidth();

        protected virtual Rectangle UpdateBoundsByArrowHorizontal(DevExpress.Utils.Drawing.GraphicsCache cache, object sourceObject, Rectangle r) { r.Width -= GetArrowWidth(); return r; }

        protected virtual int GetDropDownAreaWidth() => GetArrowWidth() + 2 * CalcLinkIndent(BarIndent.LeftIndentValue);

        protected int GetArrowWidth() => (int)(7 * ScaleFactor);

        protected int CalcLinkIndent(BarIndent indent) => (int)(2 * ScaleFactor);
    }

    public class BarButtonLinkViewInfo : BarLinkViewInfo
    {
        public BarButtonLinkViewInfo(BarDrawParameters parameters, BarItemLink link) : base(parameters, link) { }
    }
}

namespace DevExpress.XtraBars.Utils
{
    using DevExpress.XtraBars.ViewInfo;

    /// <summary>Creates the layout of a manager's links.</summary>
    public class BarManagerHelpers
    {
        public BarManagerHelpers(BarManager manager) { Manager = manager; }

        public BarManager Manager { get; }
        public BarPaintStyle PaintStyle => Manager.PaintStyle;

        public virtual BarLinkViewInfo CreateLinkViewInfo(BarItemLink link, DevExpress.Utils.DPI.Internal.IScaleDpiProvider dpiProvider = null)
            => new BarLinkViewInfo(PaintStyle.DrawParameters, link) { ScaleDpiProvider = dpiProvider };
    }
}

namespace DevExpress.Utils.DPI.Internal
{
    /// <summary>Gives the scale of a control's display.</summary>
    public interface IScaleDpiProvider
    {
        float DpiScaleFactor { get; }
    }

    /// <summary>The scale of the screen: 1 at 96 dpi.</summary>
    public class DpiProvider : IScaleDpiProvider
    {
        public static DpiProvider Default { get; } = new DpiProvider();

        public float DpiScaleFactor { get { using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero)) return g.DpiX / 96f; } }
    }

    public static class ScaleUtils
    {
        public static int ScaleValue(int value, float scaleFactor) => (int)Math.Round(value * scaleFactor);
    }
}

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>Shows short alert windows in a corner of the screen.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }

        public AlertControl(IContainer container) { container?.Add(this); }

        public bool ShowPinButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public int AutoFormDelay { get; set; } = 7000;

        /// <summary>Shows the caption and text in a small window at the bottom right, closed after AutoFormDelay.</summary>
        public void Show(Form owner, string caption, string text)
        {
            var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Size = new Size(300, 110), TopMost = true };
            form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(8) });
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8);
            var timer = new System.Windows.Forms.Timer { Interval = Math.Max(1, AutoFormDelay) };
            timer.Tick += (s, e) => { timer.Dispose(); form.Close(); };
            form.Show(owner);
            timer.Start();
        }
    }
}
