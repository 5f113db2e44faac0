// Stand-in for DevExpress.XtraEditors (forms, panels, labels, buttons and editors with their repository
// items): only what the desktop parts call. Each editor derives from the matching WinForms control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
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
    }

    public class FormIconOptions
    {
        private readonly Form _form;

        internal FormIconOptions(Form form) { _form = form; }

        public bool ShowIcon { get => _form.ShowIcon; set => _form.ShowIcon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }

        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Marks what lays out and styles editors (the layout control).</summary>
    public interface IStyleController { }

    public enum ImageLocation { Default, TopCenter, MiddleLeft, MiddleCenter, MiddleRight, BottomCenter }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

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
        public LabelAutoSizeMode AutoSizeMode { get; set; }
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

        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }

        public SimpleButtonImageOptions ImageOptions { get; }
        public IStyleController StyleController { get; set; }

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

    public class ProgressBarControl : ProgressBar
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        /// <summary>The position, 0 to 100.</summary>
        public object EditValue { get => Value; set => Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, HotFlat }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public enum ButtonPredefines { Combo }

    public class EditorButton
    {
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
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox _owner;
        private BorderStyles _borderStyle;

        internal RepositoryItemTextEdit(TextBox owner) { _owner = owner; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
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
