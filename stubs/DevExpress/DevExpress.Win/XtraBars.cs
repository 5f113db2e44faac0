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
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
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
    }

    /// <summary>A caption in a status bar or ribbon; clicking it raises ItemClick.</summary>
    public class BarStaticItem : BarItem
    {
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
