// Stand-in for DevExpress.Utils.Html (HTML/CSS templates, their elements and mouse events) and the HTML
// content control: only what the desktop parts call. It is a plain stand-in, not an HTML renderer: a
// template's elements are read from its markup by their id and class, and the control shows the
// template's text with each ${Field} replaced by the data context's value.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils.Html
{
    /// <summary>A template's markup and styles.</summary>
    public class HtmlTemplate
    {
        public HtmlTemplate() { }

        public HtmlTemplate(string template, string styles) { Template = template; Styles = styles; }

        public string Name { get; set; }
        public string Template { get; set; } = "";
        public string Styles { get; set; } = "";

        public void Assign(HtmlTemplate source)
        {
            if (source == null) return;
            Template = source.Template;
            Styles = source.Styles;
        }

        /// <summary>The elements that carry an id or a class, in the order of the markup.</summary>
        internal List<DxHtmlElement> ParseElements()
        {
            var elements = new List<DxHtmlElement>();
            foreach (Match tag in Regex.Matches(Template ?? "", @"<([a-zA-Z][\w-]*)([^>]*)>"))
            {
                var attributes = tag.Groups[2].Value;
                var id = Regex.Match(attributes, @"\bid\s*=\s*[""']([^""']*)[""']");
                var cls = Regex.Match(attributes, @"\bclass\s*=\s*[""']([^""']*)[""']");
                if (id.Success || cls.Success)
                    elements.Add(new DxHtmlElement(tag.Groups[1].Value, id.Success ? id.Groups[1].Value : null, cls.Success ? cls.Groups[1].Value : null));
            }
            return elements;
        }

        /// <summary>The template's text with tags dropped and ${Field} replaced by the value that the lookup gives.</summary>
        internal string RenderText(Func<string, object> lookup)
        {
            var text = Regex.Replace(Template ?? "", @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline);
            text = Regex.Replace(text, @"<br\s*/?>|</div>|</p>", "\n");
            text = Regex.Replace(text, @"<[^>]+>", "");
            text = Regex.Replace(text, @"\$\{([^}]+)\}", m => lookup(m.Groups[1].Value.Trim())?.ToString() ?? "");
            var lines = text.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0);
            return string.Join(Environment.NewLine, lines);
        }
    }

    public class HtmlTemplateCollection : Collection<HtmlTemplate>
    {
        public void AddRange(HtmlTemplate[] templates) { foreach (var template in templates) Add(template); }

        public HtmlTemplate this[string name] => this.FirstOrDefault(t => t.Name == name);
    }

    /// <summary>What is known of an element's layout.</summary>
    public class DxHtmlElementViewInfo
    {
        public Rectangle ClientRectangle { get; internal set; }
        public bool IsDisplayed { get; internal set; } = true;
        public Padding Margin { get; internal set; }
    }

    /// <summary>An element of a template.</summary>
    public class DxHtmlElement
    {
        public DxHtmlElement(string tagName, string id, string className)
        {
            TagName = tagName;
            Id = id;
            ClassName = className;
        }

        public string TagName { get; }
        public string Id { get; }
        public DxHtmlElement ParentElement { get; internal set; }
        public string ClassName { get; }
        public bool Hidden { get; set; }
        public string InnerText { get; set; }
        /// <summary>
        /// Never set in this stub, so bounds stay empty; DevExpress fills them from the layout.
        /// </summary>
        public Rectangle AbsoluteBounds { get; internal set; }
        public Rectangle Bounds => AbsoluteBounds;
        public DxHtmlElementViewInfo ViewInfo { get; } = new DxHtmlElementViewInfo();
        public DxHtmlElementStyle Style { get; } = new DxHtmlElementStyle();
        public object Tag { get; set; }

        public bool HasClass(string name) => (ClassName ?? "").Split(' ').Contains(name);

        /// <summary>
        /// Always null here for an element that is not the root; DevExpress searches the element's
        /// descendants.
        /// </summary>
        public virtual DxHtmlElement FindElementById(string id) => null;

        public string GetAttribute(string name) => name == "id" ? Id : name == "class" ? ClassName : null;
    }

    /// <summary>An img element of a template.</summary>
    public class DxHtmlImageElement : DxHtmlElement
    {
        public DxHtmlImageElement(string id, string className) : base("img", id, className) { }

        public string Src { get; set; }
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
    }

    /// <summary>The root of a template's element tree.</summary>
    public class DxHtmlRootElement : DxHtmlElement
    {
        private readonly List<DxHtmlElement> _elements;

        public DxHtmlRootElement(HtmlTemplate template) : base("root", null, null) { _elements = template?.ParseElements() ?? new List<DxHtmlElement>(); }

        public override DxHtmlElement FindElementById(string id) => _elements.FirstOrDefault(e => e.Id == id);
    }

    /// <summary>An element's inline style properties.</summary>
    public class DxHtmlElementStyle
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        public void SetProperty(string name, string value) => _properties[name] = value;

        public string GetProperty(string name) => _properties.TryGetValue(name, out var value) ? value : null;

        public void SetBackgroundColor(Color color) => SetProperty("background-color", ColorTranslator.ToHtml(color));

        public void SetForeColor(Color color) => SetProperty("color", ColorTranslator.ToHtml(color));

        public void SetBorderColor(Color color) => SetProperty("border-color", ColorTranslator.ToHtml(color));
    }

    public class DxHtmlElementEventArgs : EventArgs
    {
        public DxHtmlElementEventArgs(DxHtmlElement element) { Element = element; }

        public DxHtmlElement Element { get; }
        public string ElementId => Element?.Id;
        public bool Handled { get; set; }
        public bool SuppressOwnerEvent { get; set; }
    }

    public class DxHtmlElementMouseEventArgs : DxHtmlElementEventArgs
    {
        public DxHtmlElementMouseEventArgs(DxHtmlElement element, MouseEventArgs mouse) : base(element) { MouseArgs = mouse; }

        public MouseEventArgs MouseArgs { get; }
        public MouseButtons MouseButton => MouseArgs?.Button ?? MouseButtons.None;
        public MouseButtons Button => MouseButton;

        public bool HasClassName(string name) => Element?.HasClass(name) == true;

        /// <summary>Whether the element, or one of its parents when asked, has the class.</summary>
        public bool HasClassName(string name, bool checkParents)
        {
            // ParentElement is never set in this stub, so only the element itself is checked;
            // DevExpress walks the real parents.
            for (var e = Element; e != null; e = checkParents ? e.ParentElement : null)
                if (e.HasClass(name)) return true;
            return false;
        }
        public int X => MouseArgs?.X ?? 0;
        public int Y => MouseArgs?.Y ?? 0;
        public Point Location => new Point(X, Y);
        public bool Bubbles { get; set; } = true;
        public bool CanBubble => Bubbles;

        public bool IsElementOrChild(string id) => Element?.Id == id;
    }

    public delegate void DxHtmlElementMouseEventHandler(object sender, DxHtmlElementMouseEventArgs e);
}

namespace DevExpress.XtraEditors
{
    using DevExpress.Utils;
    using DevExpress.Utils.Html;

    /// <summary>Shows its template's text, bound to the data context; elements are found by id.</summary>
    public class HtmlContentControl : XtraScrollableControl
    {
        private object _dataContext;
        private List<DxHtmlElement> _elements = new List<DxHtmlElement>();
        private string _renderedTemplate;

        public HtmlContentControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public HtmlTemplate HtmlTemplate { get; } = new HtmlTemplate();
        public SvgImageCollection HtmlImages { get; set; }
        public bool AllowFocus { get; set; } = true;
        public ToolTipController ToolTipController { get; set; }

        public object DataContext
        {
            get => _dataContext;
            set { _dataContext = value; RefreshDataContext(); }
        }

        public event DxHtmlElementMouseEventHandler ElementMouseClick;
        public event DxHtmlElementMouseEventHandler ElementMouseDown;
        public event DxHtmlElementMouseEventHandler ElementMouseUp;
        public event DxHtmlElementMouseEventHandler ElementMouseOver;
        public event DxHtmlElementMouseEventHandler ElementMouseOut;
        public event DxHtmlElementMouseEventHandler ElementMouseMove;
        public event DxHtmlElementMouseEventHandler ElementDoubleClick;

        private List<DxHtmlElement> Elements
        {
            get
            {
                if (_renderedTemplate != HtmlTemplate.Template) { _elements = HtmlTemplate.ParseElements(); _renderedTemplate = HtmlTemplate.Template; }
                return _elements;
            }
        }

        public DxHtmlElement FindElementById(string id) => Elements.FirstOrDefault(e => e.Id == id);

        public DxHtmlElement[] FindElementsByClass(string className) => Elements.Where(e => e.HasClass(className)).ToArray();

        public void RefreshDataContext() => Invalidate();

        /// <summary>The value of a field of the data context, by property name.</summary>
        private object Lookup(string field)
        {
            if (_dataContext == null) return null;
            var property = TypeDescriptor.GetProperties(_dataContext).Find(field, true);
            return property?.GetValue(_dataContext);
        }

        /// <summary>
        /// Hidden, InnerText and Style set on elements are ignored when painting here, unlike
        /// DevExpress, which renders them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var text = HtmlTemplate.RenderText(Lookup);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        /// <summary>A click goes to the element (with an id) that the template lists first; none without one.</summary>
        private DxHtmlElementMouseEventArgs Args(MouseEventArgs e) => new DxHtmlElementMouseEventArgs(Elements.FirstOrDefault(x => x.Id != null), e);

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); ElementMouseDown?.Invoke(this, Args(e)); }

        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); ElementMouseUp?.Invoke(this, Args(e)); }

        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); ElementMouseClick?.Invoke(this, Args(e)); }

        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); ElementDoubleClick?.Invoke(this, Args(e)); }

        /// <summary>
        /// Raised once on entering the control, with that same first element, unlike DevExpress,
        /// which raises it for each element the pointer enters.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); ElementMouseOver?.Invoke(this, Args(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0))); }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); ElementMouseOut?.Invoke(this, Args(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0))); }

        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); ElementMouseMove?.Invoke(this, Args(e)); }
    }
}
