// Stand-in for DevExpress.XtraEditors (forms, dialogs, panels, split containers, labels, buttons, the
// calendar, the picture editor and editors with their repository items): only what the desktop parts call.
// Each editor derives from the matching WinForms control.
using System;
using System.Collections.ObjectModel;
using System.Linq;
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

    public class XtraForm : Form, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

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

    public class XtraUserControl : UserControl, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        public XtraUserControl()
        {
            Appearance.Changed += (s, e) => { if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; if (Appearance.Font != null) Font = Appearance.Font; };
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Marks what lays out and styles editors (the layout control).</summary>
    public interface IStyleController { }

    public enum ImageLocation { Default, TopCenter, MiddleLeft, MiddleCenter, MiddleRight, BottomCenter, Top, BeforeText }

    public enum LineLocation { Default, Top, Center, Bottom, Left, Right }

    public enum TileItemBorderVisibility { Auto, Always, Never }

    public enum PopupFilterMode { Default, StartsWith, Contains }

    public enum PopupWidthMode { Default, UseEditorWidth, ContentWidth }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LabelLineOrientation { Default, Horizontal, Vertical }

    public enum LineStyle { Solid, Dash, Dot }

    public enum ImageAlignToText { None, MiddleCenter, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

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
        public LineLocation LineLocation { get; set; }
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
        public bool AllowHtmlString { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public ImageAlignToText ImageAlignToText { get; set; }

        /// <summary>The size the text needs.</summary>
        public Size CalcBestSize() => GetPreferredSize(Size.Empty);
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton _button;

        internal SimpleButtonImageOptions(SimpleButton button) { _button = button; }

        public Image Image { get => _button.Image; set => _button.Image = value; }
        public ImageLocation Location { get => _button.ImageLocation; set => _button.ImageLocation = value; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public enum SvgImageColorizationMode { Default, None, Full, Fill, Stroke }

    /// <summary>A small button that closes what it sits on (its dialog result): a cross.</summary>
    public class CloseButton : SimpleButton
    {
        public CloseButton() { Text = "\u00D7"; }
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
        public Controls.PaintStyles PaintStyle { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }

        /// <summary>The command run on a click; the button is enabled while it can execute.</summary>
        public System.Windows.Input.ICommand Command
        {
            get => _command;
            set
            {
                if (_command != null) _command.CanExecuteChanged -= OnCanExecuteChanged;
                _command = value;
                if (_command != null) { _command.CanExecuteChanged += OnCanExecuteChanged; OnCanExecuteChanged(this, EventArgs.Empty); }
            }
        }

        private System.Windows.Input.ICommand _command;

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new Action(() => Enabled = _command?.CanExecute(null) ?? true));
            else Enabled = _command?.CanExecute(null) ?? true;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_command != null && _command.CanExecute(null)) _command.Execute(null);
        }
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
    public class SearchControl : TextEdit, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public SearchControl() { Properties = new RepositoryItemSearchControl(this); }

        public new RepositoryItemSearchControl Properties { get; }

        public object Client { get => Properties.Client; set => Properties.Client = value; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            (Client as ISearchControlClient)?.ApplyFindFilter(Text);
        }
    }

    public class BaseEdit : TextBox, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        public IStyleController StyleController { get; set; }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get; }
        public object MenuManager { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>The text as a value; setting it asks EditValueChanging first.</summary>
        public object EditValue
        {
            // EditValue is always the text as a string here. In DevExpress, an editor with a
            // numeric mask gives a number instead.
            get => Text;
            set
            {
                // EditValueChanging is raised only when EditValue is set in code. Typing changes
                // Text without it, unlike DevExpress, which raises it for typed changes too.
                var args = new ChangingEventArgs(Text, value);
                Properties.RaiseEditValueChanging(this, args);
                if (!args.Cancel) Text = value?.ToString() ?? "";
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>A numeric mask lets only digits, a sign and editing keys through.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The mask expression is ignored, so a decimal separator is always rejected.
            // DevExpress's numeric mask accepts one when the mask has decimal places.
            if (Properties.Mask.MaskType == MaskType.Numeric && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '-')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class ComboBoxEdit : ComboBox, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            // EditValueChanged follows only a change of the selected index, so text typed into the
            // box raises nothing. DevExpress's ComboBoxEdit raises it for typed text as well.
            SelectedIndexChanged += (s, e) => EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public RepositoryItemComboBox Properties { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get; set; }
        public string ToolTipTitle { get; set; }

        public event EventHandler EditValueChanged;

        /// <summary>The selected item; null clears the selection.</summary>
        public object EditValue
        {
            get => SelectedItem;
            set { if (value == null) SelectedIndex = -1; else SelectedItem = value; }
        }
    }

    public class DateEdit : DateTimePicker, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

        public DateEdit()
        {
            Properties = new RepositoryItemDateEdit();
            Format = DateTimePickerFormat.Short;
            ValueChanged += (s, e) => { _empty = false; DateTimeChanged?.Invoke(this, EventArgs.Empty); EditValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public event EventHandler DateTimeChanged;
        public event EventHandler EditValueChanged;
        public object MenuManager { get; set; }

        public RepositoryItemDateEdit Properties { get; }
        public IStyleController StyleController { get; set; }

        public DateTime DateTime { get => Value; set => Value = value; }

        /// <summary>The date, or null while the editor is empty (a null or DBNull value leaves it empty).</summary>
        public object EditValue
        {
            // The empty state is only a flag: the picker still shows its last date. DevExpress's
            // DateEdit shows no text while its value is null.
            get => _empty ? null : Value;
            set { _empty = value == null || value is DBNull; if (!_empty) Value = Convert.ToDateTime(value); }
        }

        private bool _empty;
    }

    /// <summary>A horizontal line between editors.</summary>
    public class SeparatorControl : Control
    {
        public SeparatorControl() { Height = 10; SetStyle(ControlStyles.ResizeRedraw, true); }

        /// <summary>The line's colour; empty draws the system's dark control colour.</summary>
        public Color LineColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor))
                e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
        }
    }

    public class CheckEdit : CheckBox, ISupportInitialize
    {

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }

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

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ButtonPredefines { Combo, Glyph, Ellipsis, Close, Clear, Search, Delete, OK, Plus, Minus, Down, Up, Left, Right, DropDown, Separator, Redo, Undo, SpinUp, SpinDown, SpinLeft, SpinRight }

    public enum PaintStyles { Default, Light }

    /// <summary>A button beside an editor's text.</summary>
    public class EditorButton : Component
    {
        /// <summary>Raised when the editor's button is clicked, after the editor's ButtonClick.</summary>
        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        public EditorButton() { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions,
            KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; ImageOptions = imageOptions ?? new EditorButtonImageOptions();
            Shortcut = shortcut; ToolTip = toolTip; Tag = tag; SuperTip = superTip;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public EditorButtonImageOptions ImageOptions { get; set; } = new EditorButtonImageOptions();
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
    }

    /// <summary>The radio group item under the editors' controls namespace.</summary>
    public class RadioGroupItem : Repository.RadioGroupItem
    {
        public RadioGroupItem() : base(null, null) { }

        public RadioGroupItem(object value, string description) : base(value, description) { }

        public RadioGroupItem(object value, string description, bool enabled) : base(value, description) { }

        public RadioGroupItem(object value, string description, bool enabled, object tag) : base(value, description) { }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }

        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }

        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }

        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }

        public LookUpColumnInfo(string fieldName, string caption, int width, Utils.FormatType formatType, string formatString, bool visible,
            Utils.HorzAlignment alignment, Data.ColumnSortOrder sortOrder, Utils.DefaultBoolean allowSort) : this(fieldName, caption, width)
        {
            FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; SortOrder = sortOrder; AllowSort = allowSort;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
        public Utils.FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public Utils.HorzAlignment Alignment { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public Utils.DefaultBoolean AllowSort { get; set; }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var column in columns) Add(column); }

        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch, AutoFillAutoSuggest }

    public enum ItemHorzAlignment { Default, Near, Center, Far, Around }

    public enum BestFitMode { None, BestFit, BestFitResizePopup }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons) Add(button);
        }
    }
}

namespace DevExpress.Data.Mask
{
    /// <summary>The mask manager kinds, named in an editor's MaskSettings ("MaskManagerType").</summary>
    public class NumericMaskManager
    {
        /// <summary>What a numeric editor's value becomes when its text is deleted.</summary>
        public enum ValueAfterDelete { ZeroThenNull, Null, Zero }
    }

    public class RegExpMaskManager
    {
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    /// <summary>The mask of an editor, set by kind and expression.</summary>
    public class MaskSettings
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        public string MaskManagerType { get; private set; }

        public void Set(string name, object value) => _values[name] = value;

        public object Get(string name) => _values.TryGetValue(name, out var value) ? value : null;

        public static string NumericMaskManager => "NumericMaskManager";

        /// <summary>
        /// Sets the mask from a settings object of the given kind (its class name is the mask manager's),
        /// each of its properties stored under its camel-case name.
        /// </summary>
        public void Configure<T>(Action<T> configure) where T : new()
        {
            var settings = new T();
            configure(settings);
            MaskManagerType = typeof(T).Name + "MaskManager";
            foreach (var property in typeof(T).GetProperties())
                Set(char.ToLowerInvariant(property.Name[0]) + property.Name.Substring(1), property.GetValue(settings));
        }
    }

    /// <summary>The settings kinds of the masks of the given mask type.</summary>
    public class MaskSettings<TMaskType>
    {
        public class Numeric
        {
            public string MaskExpression { get; set; }
            public DevExpress.Data.Mask.NumericMaskManager.ValueAfterDelete ValueAfterDelete { get; set; }
            public bool AutoHideDecimalSeparator { get; set; } = true;
            public bool HideInsignificantZeros { get; set; }
            public Type ValueType { get; set; }
        }
    }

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
        /// <summary>
        /// ValueChecked, ValueUnchecked and AllowGrayed are stored only, and CheckEdit.EditValue is
        /// a plain bool. In DevExpress, EditValue is ValueChecked or ValueUnchecked.
        /// </summary>
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public Controls.CheckStyles CheckStyle { get; set; }
        public CheckEditImageOptions ImageOptions { get; } = new CheckEditImageOptions();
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

        /// <summary>Adds the settings of a new editor of the named kind (ComboBoxEdit, TextEdit, ...).</summary>
        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item = editorName switch
            {
                "ComboBoxEdit" => new RepositoryItemComboBox(),
                "TextEdit" => new RepositoryItemTextEdit(),
                "ButtonEdit" => new RepositoryItemButtonEdit(),
                "CheckEdit" => new RepositoryItemCheckEdit(),
                "LookUpEdit" => new RepositoryItemLookUpEdit(),
                "DateEdit" => new RepositoryItemDateEdit(),
                _ => throw new ArgumentException($"No editor named {editorName}.", nameof(editorName)),
            };
            Add(item);
            return item;
        }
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
        /// <summary>Called after each change (the radio group rebuilds its buttons).</summary>
        internal Action CollectionChanged { get; set; }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (var item in items) Add(item);
        }

        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); CollectionChanged?.Invoke(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); CollectionChanged?.Invoke(); }

        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(); }
    }

    /// <summary>Shown in a bar as a group box of radio buttons, one for each item.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public BorderStyles BorderStyle { get; set; }
        public int Columns { get; set; }
        public Padding Padding { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public ItemHorzAlignment ItemHorzAlignment { get; set; }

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

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private readonly TextBox _owner;

        public RepositoryItemMemoEdit() : base(null) { }

        internal RepositoryItemMemoEdit(TextBox owner) : base(owner) { _owner = owner; }

        public ScrollBars ScrollBars { get => _owner?.ScrollBars ?? ScrollBars.None; set { if (_owner != null) _owner.ScrollBars = value; } }
        public bool WordWrap { get => _owner?.WordWrap ?? true; set { if (_owner != null) _owner.WordWrap = value; } }
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
    }

    public class RepositoryItemRichTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox _owner;
        private BorderStyles _borderStyle;
        private int _maxLength;

        public RepositoryItemTextEdit() { }

        public bool AllowMouseWheel { get; set; } = true;

        internal RepositoryItemTextEdit(TextBox owner) { _owner = owner; }

        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool AutoSearchColumnIndex { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public CharacterCasing CharacterCasing { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public Padding Padding { get; set; }

        /// <summary>The most characters the editor takes; 0 for no limit.</summary>
        public int MaxLength
        {
            get => _maxLength;
            set { _maxLength = value; if (_owner != null) _owner.MaxLength = value > 0 ? value : 32767; }
        }

        public event ChangingEventHandler EditValueChanging;

        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);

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
        /// <summary>
        /// FindDelay is stored only, and the filter is applied on every text change. DevExpress's
        /// SearchControl waits this long after typing before it filters.
        /// </summary>
        public int FindDelay { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() : base(null) { }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>The editor these settings belong to.</summary>
        internal Control Owner { get; set; }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonPressed?.Invoke(sender, new ButtonPressedEventArgs(button));
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
            button.OnClick();
        }
    }

    /// <summary>The list settings that look-up editors share: the list they offer.</summary>
    public abstract class RepositoryItemLookUpEditBase : RepositoryItemButtonEdit
    {
        public abstract object DataSource { get; set; }
    }

    /// <summary>The list settings of a look-up editor, passed to its combo box.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private readonly ComboBox _owner;
        private object _dataSource;
        private string _displayMember, _valueMember;

        public RepositoryItemLookUpEdit() { }

        internal RepositoryItemLookUpEdit(ComboBox owner) { _owner = owner; Owner = owner; }

        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int PopupWidth { get; set; }
        public SearchMode SearchMode { get; set; }
        public PopupWidthMode PopupWidthMode { get; set; }
        public bool AllowNullInput { get; set; }
        public bool ShowLines { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public string KeyMember { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;
        public int PopupFormMinSize { get; set; }

        public override object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; Apply(); }
        }

        public string DisplayMember
        {
            get => _displayMember;
            set { _displayMember = value; Apply(); }
        }

        public string ValueMember
        {
            get => _valueMember;
            set { _valueMember = value; Apply(); }
        }

        /// <summary>The display text of the row whose value is given.</summary>
        public string GetDisplayText(object value)
        {
            var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as System.Collections.IEnumerable;
            if (list == null) return value?.ToString();
            foreach (var row in list)
            {
                var key = string.IsNullOrEmpty(_valueMember) ? row : TypeDescriptor.GetProperties(row).Find(_valueMember, true)?.GetValue(row);
                if (Equals(key, value))
                    return string.IsNullOrEmpty(_displayMember) ? row?.ToString() : TypeDescriptor.GetProperties(row).Find(_displayMember, true)?.GetValue(row)?.ToString();
            }
            return value?.ToString();
        }

        public object GetDataSourceRowByKeyValue(object value)
        {
            var list = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource) as System.Collections.IEnumerable;
            if (list == null) return null;
            foreach (var row in list)
            {
                var key = string.IsNullOrEmpty(_valueMember) ? row : TypeDescriptor.GetProperties(row).Find(_valueMember, true)?.GetValue(row);
                if (Equals(key, value)) return row;
            }
            return null;
        }

        private void Apply()
        {
            if (_owner == null) return;
            _owner.DataSource = null;
            _owner.DisplayMember = _displayMember ?? "";
            _owner.ValueMember = _valueMember ?? "";
            if (_dataSource != null) _owner.DataSource = AsList(ListBindingHelper.GetList(_dataSource));
        }

        /// <summary>Any sequence as a list source: a sequence that is no list is copied into a typed list.</summary>
        private static object AsList(object source)
        {
            if (source is System.Collections.IList || source is IListSource || !(source is System.Collections.IEnumerable)) return source;
            var itemType = source.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0] ?? typeof(object);
            return Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType), source);
        }
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        // base.Add: C# picks this class's Add(object) over the inherited Add(CheckedListBoxItem).
        public void Add(object value) => base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));

        public void Add(object value, string description) => base.Add(new CheckedListBoxItem(value, description));

        public void Add(object value, bool isChecked) => base.Add(new CheckedListBoxItem(value, isChecked));

        public void AddRange(CheckedListBoxItem[] items) { foreach (var item in items) base.Add(item); }

        public CheckedListBoxItem this[object value] => this.FirstOrDefault(i => Equals(i.Value, value));
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        private readonly CheckedComboBoxEdit _owner;
        private object _dataSource;

        public RepositoryItemCheckedComboBoxEdit() { }

        internal RepositoryItemCheckedComboBoxEdit(CheckedComboBoxEdit owner) { _owner = owner; Owner = owner; }

        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public int DropDownRows { get; set; } = 7;

        /// <summary>Setting the data source fills the items from its rows (ValueMember and DisplayMember).</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                Items.Clear();
                var list = value == null ? null : ListBindingHelper.GetList(value) as System.Collections.IEnumerable;
                if (list == null) return;
                foreach (var row in list)
                {
                    var properties = TypeDescriptor.GetProperties(row);
                    var itemValue = string.IsNullOrEmpty(ValueMember) ? row : properties.Find(ValueMember, true)?.GetValue(row);
                    var text = string.IsNullOrEmpty(DisplayMember) ? row?.ToString() : properties.Find(DisplayMember, true)?.GetValue(row)?.ToString();
                    Items.Add(new CheckedListBoxItem(itemValue, text));
                }
                _owner?.RefreshText();
            }
        }
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        public string AccessibleName { get; set; }
        public bool AllowThumbAnimation { get; set; } = true;
        public int ThumbWidth { get; set; }
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public bool ShowText { get; set; } = true;
        public float EditorToThumbWidthRatio { get; set; } = 2.5f;
    }

    public enum VistaCalendarViewStyle { Default, MonthView, YearView, YearsGroupView, CenturyView }

    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Clear) { }
    }

    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search) { }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public bool ImmediatePopup { get; set; }
        private readonly ComboBox _owner;

        /// <summary>Settings of a grid cell's combo box: the items are kept in a list box of their own.</summary>
        public RepositoryItemComboBox() : this(new ComboBox()) { }

        public bool Sorted { get => _owner.Sorted; set => _owner.Sorted = value; }

        public void BeginUpdate() => _owner.BeginUpdate();
        public void EndUpdate() => _owner.EndUpdate();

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
        public void Add(object item) => _owner.Items.Add(item);
        public void Clear() => _owner.Items.Clear();
        public int Count => _owner.Items.Count;
        public object this[int index] => _owner.Items[index];
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public DateTime MinValue { get; set; }
        public DateTime NullDate { get; set; }
        public VistaCalendarViewStyle VistaCalendarViewStyle { get; set; }
        public bool ShowClear { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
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

namespace DevExpress.XtraEditors
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Utils.Html;

    /// <summary>A panel that scrolls its content.</summary>
    /// <summary>A vertical scroll bar drawn in the application's look and feel.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraScrollableControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public XtraScrollableControl()
        {
            AutoScroll = true;
            Appearance.Changed += (s, e) => { if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public bool FireScrollEventOnMouseWheel { get; set; }
    }

    /// <summary>A label that describes an editor (a title above it).</summary>
    public class DescriptionLabel : LabelControl
    {
    }

    public class HyperlinkLabelControl : LabelControl
    {
        public HyperlinkLabelControl() { Cursor = Cursors.Hand; }

        public event EventHandler<HyperlinkClickEventArgs> HyperlinkClick;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Text = Text });
        }
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Text { get; set; }
        public string Link { get; set; }
    }

    /// <summary>A panel docked to a side, with a border on its inner edge; it can be resized from there.</summary>
    public class SidePanel : PanelControl
    {
        public SidePanel() { BorderStyle = BorderStyles.NoBorder; }

        public bool AllowResize { get; set; } = true;
        public int BorderThickness { get; set; } = 1;
        public int OverlayResizeZoneThickness { get; set; }

        public event EventHandler<XtraBars.Navigation.OverlayResizeEventArgs> OverlayResizeEnter;

        protected void RaiseOverlayResizeEnter(XtraBars.Navigation.OverlayResizeEventArgs e) => OverlayResizeEnter?.Invoke(this, e);
    }

    /// <summary>A button that opens its drop-down control (a popup menu) below itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        public event EventHandler ShowDropDownControl;

        public void ShowDropDown()
        {
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            if (DropDownControl is XtraBars.PopupMenu menu) menu.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ActAsDropDown) ShowDropDown();
        }
    }

    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    /// <summary>A text editor with buttons beside it.</summary>
    public class ButtonEdit : TextEdit
    {
        /// <summary>
        /// The buttons in Properties.Buttons are never drawn, so only a double-click presses one.
        /// DevExpress shows them beside the text, and double-clicking the text presses none.
        /// </summary>
        public ButtonEdit() { Properties = new Repository.RepositoryItemButtonEdit(); Properties.Owner = this; }

        public new Repository.RepositoryItemButtonEdit Properties { get; }

        public event Controls.ButtonPressedEventHandler ButtonClick
        {
            add => Properties.ButtonClick += value;
            remove => Properties.ButtonClick -= value;
        }

        public event Controls.ButtonPressedEventHandler ButtonPressed
        {
            add => Properties.ButtonPressed += value;
            remove => Properties.ButtonPressed -= value;
        }

        /// <summary>Double-click presses the first button.</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            var button = Properties.Buttons.FirstOrDefault();
            if (button != null) Properties.RaiseButtonClick(this, button);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; Properties = new Repository.RepositoryItemMemoEdit(this); }

        public new Repository.RepositoryItemMemoEdit Properties { get; }

        /// <summary>The editor's layout: its appearance (font) and border.</summary>
        public ViewInfo.BaseEditViewInfo GetViewInfo() => new ViewInfo.MemoEditViewInfo(this);
    }

    /// <summary>A drop-down list of the data source's rows: shows DisplayMember, its value is ValueMember.</summary>
    public class LookUpEdit : ComboBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = CreateProperties();
            // A choice in the list raises EditValueChanged without EditValueChanging, which only
            // setting EditValue raises. DevExpress's LookUpEdit raises EditValueChanging for a
            // user's choice too and can cancel it.
            SelectedIndexChanged += (s, e) => { EditValueChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseEditValueChanged(this); };
        }

        public Repository.RepositoryItemLookUpEdit Properties { get; }
        public IStyleController StyleController { get; set; }
        public object MenuManager { get; set; }
        public string ToolTip { get; set; }

        public event EventHandler EditValueChanged;
        public event Controls.ChangingEventHandler EditValueChanging;
        public event EventHandler QueryPopUp;
        public event EventHandler Closed;

        public object EditValue
        {
            get => string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            set
            {
                var args = new Controls.ChangingEventArgs(EditValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel) return;
                if (value == null) SelectedIndex = -1;
                else if (string.IsNullOrEmpty(ValueMember)) SelectedItem = value;
                else SelectedValue = value;
            }
        }

        public object GetSelectedDataRow() => SelectedItem;

        /// <summary>The settings the editor is made with.</summary>
        protected virtual Repository.RepositoryItemLookUpEdit CreateProperties() => new Repository.RepositoryItemLookUpEdit(this);

        public void ShowPopup() { QueryPopUp?.Invoke(this, EventArgs.Empty); DroppedDown = true; }

        public void ClosePopup() { DroppedDown = false; Closed?.Invoke(this, EventArgs.Empty); }

        protected virtual Popup.PopupBaseForm CreatePopupForm() => null;
    }

    /// <summary>A look-up whose list is described by a grid view; its text can be customized per value.</summary>
    public class GridLookUpEdit : LookUpEdit
    {
        public GridLookUpEdit()
        {
            FormattingEnabled = true;
            Format += (s, e) =>
            {
                if (CustomDisplayText == null) return;
                var args = new Controls.CustomDisplayTextEventArgs(e.ListItem, e.Value?.ToString());
                CustomDisplayText(this, args);
                e.Value = args.DisplayText;
            };
            DropDown += (s, e) => Properties.RaisePopup(this);
        }

        public event Controls.CustomDisplayTextEventHandler CustomDisplayText;

        public new Repository.RepositoryItemGridLookUpEdit Properties => (Repository.RepositoryItemGridLookUpEdit)base.Properties;

        protected override Repository.RepositoryItemLookUpEdit CreateProperties() => new Repository.RepositoryItemGridLookUpEdit(this);
    }

    /// <summary>A drop-down of check boxes; its value is the checked items' values joined by the separator.</summary>
    public class CheckedComboBoxEdit : ComboBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public CheckedComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new Repository.RepositoryItemCheckedComboBoxEdit(this);
        }

        public Repository.RepositoryItemCheckedComboBoxEdit Properties { get; }
        public IStyleController StyleController { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value));
            set
            {
                var values = (value?.ToString() ?? "").Split(Properties.SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
                foreach (var item in Properties.Items) item.CheckState = values.Contains(item.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
                RefreshText();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void CheckAll() { foreach (var item in Properties.Items) item.CheckState = CheckState.Checked; RefreshText(); EditValueChanged?.Invoke(this, EventArgs.Empty); }

        public void RefreshEditValue() => RefreshText();

        internal void RefreshText()
        {
            Items.Clear();
            var text = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description ?? i.Value?.ToString()));
            Items.Add(text);
            SelectedIndex = 0;
        }
    }

    /// <summary>An on/off switch: a check box with on and off texts.</summary>
    public class ToggleSwitch : CheckBox
    {
        public ToggleSwitch()
        {
            Properties = new Repository.RepositoryItemToggleSwitch();
            CheckedChanged += (s, e) => { Toggled?.Invoke(this, EventArgs.Empty); EditValueChanged?.Invoke(this, EventArgs.Empty); };
        }

        public Repository.RepositoryItemToggleSwitch Properties { get; }
        public bool IsOn { get => Checked; set => Checked = value; }
        public object EditValue { get => Checked; set => Checked = value is bool b && b; }
        public IStyleController StyleController { get; set; }

        public event EventHandler Toggled;
        public event EventHandler EditValueChanged;
    }

    /// <summary>One radio button per item; the value is the checked item's value.</summary>
    public class RadioGroup : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
        private object _value;

        public RadioGroup()
        {
            Properties = new Repository.RepositoryItemRadioGroup();
            Properties.Items.CollectionChanged = Rebuild;
            Controls.Add(_panel);
        }

        public Repository.RepositoryItemRadioGroup Properties { get; }
        public object MenuManager { get; set; }
        public IStyleController StyleController { get; set; }
        public int SelectedIndex { get => Properties.Items.ToList().FindIndex(i => Equals(i.Value, _value)); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }

        public event EventHandler EditValueChanged;
        public event EventHandler SelectedIndexChanged;

        public object EditValue
        {
            get => _value;
            set
            {
                if (Equals(_value, value)) return;
                _value = value;
                foreach (RadioButton radio in _panel.Controls) radio.Checked = Equals(radio.Tag, value);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Rebuild()
        {
            _panel.Controls.Clear();
            foreach (var item in Properties.Items)
            {
                var radio = new RadioButton { Text = item.Description, Tag = item.Value, AutoSize = true, Checked = Equals(item.Value, _value) };
                radio.CheckedChanged += (s, e) => { if (radio.Checked) EditValue = radio.Tag; };
                _panel.Controls.Add(radio);
            }
        }
    }

    public class ListBoxHtmlElementMouseEventArgs : DxHtmlElementMouseEventArgs
    {
        public ListBoxHtmlElementMouseEventArgs(int index, DxHtmlElement element, MouseEventArgs mouse) : base(element, mouse) { Index = index; }

        public int Index { get; }

        /// <summary>The list item under the mouse.</summary>
        public object Item { get; internal set; }
    }

    public delegate void ListBoxHtmlElementMouseEventHandler(object sender, ListBoxHtmlElementMouseEventArgs e);

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, int index, object item, AppearanceObject appearance)
        {
            Cache = new Utils.Drawing.GraphicsCache(graphics); Bounds = bounds; Index = index; Item = item; Appearance = appearance;
        }

        public Utils.Drawing.GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public int Index { get; }
        public object Item { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
        public DrawItemState State { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>A list box; with an item template its rows show the template's text for each item.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private BorderStyles _borderStyle;

        public ListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            Appearance.Changed += (s, e) => { if (Appearance.Font != null) Font = Appearance.Font; if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public HtmlTemplateCollection HtmlTemplates { get; } = new HtmlTemplateCollection();
        public SvgImageCollection HtmlImages { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public bool ItemAutoHeight { get; set; }
        public bool HotTrackItems { get; set; }
        public IStyleController StyleController { get; set; }

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public event ListBoxHtmlElementMouseEventHandler HtmlElementMouseClick;
        public event ListBoxDrawItemEventHandler CustomDrawItem;

        /// <summary>A list without selection takes a new data source with no row selected (Mono's list box would select the first).</summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (SelectionMode != SelectionMode.None) { base.OnDataSourceChanged(e); return; }
            SelectionMode = SelectionMode.One;
            base.OnDataSourceChanged(e);
            SelectedIndex = -1;
            SelectionMode = SelectionMode.None;
        }

        public object GetItem(int index) => index >= 0 && index < Items.Count ? Items[index] : null;

        public object GetItemValue(int index) => GetItem(index);

        public string GetItemText(int index) => GetItemText(GetItem(index));

        /// <summary>The field's value of a list item, by property name.</summary>
        private static object Lookup(object item, string field)
        {
            if (item == null) return null;
            var property = TypeDescriptor.GetProperties(item).Find(field, true);
            return property?.GetValue(item);
        }

        private string ItemText(int index)
        {
            var item = GetItem(index);
            var template = HtmlTemplates.FirstOrDefault();
            return template == null || string.IsNullOrEmpty(template.Template) ? GetItemText(item) : template.RenderText(f => Lookup(item, f));
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (e.Index < 0) return;
            var size = TextRenderer.MeasureText(e.Graphics, ItemText(e.Index), Font, new Size(Math.Max(1, Width), 0), TextFormatFlags.WordBreak);
            e.ItemHeight = Math.Min(255, Math.Max(ItemHeight, size.Height + 4));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0) return;
            var args = new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, e.Index, GetItem(e.Index), new AppearanceObject(Appearance)) { State = e.State };
            CustomDrawItem?.Invoke(this, args);
            if (args.Handled) return;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, ItemText(e.Index), Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            if (ShowFocusRect) e.DrawFocusRectangle();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = IndexFromPoint(e.Location);
            if (index < 0) return;
            var template = HtmlTemplates.FirstOrDefault();
            var element = template?.ParseElements().FirstOrDefault(x => x.Id != null);
            HtmlElementMouseClick?.Invoke(this, new ListBoxHtmlElementMouseEventArgs(index, element, e) { Item = Items[index] });
        }
    }

    public enum SvgImageSizeMode { Normal, Stretch, Zoom, Squeeze }

    /// <summary>An element of an SVG image (a path or group by id) whose look a box customizes.</summary>
    public class SvgImageItem
    {
        public SvgImageItem() { }

        public SvgImageItem(string id) { Id = id; }

        public string Id { get; set; }
        public bool Visible { get; set; } = true;
        public SvgImageItemAppearances Appearance { get; } = new SvgImageItemAppearances();
    }

    public class SvgImageItemAppearances
    {
        public SvgImageItemAppearance Normal { get; } = new SvgImageItemAppearance();
        public SvgImageItemAppearance Hovered { get; } = new SvgImageItemAppearance();
        public SvgImageItemAppearance Pressed { get; } = new SvgImageItemAppearance();
    }

    /// <summary>An SVG item's look in one state: the appearance with the shape's fill and border width.</summary>
    public class SvgImageItemAppearance : AppearanceObject
    {
        public Color FillColor { get; set; }
        public float BorderThickness { get; set; } = 1f;
    }

    /// <summary>Shows an SVG image; the stand-in keeps the image and draws none.</summary>
    public class SvgImageBox : Control, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public Utils.Svg.SvgImage SvgImage { get; set; }
        public SvgImageSizeMode SizeMode { get; set; }
        public SvgImageItemAppearances ItemAppearance { get; } = new SvgImageItemAppearances();
        public List<SvgImageItem> CustomizedItems { get; } = new List<SvgImageItem>();

        public SvgImageItem FindItemById(string id) => CustomizedItems.FirstOrDefault(i => i.Id == id);
        public bool AutoSizeInLayoutControl { get; set; }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The form that a drop-down editor shows.</summary>
    public class PopupBaseForm : Form
    {
        public PopupBaseForm() { }

        public PopupBaseForm(Control owner) { OwnerEdit = owner; }

        public Control OwnerEdit { get; }
    }

    /// <summary>The drop-down form of a look-up editor.</summary>
    public class PopupLookUpEditForm : PopupBaseForm
    {
        public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit) { }

        public new LookUpEdit OwnerEdit => (LookUpEdit)base.OwnerEdit;
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.Utils.Drawing;

    /// <summary>Turns a client rectangle into the editor's bounds by adding its border.</summary>
    public class BorderPainter
    {
        private readonly int _border;

        internal BorderPainter(int border) { _border = border; }

        public Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e) => Rectangle.Inflate(e.Bounds, _border, _border);
    }

    public class BaseEditViewInfo
    {
        internal BaseEditViewInfo(Control editor)
        {
            Appearance = new AppearanceObject { Font = editor.Font };
            BorderPainter = new BorderPainter(editor is TextBox box && box.BorderStyle != System.Windows.Forms.BorderStyle.None ? 1 : 0);
            Bounds = editor.Bounds;
        }

        public AppearanceObject Appearance { get; }
        public BorderPainter BorderPainter { get; }
        public Rectangle Bounds { get; }
    }

    public class MemoEditViewInfo : BaseEditViewInfo
    {
        internal MemoEditViewInfo(Control editor) : base(editor) { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of a checked list: its value, its text and its check state.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }

        public CheckedListBoxItem(object value) { Value = value; }

        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }

        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }

        public CheckedListBoxItem(object value, string description, CheckState checkState) { Value = value; Description = description; CheckState = checkState; }

        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;

        public override string ToString() => Description ?? Value?.ToString();
    }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>A component that holds the editor settings (repository items) its editors share.</summary>
    public class ComponentEditorContainer : Component
    {
        public Repository.RepositoryItemCollection RepositoryItems { get; } = new Repository.RepositoryItemCollection();
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of a grid look-up: the grid view that describes its list, and how typing filters it.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
    {
        public RepositoryItemGridLookUpEdit() { }

        internal RepositoryItemGridLookUpEdit(ComboBox owner) : base(owner) { }

        public XtraGrid.Views.Grid.GridView View { get; set; } = new XtraGrid.Views.Grid.GridView();
        public XtraGrid.Views.Grid.GridView PopupView { get => View; set => View = value; }
        public PopupFilterMode PopupFilterMode { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool ImmediatePopup { get; set; }

        public event EventHandler Popup;

        internal void RaisePopup(object editor) => Popup?.Invoke(editor, EventArgs.Empty);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The images a check editor shows for its states when its check style is user-defined.</summary>
    public class CheckEditImageOptions
    {
        public Utils.Svg.SvgImage SvgImageChecked { get; set; }
        public Utils.Svg.SvgImage SvgImageUnchecked { get; set; }
        public Size SvgImageSize { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio, UserDefined }
}
