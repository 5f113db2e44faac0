// Stand-in for DevExpress.XtraBars.Navigation (the accordion, the navigation frame and its pages): only
// what the desktop parts call. The accordion is a panel listing its groups and items as buttons, under a
// header; the navigation frame is a panel that shows its selected page.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Html;

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }

    public enum AccordionControlState { Normal, Minimized }

    public enum AccordionControlViewType { Standard, HamburgerMenu }

    public enum AccordionControlHitTest { None, Item, Group, Header, Button, ScrollBar, Control }

    public enum ShowFilterControl { Never, Always, Auto }

    public enum ScrollBarMode { Default, Auto, Touch, Hidden, Fluent }

    public class AccordionControlElement : Component
    {
        private bool _expanded;

        public AccordionControlElement() { Elements = new AccordionControlElementCollection(this); }

        public AccordionControlElement(ElementStyle style) : this() { Style = style; }

        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// Only stored. DevExpress shows it as the element's tooltip; this stub shows no tooltip.
        /// </summary>
        public string Hint { get; set; }
        public ElementStyle Style { get; set; } = ElementStyle.Group;
        public object Tag { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// Not used in layout here, since the stub's buttons size to their content. DevExpress
        /// draws the element at this height.
        /// </summary>
        public int Height { get; set; }
        public AccordionControlElementCollection Elements { get; }
        public AccordionControlElement OwnerElement { get; internal set; }
        public AccordionControl AccordionControl { get; internal set; }
        public ElementImageOptions ImageOptions { get; } = new ElementImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Expanded
        {
            get => _expanded;
            set { _expanded = value; AccordionControl?.Rebuild(); }
        }
    }

    /// <summary>Images of an element.</summary>
    public class ElementImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly AccordionControlElement _owner;

        internal AccordionControl Control { get; set; }

        internal AccordionControlElementCollection(AccordionControlElement owner) { _owner = owner; }

        public void AddRange(AccordionControlElement[] elements) { foreach (var element in elements) Add(element); }

        protected override void InsertItem(int index, AccordionControlElement item)
        {
            item.OwnerElement = _owner;
            item.AccordionControl = Control ?? _owner?.AccordionControl;
            base.InsertItem(index, item);
            (Control ?? _owner?.AccordionControl)?.Rebuild();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            (Control ?? _owner?.AccordionControl)?.Rebuild();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            (Control ?? _owner?.AccordionControl)?.Rebuild();
        }
    }

    public class AccordionControlOptionsMinimizing
    {
        private readonly AccordionControl _owner;
        private AccordionControlState _state;

        internal AccordionControlOptionsMinimizing(AccordionControl owner) { _owner = owner; }

        public AccordionControlState State
        {
            get => _state;
            set { if (_state == value) return; _state = value; _owner.OnStateChanged(); }
        }

        public DefaultBoolean AllowMinimizeMode { get; set; }
        public bool AllowMinimizing { get; set; } = true;
        public int MinimumWidth { get; set; }
    }

    public class AccordionControlAppearances
    {
        public AppearanceObject AccordionControl { get; } = new AppearanceObject();
        public AppearanceObject Group { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
    }

    public class AccordionControlHtmlTemplates
    {
        public HtmlTemplate Item { get; } = new HtmlTemplate();
        public HtmlTemplate Group { get; } = new HtmlTemplate();
        public HtmlTemplate Header { get; } = new HtmlTemplate();
    }

    public class ElementClickEventArgs : EventArgs
    {
        public ElementClickEventArgs(AccordionControlElement element, MouseEventArgs mouse) { Element = element; MouseArgs = mouse; }

        public AccordionControlElement Element { get; }
        public MouseEventArgs MouseArgs { get; }
        public bool Handled { get; set; }
    }

    public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);

    public class SelectedElementChangedEventArgs : EventArgs
    {
        public SelectedElementChangedEventArgs(AccordionControlElement element) { Element = element; }

        public AccordionControlElement Element { get; }
    }

    public delegate void SelectedElementChangedEventHandler(object sender, SelectedElementChangedEventArgs e);

    public class QueryAccordionHtmlElementDataEventArgs : EventArgs
    {
        public QueryAccordionHtmlElementDataEventArgs(AccordionControlElement element, string fieldName) { Element = element; FieldName = fieldName; }

        public AccordionControlElement Element { get; }
        public string FieldName { get; }
        public object Value { get; set; }
    }

    public delegate void QueryAccordionHtmlElementDataEventHandler(object sender, QueryAccordionHtmlElementDataEventArgs e);

    public class AccordionHtmlElementMouseEventArgs : DxHtmlElementMouseEventArgs
    {
        public AccordionHtmlElementMouseEventArgs(AccordionControlElement item, DxHtmlElement element, MouseEventArgs mouse) : base(element, mouse) { Item = item; }

        public AccordionControlElement Item { get; }
    }

    public delegate void AccordionHtmlElementMouseEventHandler(object sender, AccordionHtmlElementMouseEventArgs e);

    public class AccordionElementBaseViewInfo
    {
        public AccordionControlElement Element { get; internal set; }
        public object TemplateElement { get; internal set; }
    }

    public class AccordionControlHitInfo
    {
        public AccordionControlHitTest HitTest { get; internal set; }
        public AccordionElementBaseViewInfo ItemInfo { get; internal set; }
    }

    /// <summary>Groups and items as a column of buttons under a header; a click raises ElementClick and selects an item.</summary>
    public class AccordionControl : XtraEditors.XtraScrollableControl
    {
        private readonly FlowLayoutPanel _list;
        private AccordionControlElement _selected;
        private int _updateCount;

        public AccordionControl()
        {
            Elements = new AccordionControlElementCollection(null) { Control = this };
            OptionsMinimizing = new AccordionControlOptionsMinimizing(this);
            _list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            Header = new Panel { Dock = DockStyle.Top, Height = 32 };
            Controls.Add(_list);
            Controls.Add(Header);
        }

        public AccordionControlElementCollection Elements { get; }
        public AccordionControlOptionsMinimizing OptionsMinimizing { get; }
        public AccordionControlAppearances Appearance { get; } = new AccordionControlAppearances();
        public AccordionControlHtmlTemplates HtmlTemplates { get; } = new AccordionControlHtmlTemplates();
        public Panel Header { get; }
        public ShowFilterControl ShowFilterControl { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        /// <summary>
        /// Only stored. The stub lays out the same column of buttons whatever the value, whereas
        /// DevExpress shows a hamburger menu for HamburgerMenu.
        /// </summary>
        public AccordionControlViewType ViewType { get; set; }
        public int DistanceBetweenRootGroups { get; set; }
        public bool AllowItemSelection { get; set; } = true;
        public ToolTipController ToolTipController { get; set; }
        public SvgImageCollection HtmlImages { get; set; }
        public object Images { get; set; }

        public event ElementClickEventHandler ElementClick;
        public event SelectedElementChangedEventHandler SelectedElementChanged;
        public event EventHandler StateChanged;
        public event QueryAccordionHtmlElementDataEventHandler QueryHtmlElementData;
        public event AccordionHtmlElementMouseEventHandler HtmlElementMouseClick;

        public AccordionControlElement SelectedElement
        {
            get => _selected;
            set { if (_selected == value) return; _selected = value; SelectedElementChanged?.Invoke(this, new SelectedElementChangedEventArgs(value)); Rebuild(); }
        }

        public AccordionControlElement AddGroup()
        {
            var group = new AccordionControlElement(ElementStyle.Group);
            Elements.Add(group);
            return group;
        }

        public AccordionControlElement AddItem()
        {
            var item = new AccordionControlElement(ElementStyle.Item);
            Elements.Add(item);
            return item;
        }

        public void BeginUpdate() => _updateCount++;

        public void EndUpdate()
        {
            if (_updateCount > 0) _updateCount--;
            Rebuild();
        }

        public AccordionControlHitInfo CalcHitInfo(Point point)
        {
            var child = _list.GetChildAtPoint(_list.PointToClient(PointToScreen(point)));
            var element = child?.Tag as AccordionControlElement;
            if (element == null) return new AccordionControlHitInfo { HitTest = Header.Bounds.Contains(point) ? AccordionControlHitTest.Header : AccordionControlHitTest.Control };
            var template = element.Style == ElementStyle.Item ? HtmlTemplates.Item : HtmlTemplates.Group;
            return new AccordionControlHitInfo
            {
                HitTest = element.Style == ElementStyle.Item ? AccordionControlHitTest.Item : AccordionControlHitTest.Group,
                ItemInfo = new AccordionElementBaseViewInfo { Element = element, TemplateElement = new DxHtmlRootElement(template) }
            };
        }

        internal void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
            Rebuild();
        }

        /// <summary>The field's value for an element's template: the QueryHtmlElementData answer, else its Text.</summary>
        private object QueryValue(AccordionControlElement element, string field)
        {
            var args = new QueryAccordionHtmlElementDataEventArgs(element, field) { Value = field == "Text" ? element.Text : null };
            QueryHtmlElementData?.Invoke(this, args);
            return args.Value;
        }

        /// <summary>Lays out one button per visible group and item, an expanded group's items under it.</summary>
        internal void Rebuild()
        {
            if (_updateCount > 0) return;
            _list.SuspendLayout();
            foreach (Control control in _list.Controls.Cast<Control>().ToList()) control.Dispose();
            _list.Controls.Clear();
            foreach (var element in Elements) AddButtons(element, 0);
            _list.ResumeLayout(true);
        }

        private void AddButtons(AccordionControlElement element, int level)
        {
            element.AccordionControl = this;
            if (!element.Visible) return;
            var template = element.Style == ElementStyle.Item ? HtmlTemplates.Item : HtmlTemplates.Group;
            var text = string.IsNullOrEmpty(template.Template) ? element.Text : template.RenderText(f => QueryValue(element, f));
            // Minimized only blanks the captions here, whereas DevExpress also narrows the control
            // to its images. Only Image or ImageOptions.Image is drawn; ImageOptions.SvgImage is
            // not shown.
            var button = new Button
            {
                Text = OptionsMinimizing.State == AccordionControlState.Minimized ? "" : (text ?? element.Name),
                Image = element.Image ?? element.ImageOptions.Image,
                ImageAlign = ContentAlignment.MiddleLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                FlatStyle = FlatStyle.Flat,
                AutoSize = true,
                Enabled = element.Enabled,
                Margin = new Padding(level * 16, 1, 0, 1),
                Tag = element,
                Font = element.Style == ElementStyle.Group ? new Font(Font, FontStyle.Bold) : Font,
                BackColor = element == _selected ? SystemColors.Highlight : BackColor,
            };
            button.FlatAppearance.BorderSize = 0;
            button.MouseClick += (s, e) => OnElementClick(element, e);
            _list.Controls.Add(button);
            if (element.Style == ElementStyle.Group && element.Expanded)
                foreach (var child in element.Elements) AddButtons(child, level + 1);
        }

        private void OnElementClick(AccordionControlElement element, MouseEventArgs mouse)
        {
            var args = new ElementClickEventArgs(element, mouse);
            ElementClick?.Invoke(this, args);
            // Raised on every click, with no HTML element. DevExpress raises it only for a click
            // on an element of an HTML template.
            HtmlElementMouseClick?.Invoke(this, new AccordionHtmlElementMouseEventArgs(element, null, mouse));
            if (args.Handled) return;
            if (element.Style == ElementStyle.Group) element.Expanded = !element.Expanded;
            else if (AllowItemSelection) SelectedElement = element;
        }
    }

    /// <summary>A page of a navigation frame.</summary>
    public class NavigationPageBase : XtraEditors.XtraUserControl
    {
        public string Caption { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public NavigationPageBase() { Appearance.Changed += (s, e) => { if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; }; }
        public ElementImageOptions ImageOptions { get; } = new ElementImageOptions();
    }

    public class NavigationPage : NavigationPageBase
    {
        public NavigationPage() { Dock = DockStyle.Fill; }

        public string PageText { get; set; }
    }

    public class NavigationPageCollection : Collection<NavigationPageBase>
    {
        private readonly NavigationFrame _frame;

        internal NavigationPageCollection(NavigationFrame frame) { _frame = frame; }

        public void AddRange(NavigationPageBase[] pages) { foreach (var page in pages) Add(page); }

        protected override void InsertItem(int index, NavigationPageBase item)
        {
            base.InsertItem(index, item);
            _frame.OnPageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            var page = this[index];
            base.RemoveItem(index);
            _frame.OnPageRemoved(page);
        }
    }

    public class SelectedPageChangedEventArgs : EventArgs
    {
        public SelectedPageChangedEventArgs(NavigationPageBase oldPage, NavigationPageBase page) { OldPage = oldPage; Page = page; }

        public NavigationPageBase OldPage { get; }
        public NavigationPageBase Page { get; }
    }

    public delegate void SelectedPageChangedEventHandler(object sender, SelectedPageChangedEventArgs e);

    public class TransitionAnimationProperties
    {
        public int FrameInterval { get; set; }
        public int FrameCount { get; set; }
    }

    /// <summary>Shows one of its pages at a time.</summary>
    public class NavigationFrame : XtraEditors.XtraScrollableControl
    {
        private NavigationPageBase _selectedPage;

        public NavigationFrame() { Pages = new NavigationPageCollection(this); }

        public NavigationPageCollection Pages { get; }
        /// <summary>
        /// Only stored. DevExpress animates the change of page when this is on; this stub switches
        /// at once.
        /// </summary>
        public DefaultBoolean AllowTransitionAnimation { get; set; }
        public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();
        public int SelectedPageIndex { get => Pages.IndexOf(_selectedPage); set => SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null; }

        public event SelectedPageChangedEventHandler SelectedPageChanged;

        public NavigationPageBase SelectedPage
        {
            get => _selectedPage;
            set
            {
                if (_selectedPage == value) return;
                var old = _selectedPage;
                _selectedPage = value;
                foreach (var page in Pages) page.Visible = page == value;
                if (value != null && !Controls.Contains(value)) Controls.Add(value);
                value?.BringToFront();
                SelectedPageChanged?.Invoke(this, new SelectedPageChangedEventArgs(old, value));
            }
        }

        public NavigationPage AddPage(Control content)
        {
            var page = new NavigationPage();
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            Pages.Add(page);
            return page;
        }

        internal void OnPageAdded(NavigationPageBase page)
        {
            page.Dock = DockStyle.Fill;
            if (!Controls.Contains(page)) Controls.Add(page);
            page.Visible = _selectedPage == null ? false : page == _selectedPage;
            if (_selectedPage == null) SelectedPage = page;
        }

        internal void OnPageRemoved(NavigationPageBase page)
        {
            Controls.Remove(page);
            if (_selectedPage == page) { _selectedPage = null; SelectedPage = Pages.FirstOrDefault(); }
        }

        /// <summary>Pages added as child controls (as designers do) join the pages.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is NavigationPageBase page && !Pages.Contains(page)) Pages.Add(page);
        }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>Raised when the pointer enters a side panel's resize zone.</summary>
    public class OverlayResizeEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public Rectangle ResizeZone { get; set; }
    }
}
