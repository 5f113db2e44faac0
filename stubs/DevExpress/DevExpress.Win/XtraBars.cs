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

    /// <summary>A command shown as a button wherever a ribbon group links it.</summary>
    public class BarItem : Component
    {
        private readonly List<Button> _buttons = new List<Button>();
        private string _caption;
        private bool _enabled = true;

        public BarItem() { ImageOptions = new BarItemImageOptions(UpdateButtons); }

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; }
        public string Caption { get => _caption; set { _caption = value; UpdateButtons(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; UpdateButtons(); } }

        public void PerformClick()
        {
            if (!_enabled) return;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal Button CreateButton()
        {
            var button = new Button
            {
                Size = new Size(84, 64),
                TextImageRelation = TextImageRelation.ImageAboveText,
                Margin = new Padding(2),
            };
            button.Click += (s, e) => PerformClick();
            _buttons.Add(button);
            UpdateButton(button);
            return button;
        }

        private void UpdateButtons()
        {
            foreach (var button in _buttons) UpdateButton(button);
        }

        private void UpdateButton(Button button)
        {
            button.Text = _caption;
            button.Enabled = _enabled;
            button.Image = ImageOptions.LargeImage ?? ImageOptions.Image;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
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
                var strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                    var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
                    foreach (var item in group.ItemLinks) buttons.Controls.Add(item.CreateButton());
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
