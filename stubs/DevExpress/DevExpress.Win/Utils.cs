// Stand-in for DevExpress.Utils (appearances, tool tips, the flyout panel, transitions, SVG images,
// image URIs, mouse arguments, popup menus, drawing states), DevExpress.LookAndFeel and DevExpress.Skins:
// only what the desktop parts call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum ToolTipIconType { None, Information, Question, Warning, Error }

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

    public class FlyoutPanelOptions
    {
        public Win.PopupToolWindowAnchor AnchorType { get; set; }
    }

    /// <summary>A panel that pops up over its owner control (at the anchor) and hides again.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        public FlyoutPanel()
        {
            Visible = false;
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FlyoutPanelOptions Options { get; } = new FlyoutPanelOptions();
        public Control OwnerControl { get; set; }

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

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Attaches behaviours to controls; the stand-in attaches none.</summary>
    public class BehaviorManager : Component
    {
        public BehaviorManager() { }

        public BehaviorManager(IContainer container) { container?.Add(this); }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Hot, Pressed, Disabled, Selected }

    /// <summary>The graphics a custom-draw handler paints on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }

        public Graphics Graphics { get; }
    }

    /// <summary>Where and in which state an element is drawn.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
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
    public enum PopupToolWindowAnchor { Manual, Top, Bottom, Center }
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
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are not drawn by the stand-in; the namespace is imported by forms.</summary>
    public static class SkinManager
    {
    }
}
