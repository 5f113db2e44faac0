// Stand-in for DevExpress.XtraEditors (forms, dialogs, panels, split containers, labels, buttons, the
// calendar, the picture editor and editors with their repository items): only what the desktop parts call.
// Each editor derives from the matching WinForms control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        public static DefaultBoolean AllowDefaultSvgImages { get; set; }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);

        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>Shows a control in a modal dialog above a row of buttons.</summary>
    public static class XtraDialog
    {
        public static DialogResult Show(Control content, string caption, MessageBoxButtons buttons)
        {
            using (var form = new XtraForm { Text = caption, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false })
            {
                var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
                foreach (var result in ButtonResults(buttons))
                {
                    var button = new SimpleButton { Text = result.ToString(), DialogResult = result };
                    row.Controls.Add(button);
                }
                content.Dock = DockStyle.Fill;
                form.Controls.Add(content);
                form.Controls.Add(row);
                form.ClientSize = new Size(Math.Max(360, content.Width), content.Height + row.Height);
                return form.ShowDialog();
            }
        }

        private static DialogResult[] ButtonResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                default: return new[] { DialogResult.OK };
            }
        }
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        internal FormIconOptions(Form form) { _form = form; }

        public bool ShowIcon { get => _form.ShowIcon; set => _form.ShowIcon = value; }
    }

    public enum FormBorderEffect { Default, None, Shadow, Glow }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor || !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
        }

        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormBorderEffect FormBorderEffect { get; set; }

        /// <summary>Whether the caption shows a close button; WinForms shows it with the control box.</summary>
        public bool CloseBox { get; set; } = true;
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Marks what lays out and styles editors (the layout control).</summary>
    public interface IStyleController { }

    public enum ImageLocation { Default, TopCenter, MiddleLeft, MiddleCenter, MiddleRight, BottomCenter }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    public enum LineStyle { Solid, Dash, Dot }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public Utils.DxImageUri ImageUri { get; set; }
        public object Images { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => { if (Appearance.Options.UseBackColor || !Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar; children are laid out below the caption.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 23;

        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            AppearanceCaption.Changed += (s, e) => Invalidate();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public override Rectangle DisplayRectangle
        {
            get
            {
                var area = ClientRectangle;
                return new Rectangle(area.Left + 2, area.Top + CaptionHeight + 2, Math.Max(0, area.Width - 4), Math.Max(0, area.Height - CaptionHeight - 4));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bar = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.Control, bar);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.GetFont(Font), new Rectangle(6, 0, bar.Width - 6, bar.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
                if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new LabelAutoSizeMode AutoSizeMode { get; set; }
        public LabelLineOrientation LineOrientation { get; set; }
        public bool LineVisible { get; set; }
        public LineStyle LineStyle { get; set; }
        public Color LineColor { get; set; }
        public IStyleController StyleController { get; set; }
        public DefaultBoolean AllowHtmlString { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public ImageAlignToText ImageAlignToText { get; set; }
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton _button;

        internal SimpleButtonImageOptions(SimpleButton button) { _button = button; }

        public Image Image { get => _button.Image; set => _button.Image = value; }
        public ImageLocation Location { get => _button.ImageLocation; set => _button.ImageLocation = value; }
    }

    public class SimpleButton : Button
    {
        private ImageLocation _imageLocation;

        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
            Appearance.Changed += (s, e) =>
            {
                if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
                if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
                if (Appearance.Font != null) Font = Appearance.Font;
            };
        }

        public SimpleButtonImageOptions ImageOptions { get; }
        public IStyleController StyleController { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public ImageLocation ImageLocation
        {
            get => _imageLocation;
            set
            {
                _imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
                TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
            }
        }
    }

    /// <summary>Base of the text-box editors. The list editors (ComboBoxEdit, DateEdit) derive from their own WinForms controls.</summary>
    /// <summary>The text box inside a text editor.</summary>
    public class TextBoxMaskBox : TextBox
    {
    }

    /// <summary>What a search control filters.</summary>
    public interface ISearchControlClient
    {
        void ApplyFindFilter(string text);
    }

    /// <summary>A text editor whose text filters its client as it is typed.</summary>
    public class SearchControl : TextEdit
    {
        public SearchControl() { Properties = new RepositoryItemSearchControl(this); }

        public new RepositoryItemSearchControl Properties { get; }

        public object Client { get => Properties.Client; set => Properties.Client = value; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            (Client as ISearchControlClient)?.ApplyFindFilter(Text);
        }
    }

    public class BaseEdit : TextBox
    {
        public IStyleController StyleController { get; set; }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get; }

        /// <summary>A numeric mask lets only digits, a sign and editing keys through.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '-')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get; set; }

        /// <summary>The selected item; null clears the selection.</summary>
        public object EditValue
        {
            get => SelectedItem;
            set { if (value == null) SelectedIndex = -1; else SelectedItem = value; }
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Properties = new RepositoryItemDateEdit();
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties { get; }
        public IStyleController StyleController { get; set; }

        public DateTime DateTime { get => Value; set => Value = value; }

        public object EditValue { get => Value; set => Value = Convert.ToDateTime(value); }
    }

    /// <summary>A horizontal line between editors.</summary>
    public class SeparatorControl : Control
    {
        public SeparatorControl() { Height = 10; SetStyle(ControlStyles.ResizeRedraw, true); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new Repository.RepositoryItemCheckEdit(this); }

        public IStyleController StyleController { get; set; }
        public Repository.RepositoryItemCheckEdit Properties { get; }

        /// <summary>The checked state as a value.</summary>
        public object EditValue { get => Checked; set => Checked = value is bool b && b; }

        public event EventHandler EditValueChanged
        {
            add => CheckedChanged += value;
            remove => CheckedChanged -= value;
        }
    }

    public class CheckedListBoxControl : CheckedListBox
    {
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        /// <summary>True (the default) puts the panels side by side, false one above the other.</summary>
        public bool Horizontal
        {
            get => Orientation == Orientation.Vertical;
            set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
        }

        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = value; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Shows an image at ZoomPercent from its top left corner (clipped); the image is the editor's
    /// value. Its context menu offers Copy and Delete (which clears the image).</summary>
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit(Invalidate);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemPictureEdit Properties { get; }

        public new Image Image
        {
            get => base.Image;
            set
            {
                if (ReferenceEquals(base.Image, value)) return;
                base.Image = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue { get => Image; set => Image = value as Image; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            var image = base.Image;
            if (image == null) return;
            float scale = Properties.ZoomPercent / 100f;
            e.Graphics.DrawImage(image, 0, 0, image.Width * scale, image.Height * scale);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            var menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("&Copy", (s, a) => { if (Image != null) Clipboard.SetImage(Image); }));
            menu.Items.Add(new DXMenuItem("&Delete", (s, a) => Image = null));
            var args = new Events.PopupMenuShowingEventArgs(menu);
            Properties.RaisePopupMenuShowing(this, args);
            if (!args.Cancel && menu.Items.Count > 0) menu.Show(this, e.Location);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        /// <summary>The position, 0 to 100.</summary>
        public object EditValue { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
    }
}

namespace DevExpress.XtraEditors.Events
{
    public class PopupMenuShowingEventArgs : CancelEventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu) { PopupMenu = menu; }

        public DXPopupMenu PopupMenu { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, HotFlat }

    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

    /// <summary>The dates a calendar selects, from Start up to End (the day after the last one).</summary>
    public class DateRangeCollection
    {
        public DateRangeCollection(DateTime start, DateTime end) { Start = start; End = end; }

        public DateTime Start { get; }
        public DateTime End { get; }
    }

    /// <summary>A month calendar; the selection ends at midnight after its last day, as DevExpress's does.</summary>
    public class CalendarControl : MonthCalendar
    {
        public CalendarControl()
        {
            // Mono draws the day numbers only in a font that is set on the control.
            Font = new Font(FontFamily.GenericSansSerif, 8f);
            MaxSelectionCount = 366;
            DateChanged += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectionChanged;

        public DateTime DateTime { get => base.SelectionStart.Date; set => SetDate(value); }
        public new DateTime SelectionStart => base.SelectionStart.Date;
        public new DateTime SelectionEnd => base.SelectionEnd.Date.AddDays(1);
        public DateRangeCollection SelectedRanges => new DateRangeCollection(SelectionStart, SelectionEnd);
    }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
        public EditorButton() { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public string NullText { get; set; }
        public object Tag { get; set; }

        /// <summary>Raised by an editor of this item when its value changes.</summary>
        public event EventHandler EditValueChanged;

        protected internal void RaiseEditValueChanged(object editor) => EditValueChanged?.Invoke(editor, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The control that edits a bar item's value: a text box unless the item kind says otherwise.</summary>
        internal virtual Control CreateBarEditor(Action<object> valueChanged)
        {
            var box = new TextBox { Width = 120 };
            box.TextChanged += (s, e) => valueChanged(box.Text);
            return box;
        }

        internal virtual void UpdateBarEditor(Control editor, string caption, object value)
        {
            if (editor.Text != (value?.ToString() ?? string.Empty)) editor.Text = value?.ToString() ?? string.Empty;
        }
    }

    public enum CheckBoxStyle { Default, CheckBox, SvgToggle1, SvgCheckBox1, Custom, SvgRadio1, SvgRadio2, SvgStar1, SvgFlag1, SvgHeart1, SvgLock1, SvgThumb1, SvgToggle2 }

    /// <summary>The settings of a check box; the caption is the check box's text.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit _owner;
        private string _caption;

        public RepositoryItemCheckEdit() { }

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            _owner = owner;
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Font != null) _owner.Font = Appearance.Font;
                if (!Appearance.ForeColor.IsEmpty) _owner.ForeColor = Appearance.ForeColor;
            };
        }

        public string Caption
        {
            get => _owner?.Text ?? _caption;
            set { _caption = value; if (_owner != null) _owner.Text = value; }
        }

        public CheckBoxStyle CheckBoxOptions_Style { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public bool AllowFocused { get; set; } = true;
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
        public Size SvgImageSize { get; set; }
        public Color SvgColorChecked { get; set; }
        public Color SvgColorUnchecked { get; set; }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private readonly Action _changed;
        private int _zoomPercent = 100;

        internal RepositoryItemPictureEdit(Action changed) { _changed = changed; }

        public event XtraEditors.Events.PopupMenuShowingEventHandler PopupMenuShowing;

        public PictureSizeMode SizeMode { get; set; }

        /// <summary>The zoom, at least 1 percent.</summary>
        public int ZoomPercent { get => _zoomPercent; set { _zoomPercent = Math.Max(1, value); _changed(); } }

        internal void RaisePopupMenuShowing(object sender, XtraEditors.Events.PopupMenuShowingEventArgs e) => PopupMenuShowing?.Invoke(sender, e);
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }

        public object Value { get; }
        public string Description { get; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    /// <summary>Shown in a bar as a group box of radio buttons, one for each item.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        internal override Control CreateBarEditor(Action<object> valueChanged)
        {
            var box = new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var row = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            foreach (var item in Items)
            {
                var radio = new RadioButton { Text = item.Description, Tag = item.Value, AutoSize = true };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) valueChanged(radio.Tag); };
                row.Controls.Add(radio);
            }
            box.Controls.Add(row);
            return box;
        }

        internal override void UpdateBarEditor(Control editor, string caption, object value)
        {
            editor.Text = caption;
            foreach (Control radio in editor.Controls[0].Controls)
                ((RadioButton)radio).Checked = Equals(radio.Tag, value) || (value != null && Equals(radio.Tag?.ToString(), value.ToString()));
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
    }

    public class RepositoryItemMemoEdit : RepositoryItem
    {
    }

    public class RepositoryItemRichTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox _owner;
        private BorderStyles _borderStyle;

        internal RepositoryItemTextEdit(TextBox owner) { _owner = owner; }

        public MaskProperties Mask { get; } = new MaskProperties();

        public BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                if (_owner != null)
                    _owner.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                        : value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        private readonly SearchControl _owner;

        public RepositoryItemSearchControl() { }

        internal RepositoryItemSearchControl(SearchControl owner) { _owner = owner; }

        public object Client { get; set; }
        public string NullValuePrompt { get; set; }
        public bool ShowSearchButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public bool ShowMRUButton { get; set; }
        public int FindDelay { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox _owner;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            _owner = owner;
            Items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get; }

        public int DropDownRows { get => _owner.MaxDropDownItems; set => _owner.MaxDropDownItems = value; }

        /// <summary>DisableTextEditor lets the user pick from the list only.</summary>
        public TextEditStyles TextEditStyle
        {
            get => _owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard;
            set => _owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    /// <summary>The items of a combo box editor.</summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBox _owner;

        internal ComboBoxItemCollection(ComboBox owner) { _owner = owner; }

        public void AddRange(object[] items) => _owner.Items.AddRange(items);
        public void Clear() => _owner.Items.Clear();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();

        /// <summary>The latest date offered; values set in code may pass it, as in the real editor.</summary>
        public DateTime MaxValue { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>The editors' error provider: the WinForms one.</summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
