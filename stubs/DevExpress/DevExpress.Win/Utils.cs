// Stand-in for DevExpress.Utils (appearances, tool tips, the flyout panel, transitions, SVG images,
// image URIs, mouse arguments, popup menus, drawing states), DevExpress.LookAndFeel and DevExpress.Skins:
// only what the desktop parts call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum ToolTipIconType { None, Information, Question, Warning, Error }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>How a value is turned into text: a .NET format string of the given kind.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object value) => value is System.IFormattable f && !string.IsNullOrEmpty(FormatString) ? f.ToString(FormatString, null) : value?.ToString() ?? "";
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class TextOptions
    {
        private readonly Action _changed;
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;

        internal TextOptions(Action changed) { _changed = changed; }

        public HorzAlignment HAlignment { get => _hAlignment; set { _hAlignment = value; _changed(); } }
        public Trimming Trimming { get; set; }
        public WordWrap WordWrap { get; set; }
        public VertAlignment VAlignment { get => _vAlignment; set { _vAlignment = value; _changed(); } }

        /// <summary>The WinForms alignment for these options (near and top when unset).</summary>
        internal ContentAlignment ToContentAlignment()
        {
            int column = _hAlignment == HorzAlignment.Center ? 1 : _hAlignment == HorzAlignment.Far ? 2 : 0;
            int row = _vAlignment == VertAlignment.Center ? 1 : _vAlignment == VertAlignment.Bottom ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>Colours, font and text alignment of a part of a control; the owner applies them on Changed.</summary>
    public class AppearanceObject
    {
        private Color _backColor, _foreColor, _borderColor;
        private Font _font;
        private FontStyle _fontStyleDelta;

        public AppearanceObject() { TextOptions = new TextOptions(OnChanged); }

        /// <summary>A copy of another appearance's settings.</summary>
        public AppearanceObject(AppearanceObject source) : this()
        {
            _backColor = source._backColor; _foreColor = source._foreColor; _borderColor = source._borderColor;
            _font = source._font; _fontStyleDelta = source._fontStyleDelta;
        }

        public event EventHandler Changed;

        public Color BackColor { get => _backColor; set { _backColor = value; OnChanged(); } }
        public Color ForeColor { get => _foreColor; set { _foreColor = value; OnChanged(); } }
        public Color BorderColor { get => _borderColor; set { _borderColor = value; OnChanged(); } }
        public Font Font { get => _font; set { _font = value; OnChanged(); } }
        public FontStyle FontStyleDelta { get => _fontStyleDelta; set { _fontStyleDelta = value; OnChanged(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }

        /// <summary>The font to draw with: the set font, or the given one with FontStyleDelta added.</summary>
        internal Font GetFont(Font baseFont)
        {
            if (_font != null) return _font;
            return _fontStyleDelta == FontStyle.Regular ? baseFont : new Font(baseFont, baseFont.Style | _fontStyleDelta);
        }

        /// <summary>Draws the text in the bounds with this appearance's font and colour (black when unset).</summary>
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(_foreColor.IsEmpty ? Color.Black : _foreColor))
                cache.Graphics.DrawString(text, GetFont(Control.DefaultFont), brush, bounds);
        }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Fills the bounds with the back colour, if one is set.</summary>
        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            if (!BackColor.IsEmpty) cache.FillRectangle(cache.GetSolidBrush(BackColor), bounds);
        }

        /// <summary>The text layout of the text options: horizontal and vertical alignment.</summary>
        public StringFormat GetStringFormat()
        {
            StringAlignment Align(int near, int center, int far, int value) =>
                value == center ? StringAlignment.Center : value == far ? StringAlignment.Far : StringAlignment.Near;
            return new StringFormat
            {
                Alignment = Align((int)HorzAlignment.Near, (int)HorzAlignment.Center, (int)HorzAlignment.Far, (int)TextOptions.HAlignment),
                LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
                    : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center,
            };
        }

        /// <summary>A brush of the fore colour (the control text colour when none is set).</summary>
        public Brush GetForeBrush(Drawing.GraphicsCache cache) => cache.GetSolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor);

        /// <summary>Clears the colours, the font and the options back to the defaults.</summary>
        public void Reset()
        {
            _backColor = _foreColor = _borderColor = Color.Empty;
            _font = null;
            _fontStyleDelta = FontStyle.Regular;
            Options.UseBackColor = Options.UseForeColor = Options.UseBorderColor = Options.UseFont = false;
            OnChanged();
        }
    }

    /// <summary>The name of one of DevExpress's built-in images; the stand-in keeps the name and draws no image.</summary>
    public class DxImageUri
    {
        public DxImageUri(string uri) { Uri = uri; }

        public string Uri { get; }

        public override string ToString() => Uri;
    }

    /// <summary>Mouse arguments with a Handled flag that handlers set to say they dealt with the event.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { }

        public bool Handled { get; set; }

        /// <summary>The arguments themselves when the control raised DXMouseEventArgs, else a wrapper.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e);
    }

    /// <summary>Tool tips with a title and an icon type, shown through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Dictionary<Control, string> _titles = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();

        public ToolTipController() { }

        public ToolTipController(IContainer container) { container?.Add(this); }

        /// <summary>The controller of controls that name none.</summary>
        public static ToolTipController DefaultController { get; } = new ToolTipController();

        /// <summary>Raised before a super tip shows; handlers may change or empty it.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        /// <summary>Raised to ask what a control shows at a point.</summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int AutoPopDelay { get => _toolTip.AutoPopDelay; set => _toolTip.AutoPopDelay = value; }
        public int InitialDelay { get => _toolTip.InitialDelay; set => _toolTip.InitialDelay = value; }
        public bool AllowHtmlText { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Shows a super tip on a control: its text items, after BeforeShow had its say.</summary>
        public void ShowHint(SuperToolTip superTip, Control control)
        {
            var args = new ToolTipControllerShowEventArgs { SuperTip = superTip, SelectedControl = control };
            BeforeShow?.Invoke(this, args);
            var lines = new List<string>();
            foreach (var item in args.SuperTip.Items)
                if (item is ToolTipItem tip && !tip.IsEmpty) lines.Add(tip.Text);
            _toolTip.Show(string.Join(Environment.NewLine, lines), control);
        }

        /// <summary>Asks the GetActiveObjectInfo handlers what to show at a point of a control, and shows it.</summary>
        public void ShowActiveObjectInfo(Control control, Point position)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info?.SuperTip != null) ShowHint(args.Info.SuperTip, control);
            else if (args.Info?.Text != null) _toolTip.Show(args.Info.Text, control, position);
        }

        public void HideHint() { }

        public void SetTitle(Control control, string title) { _titles[control] = title; Update(control); }

        public void SetToolTip(Control control, string text) { _texts[control] = text; Update(control); }

        /// <summary>The WinForms tool tip has one icon for all controls, so the type is not drawn.</summary>
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }

        private void Update(Control control)
        {
            _titles.TryGetValue(control, out var title);
            _texts.TryGetValue(control, out var text);
            _toolTip.SetToolTip(control, string.IsNullOrEmpty(title) ? text : title + Environment.NewLine + text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class FlyoutPanelBeakOptions
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public bool CloseOnOuterClick { get; set; } = true;
    }

    /// <summary>The form a flyout panel shows in; the stand-in shows the panel on its owner, so there is none.</summary>
    public class FlyoutPanelState
    {
        public Form Form { get; internal set; }
        public bool IsActive { get; internal set; }
    }

    public class FlyoutPanelBeforeHideEventArgs : CancelEventArgs
    {
        public PopupCloseMode CloseMode { get; set; }
    }

    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }

    public delegate void FlyoutPanelBeforeHideEventHandler(object sender, FlyoutPanelBeforeHideEventArgs e);

    /// <summary>The content area of a flyout panel.</summary>
    public class FlyoutPanelControl : XtraEditors.PanelControl
    {
        public FlyoutPanel FlyoutPanel { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; }
    }

    public class FlyoutPanelOptions
    {
        public bool CloseOnOuterClick { get; set; } = true;
        public int HorzIndent { get; set; }
        public int VertIndent { get; set; }
        public Win.PopupToolWindowAnchor AnchorType { get; set; }
        public Win.PopupToolWindowAnimation AnimationType { get; set; }
        public Point Location { get; set; }
        public bool CloseOnHidingOwner { get; set; } = true;
    }

    /// <summary>A panel that pops up over its owner control (at the anchor) and hides again.</summary>
    public class FlyoutPanel : UserControl, ISupportInitialize
    {
        public FlyoutPanel()
        {
            Visible = false;
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public FlyoutPanelBeakOptions OptionsBeakPanel { get; } = new FlyoutPanelBeakOptions();
        public FlyoutPanelState FlyoutPanelState { get; } = new FlyoutPanelState();
        public Control OwnerControl { get; set; }

        /// <summary>Raised before the panel hides; a handler may cancel.</summary>
        public event FlyoutPanelBeforeHideEventHandler BeforeHide;
        public event EventHandler Shown;

        public void ShowPopup(bool animated) { ShowPopup(); Shown?.Invoke(this, EventArgs.Empty); }

        public void HidePopup(bool animated)
        {
            var args = new FlyoutPanelBeforeHideEventArgs();
            BeforeHide?.Invoke(this, args);
            if (!args.Cancel && OnBeforeHide(args)) HidePopup();
        }

        public void ShowPopup()
        {
            if (OwnerControl != null && Parent != OwnerControl) OwnerControl.Controls.Add(this);
            if (Parent != null)
            {
                var area = Parent.ClientRectangle;
                int x = area.Left + (area.Width - Width) / 2;
                switch (Options.AnchorType)
                {
                    case Win.PopupToolWindowAnchor.Bottom: Location = new Point(x, area.Bottom - Height); break;
                    case Win.PopupToolWindowAnchor.Center: Location = new Point(x, area.Top + (area.Height - Height) / 2); break;
                    default: Location = new Point(x, area.Top); break;
                }
            }
            BorderStyle = BorderStyle.FixedSingle;
            Visible = true;
            BringToFront();
        }

        public void HidePopup() => Visible = false;

        /// <summary>Whether the panel is shown as a popup.</summary>
        public bool IsPopupOpen => Visible;

        /// <summary>Asked before the panel hides; false keeps it shown.</summary>
        protected virtual bool OnBeforeHide(CancelEventArgs e) => !e.Cancel;

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class BaseToolTipItem
    {
    }

    /// <summary>A line of a super tip.</summary>
    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
        public bool IsEmpty => string.IsNullOrEmpty(Text) && Image == null;
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : System.Collections.CollectionBase
    {
        public BaseToolTipItem this[int index] => (BaseToolTipItem)List[index];

        public void Add(BaseToolTipItem item) => List.Add(item);
    }

    /// <summary>A tool tip made of a title, lines and separators.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public bool AllowHtmlText { get; set; }

        public ToolTipTitleItem Add(string text) { var item = new ToolTipTitleItem { Text = text }; Items.Add(item); return item; }

        public void Setup(SuperToolTipSetupArgs args)
        {
            if (!string.IsNullOrEmpty(args.Title.Text)) Items.Add(new ToolTipTitleItem { Text = args.Title.Text });
            if (!string.IsNullOrEmpty(args.Contents.Text)) Items.Add(new ToolTipItem { Text = args.Contents.Text });
        }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipItem Title { get; } = new ToolTipItem();
        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public SuperToolTip SuperTip { get; set; }
        public Control SelectedControl { get; set; }
        public string ToolTip { get; set; }
        public string Title { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>What a tool tip shows for an object of a control.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }

        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }

        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public Point ToolTipPosition { get; set; }
        public bool ImmediateToolTip { get; set; }
        public ToolTipIconType IconType { get; set; }
        public bool AllowHtmlText { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }

        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Something that a behaviour manager attaches to a control or view.</summary>
    public abstract class Behavior : IDisposable
    {
        /// <summary>The control or view it is attached to.</summary>
        public object Owner { get; private set; }

        internal void Attach(object owner) { Owner = owner; OnAttach(); }

        protected virtual void OnAttach() { }

        protected virtual void OnDetach() { }

        public void Dispose() => OnDetach();
    }

    /// <summary>Attaches behaviours to controls and views, and lists those attached.</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private readonly List<Behavior> _behaviors = new List<Behavior>();

        public BehaviorManager() { }

        public BehaviorManager(IContainer container) { container?.Add(this); }

        public Behavior[] GetBehaviors(object owner) => _behaviors.FindAll(b => ReferenceEquals(b.Owner, owner)).ToArray();

        /// <summary>Creates a behaviour of the type, lets the setup configure it, and attaches it.</summary>
        public T Attach<T>(object owner, Action<T> setup = null) where T : Behavior, new()
        {
            var behavior = new T();
            setup?.Invoke(behavior);
            behavior.Attach(owner);
            _behaviors.Add(behavior);
            return behavior;
        }

        public void Detach(object owner)
        {
            foreach (var behavior in GetBehaviors(owner)) { behavior.Dispose(); _behaviors.Remove(behavior); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var behavior in _behaviors) behavior.Dispose();
            _behaviors.Clear();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.DragDrop
{
    using DevExpress.Utils.Behaviors;

    public enum InsertType { None, Before, After, AsChild }

    [Flags]
    public enum DragDropActions { None = 0, Copy = 1, Move = 2, Link = 4, All = 7 }

    public class DragDropBehaviorProperties
    {
        public bool AllowDrop { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool InsertIndicatorVisible { get; set; } = true;
        public bool PreviewVisible { get; set; } = true;
    }

    public class DragDropEventArgs : EventArgs
    {
        public object Source { get; internal set; }
        public object Target { get; internal set; }
        public object Data { get; internal set; }
        public Point Location { get; internal set; }
        public InsertType InsertType { get; internal set; } = InsertType.After;
        public DragDropActions Action { get; set; } = DragDropActions.Move;
        public Keys KeyState { get; internal set; }
        public bool Handled { get; set; }
    }

    public class DragOverEventArgs : DragDropEventArgs
    {
        public bool AllowDrop { get; set; } = true;
    }

    public class DragEnterEventArgs : DragOverEventArgs
    {
    }

    /// <summary>The payload of a drag between views: where it starts and the rows dragged.</summary>
    internal class DragPayload
    {
        public object Source;
        public object Data;
    }

    /// <summary>Dragging rows out of a view and dropping them on a view: the view's grid starts a WinForms
    /// drag with the selected rows, and a drop raises DragDrop with the target, the point and the rows.</summary>
    public class DragDropBehavior : Behavior
    {
        private Control _control;
        private Point _downPoint;

        public DragDropBehaviorProperties Properties { get; } = new DragDropBehaviorProperties();

        public event EventHandler<DragEnterEventArgs> DragEnter;
        public event EventHandler<DragOverEventArgs> DragOver;
        public event EventHandler<DragDropEventArgs> DragDrop;

        /// <summary>The control of the view (its grid) or the control itself.</summary>
        private static Control ControlOf(object owner) =>
            owner as Control ?? owner?.GetType().GetProperty("GridControl")?.GetValue(owner) as Control;

        protected override void OnAttach()
        {
            _control = ControlOf(Owner);
            if (_control == null) return;
            _control.AllowDrop = Properties.AllowDrop;
            _control.MouseDown += OnMouseDown;
            _control.MouseMove += OnMouseMove;
            _control.DragEnter += OnDragEnter;
            _control.DragOver += OnDragOver;
            _control.DragDrop += OnDragDrop;
        }

        protected override void OnDetach()
        {
            if (_control == null) return;
            _control.MouseDown -= OnMouseDown;
            _control.MouseMove -= OnMouseMove;
            _control.DragEnter -= OnDragEnter;
            _control.DragOver -= OnDragOver;
            _control.DragDrop -= OnDragDrop;
            _control = null;
        }

        private void OnMouseDown(object sender, MouseEventArgs e) => _downPoint = e.Location;

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!Properties.AllowDrag || e.Button != MouseButtons.Left) return;
            var size = SystemInformation.DragSize;
            if (Math.Abs(e.X - _downPoint.X) < size.Width && Math.Abs(e.Y - _downPoint.Y) < size.Height) return;
            var rows = (Owner?.GetType().GetMethod("GetSelectedRows")?.Invoke(Owner, null) as int[]) ?? new int[0];
            if (rows.Length == 0 && _control is DataGridView grid && grid.HitTest(_downPoint.X, _downPoint.Y).RowIndex is int row && row >= 0) rows = new[] { row };
            if (rows.Length == 0) return;
            _control.DoDragDrop(new DataObject(typeof(DragPayload).FullName, new DragPayload { Source = Owner, Data = rows }), DragDropEffects.Move | DragDropEffects.Copy);
        }

        private T Args<T>(DragEventArgs e) where T : DragDropEventArgs, new()
        {
            var payload = e.Data?.GetData(typeof(DragPayload).FullName) as DragPayload;
            var point = _control.PointToClient(new Point(e.X, e.Y));
            int row = _control is DataGridView grid ? grid.HitTest(point.X, point.Y).RowIndex : -1;
            var args = new T { Source = payload?.Source, Target = Owner, Data = payload?.Data ?? e.Data, Location = point, KeyState = (Keys)e.KeyState };
            if (row >= 0 && _control is DataGridView g && g.Rows[row].Height > 0)
            {
                var cell = g.GetRowDisplayRectangle(row, false);
                args.InsertType = point.Y < cell.Top + cell.Height / 2 ? InsertType.Before : InsertType.After;
            }
            return args;
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            var args = Args<DragEnterEventArgs>(e);
            args.AllowDrop = Properties.AllowDrop;
            DragEnter?.Invoke(this, args);
            e.Effect = args.AllowDrop && args.Action != DragDropActions.None ? (args.Action == DragDropActions.Copy ? DragDropEffects.Copy : DragDropEffects.Move) : DragDropEffects.None;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            var args = Args<DragOverEventArgs>(e);
            args.AllowDrop = Properties.AllowDrop;
            DragOver?.Invoke(this, args);
            e.Effect = args.AllowDrop && args.Action != DragDropActions.None ? (args.Action == DragDropActions.Copy ? DragDropEffects.Copy : DragDropEffects.Move) : DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (!Properties.AllowDrop) return;
            DragDrop?.Invoke(this, Args<DragDropEventArgs>(e));
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Hot, Pressed, Disabled, Selected }

    /// <summary>Cached GDI objects; the stand-in caches none, so a purge has nothing to free.</summary>
    public static class ResourceCache
    {
        public static class GDIFontHandle
        {
            public static void Purge() { }
        }
    }

    /// <summary>The graphics a custom-draw handler paints on.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; }

        /// <summary>A brush of the colour, kept until the cache is disposed.</summary>
        public Brush GetSolidBrush(Color color)
        {
            if (!_brushes.TryGetValue(color, out var brush)) _brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public void FillRectangle(Brush brush, Rectangle rectangle) => Graphics.FillRectangle(brush, rectangle);

        public void FillRectangle(Color color, Rectangle rectangle) => Graphics.FillRectangle(GetSolidBrush(color), rectangle);

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds) => Graphics.DrawString(text, font, brush, bounds);

        public void Dispose()
        {
            foreach (var brush in _brushes.Values) brush.Dispose();
            _brushes.Clear();
        }
    }

    /// <summary>Where and in which state an element is drawn.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }

        /// <summary>The cache a painter draws with.</summary>
        public GraphicsCache Cache { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click = click; }

        public string Caption { get; set; }
        public EventHandler Click { get; }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>A context menu's items, shown through a WinForms ContextMenuStrip.</summary>
    public class DXPopupMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        internal void Show(Control control, Point location)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
            {
                var menuItem = item;
                strip.Items.Add(menuItem.Caption, null, (s, e) => menuItem.Click?.Invoke(control, EventArgs.Empty));
            }
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, location);
        }
    }
}

namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, Top, Bottom, Center, Left, Right, TopLeft, TopRight }

    public enum PopupToolWindowAnimation { None, Slide, Fade }
}

namespace DevExpress.Utils.Animation
{
    /// <summary>Switches content without animation: IsTransition is true between Start and End.</summary>
    public class TransitionManager : Component
    {
        private Control _control;

        public TransitionManager() { }

        public TransitionManager(IContainer container) { container?.Add(this); }

        public bool ShowWaitingIndicator { get; set; }
        public bool IsTransition { get; private set; }

        public void StartTransition(Control control)
        {
            _control = control;
            IsTransition = true;
            control.SuspendLayout();
        }

        public void EndTransition()
        {
            IsTransition = false;
            _control?.ResumeLayout(true);
            _control = null;
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image kept as its bytes (resources create it from a stream); it is not rendered.</summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Data = copy.ToArray();
            }
        }

        public byte[] Data { get; }

        public static SvgImage FromStream(Stream stream) => new SvgImage(stream);

        /// <summary>An image read from the bytes of an SVG file (as an embedded resource gives them).</summary>
        public static implicit operator SvgImage(byte[] data) => data == null ? null : new SvgImage(new MemoryStream(data));

        /// <summary>Writes the image's SVG text to the stream.</summary>
        public void Save(Stream stream) => stream.Write(Data, 0, Data.Length);

        public static SvgImage FromFile(string path) { using (var stream = File.OpenRead(path)) return new SvgImage(stream); }

        public SvgImage Clone() => new SvgImage(new MemoryStream(Data));

        /// <summary>A copy whose elements' attributes the action may change; attribute names are given capitalized (Fill, Stroke).</summary>
        public SvgImage Clone(Action<SvgElement, Dictionary<string, string>> changeAttributes)
        {
            var document = System.Xml.Linq.XDocument.Load(new MemoryStream(Data));
            foreach (var element in document.Descendants())
            {
                var attributes = new Dictionary<string, string>();
                foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
                    attributes[char.ToUpperInvariant(attribute.Name.LocalName[0]) + attribute.Name.LocalName.Substring(1)] = attribute.Value;
                changeAttributes(new SvgElement((string)element.Attribute("id"), element.Name.LocalName), attributes);
                foreach (var pair in attributes)
                    element.SetAttributeValue(char.ToLowerInvariant(pair.Key[0]) + pair.Key.Substring(1), pair.Value);
            }
            var copy = new MemoryStream();
            document.Save(copy);
            copy.Position = 0;
            return new SvgImage(copy);
        }
    }

    /// <summary>An element of an SVG image: its id and tag name.</summary>
    public class SvgElement
    {
        public SvgElement(string id, string name) { Id = id; Name = name; }

        public string Id { get; }
        public string Name { get; }
    }

    /// <summary>Draws an SVG image at a size. SVG is not rendered by the stand-in: the bitmap is transparent.</summary>
    public class SvgBitmap
    {
        public SvgBitmap(SvgImage image) { Image = image; }

        public SvgImage Image { get; }

        public static SvgBitmap Create(SvgImage image) => new SvgBitmap(image);

        public Image Render(Size size, SvgPalette paletteProvider) => new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));

        public Image Render(Size size, SvgPalette paletteProvider, DefaultBoolean useCache, DefaultBoolean smoothing) => Render(size, paletteProvider);
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A named colour of a palette.</summary>
    public class SvgColor
    {
        public SvgColor(string name, Color value) { Name = name; Value = value; }

        public string Name { get; }
        public Color Value { get; set; }
    }

    /// <summary>The named colours that a skin's images and elements are drawn with.</summary>
    public class SvgPalette
    {
        public List<SvgColor> Colors { get; } = new List<SvgColor>();

        public SvgColor this[string name] => Colors.Find(c => c.Name == name);

        /// <summary>Takes the colours of another palette in place of its own.</summary>
        public void SetCustomPalette(SvgPalette palette, bool raiseChanged)
        {
            if (ReferenceEquals(palette, this)) return;
            Colors.Clear();
            Colors.AddRange(palette.Colors);
        }
    }
}

namespace DevExpress.Utils
{
    using DevExpress.Utils.Svg;

    /// <summary>Images by name and by index, for controls and HTML templates.</summary>
    public class SvgImageCollection : Component, IEnumerable<SvgImage>, ISupportInitialize
    {
        private readonly List<KeyValuePair<string, SvgImage>> _images = new List<KeyValuePair<string, SvgImage>>();

        public SvgImageCollection() { }

        public SvgImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public int Count => _images.Count;
        public SvgImage this[int index] => _images[index].Value;
        public SvgImage this[string name] => _images.Find(i => i.Key == name).Value;

        public void Add(string name, SvgImage image) => _images.Add(new KeyValuePair<string, SvgImage>(name, image));

        /// <summary>Resource names are "name" or "assembly;name": the image is kept under its name with no image data.</summary>
        public void Add(string name, string resourceUri) => _images.Add(new KeyValuePair<string, SvgImage>(name, null));

        public bool ContainsKey(string name) => _images.Exists(i => i.Key == name);

        public int IndexOf(string name) => _images.FindIndex(i => i.Key == name);

        public int IndexOf(SvgImage image) => _images.FindIndex(i => i.Value == image);

        public Image GetImage(int index) => null;

        public void BeginInit() { }

        public void EndInit() { }

        public Image GetImage(string name) => null;

        public IEnumerator<SvgImage> GetEnumerator() { foreach (var image in _images) yield return image.Value; }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        /// <summary>The application's look and feel, which controls follow unless they name their own.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        /// <summary>Raised when the skin or its palette changes.</summary>
        public event EventHandler StyleChanged;

        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public UserLookAndFeel ParentLookAndFeel { get; set; }

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            OnStyleChanged();
        }

        internal void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Tells everything that follows the default look and feel to repaint.</summary>
        public static void ForceDefaultLookAndFeelChanged() => UserLookAndFeel.Default.OnStyleChanged();
    }
}

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private readonly List<System.Reflection.Assembly> _assemblies = new List<System.Reflection.Assembly>();

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>Skins are not drawn by the stand-in: the assembly that would hold them is kept.</summary>
        public void RegisterAssembly(System.Reflection.Assembly assembly) => _assemblies.Add(assembly);
    }

    public class SvgPaletteCollection
    {
        private readonly Dictionary<string, Utils.Svg.SvgPalette> _palettes = new Dictionary<string, Utils.Svg.SvgPalette>();

        /// <summary>A palette by name; one not yet known starts with no colours.</summary>
        public Utils.Svg.SvgPalette this[string name]
        {
            get
            {
                if (!_palettes.TryGetValue(name, out var palette)) _palettes[name] = palette = new Utils.Svg.SvgPalette();
                return palette;
            }
        }
    }

    /// <summary>A skin's palettes: the default one and the named custom ones.</summary>
    public class Skin
    {
        public const string DefaultSkinPaletteName = "DefaultSkinPalette";

        public Skin(string name) { Name = name; }

        public string Name { get; }
        public SvgPaletteCollection SvgPalettes { get; } = new SvgPaletteCollection();
        public SvgPaletteCollection CustomSvgPalettes { get; } = new SvgPaletteCollection();
    }

    public static class CommonSkins
    {
        private static readonly Dictionary<string, Skin> Skins = new Dictionary<string, Skin>();

        /// <summary>The skin that a look and feel names (one per name).</summary>
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            var name = lookAndFeel.SkinName ?? string.Empty;
            if (!Skins.TryGetValue(name, out var skin)) Skins[name] = skin = new Skin(name);
            return skin;
        }
    }
}

namespace DevExpress.Mvvm
{
    public enum MessageButton { OK, OKCancel, YesNoCancel, YesNo }

    public enum MessageResult { None, OK, Cancel, Yes, No }
}

namespace DevExpress.Utils.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>The control's descendants (children first, depth first) that match.</summary>
        public static IEnumerable<Control> CollectControls(this Control control, Func<Control, bool> match)
        {
            foreach (Control child in control.Controls)
            {
                if (match(child)) yield return child;
                foreach (var inner in child.CollectControls(match)) yield return inner;
            }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>The category a property is listed under in a designer.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DXCategoryAttribute : CategoryAttribute
    {
        public DXCategoryAttribute(string category) : base(category) { }
    }

    public static class MouseButtonsExtensions
    {
        public static bool HasLeft(this MouseButtons buttons) => (buttons & MouseButtons.Left) != 0;

        public static bool HasRight(this MouseButtons buttons) => (buttons & MouseButtons.Right) != 0;
    }

    /// <summary>An appearance that a designer serializes.</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public enum ToolTipAnchor { Default, Cursor, Object }

    public enum Locations { Default, Left, Top, Right, Bottom }

    /// <summary>A key combination shown beside a command.</summary>
    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }

        public Keys Key { get; }

        public override string ToString() => Key == Keys.None ? "" : new KeysConverter().ConvertToString(Key);
    }

    /// <summary>Images kept by index and name.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly List<KeyValuePair<string, Image>> _images = new List<KeyValuePair<string, Image>>();

        public ImageCollection() { }

        public ImageCollection(IContainer container) { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionStreamer ImageStream { get; set; }
        public ImageCollectionImages Images => new ImageCollectionImages(_images);

        public void AddImage(Image image) => _images.Add(new KeyValuePair<string, Image>(null, image));

        public void AddImage(Image image, string name) => _images.Add(new KeyValuePair<string, Image>(name, image));

        public void InsertImage(Image image, string name, Type resourceType, string resourceName, int index) => _images.Insert(Math.Min(index, _images.Count), new KeyValuePair<string, Image>(name, image));

        public void InsertGalleryImage(string name, string resourceName, Image image, int index) => InsertImage(image, name, null, resourceName, index);

        public Image GetImage(int index) => index >= 0 && index < _images.Count ? _images[index].Value : null;

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>The images of an image collection, with their names.</summary>
    public class ImageCollectionImages
    {
        private readonly List<KeyValuePair<string, Image>> _images;

        internal ImageCollectionImages(List<KeyValuePair<string, Image>> images) { _images = images; }

        public int Count => _images.Count;
        public Image this[int index] => _images[index].Value;
        public Image this[string name] => _images.Find(i => i.Key == name).Value;

        public void SetKeyName(int index, string name) { if (index >= 0 && index < _images.Count) _images[index] = new KeyValuePair<string, Image>(name, _images[index].Value); }
    }

    /// <summary>The serialized images of an image collection (from a designer's resources).</summary>
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IComponent owner) { }
    }

    public enum ContextItemVisibility { Auto, Visible, Hidden }

    public enum ContextItemPanel { Center, Top, Bottom, Left, Right }

    public enum ContextItemPosition { Center, Near, Far }

    public class ContextItemAlignmentOptions
    {
        public ContextItemPanel Panel { get; set; }
        public ContextItemPosition Position { get; set; }
    }

    /// <summary>An element shown over an item (a tile) of a view.</summary>
    public class ContextItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public Guid Id { get; set; }
        public ContextItemVisibility Visibility { get; set; }
        public ContextItemAlignmentOptions AlignmentOptions { get; } = new ContextItemAlignmentOptions();
        public AppearanceObject AppearanceNormal { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHover { get; } = new AppearanceObject();
        public Image Glyph { get; set; }
        public ContextItemImageOptions ImageOptions { get; } = new ContextItemImageOptions();
        public bool Enabled { get; set; } = true;
        public Size Size { get; set; }
        public Padding Padding { get; set; }
    }

    public class ContextItemImageOptions
    {
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public Image Image { get; set; }
    }

    public class ContextItemImageOptionsCollection
    {
        public ContextItemImageOptions ItemNormal { get; } = new ContextItemImageOptions();
        public ContextItemImageOptions ItemHovered { get; } = new ContextItemImageOptions();
    }

    public class ContextButton : ContextItem
    {
        public ContextItemImageOptionsCollection ImageOptionsCollection { get; } = new ContextItemImageOptionsCollection();
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class ContextItemCollection : Collection<ContextItem>
    {
        public ContextItemCollection() { }

        public ContextItemCollection(object owner) { Owner = owner; }

        public object Owner { get; }
        public ContextItemCollectionOptions Options { get; set; } = new ContextItemCollectionOptions();

        public ContextItem this[string name] => this.FirstOrDefault(i => i.Name == name);

        public void AddRange(ContextItem[] items) { foreach (var item in items) Add(item); }
    }

    public class ContextItemCollectionOptions
    {
        public ContextItemCollectionOptions() { }

        public ContextItemCollectionOptions(object owner) { Owner = owner; }

        public object Owner { get; }
        public ContextAnimationType AnimationType { get; set; }
        public Padding TopPanelPadding { get; set; }
        public Color TopPanelColor { get; set; }
        public Color BottomPanelColor { get; set; }
        public int Indent { get; set; }
    }

    public enum ContextAnimationType { Default, None, OpacityAnimation, OutAnimation }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Draws an object from its layout; the base draws nothing.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }

        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            if (painter == null || e == null) return;
            e.Cache = cache;
            painter.DrawObject(e);
        }
    }

    /// <summary>An element drawn inside another (a header's sort or filter glyph): its painter and layout.</summary>
    public class DrawElementInfo
    {
        public bool Visible { get; set; } = true;
        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
    }

    /// <summary>The layout of a header: its caption and the elements drawn inside it.</summary>
    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }
        public Collection<DrawElementInfo> InnerElements { get; } = new Collection<DrawElementInfo>();
    }

    public class HeaderObjectPainter : ObjectPainter
    {
        /// <summary>Draws the caption in the bounds with the font, brush and text layout given.</summary>
        public void DrawCaption(ObjectInfoArgs info, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format) =>
            info.Cache.Graphics.DrawString(caption ?? "", font ?? SystemFonts.DefaultFont, brush, bounds, format);
    }
}
