// Stand-in for DevExpress.XtraLayout (layout control, groups and items): only what the desktop parts
// call. The controls keep the places the designer gave them (AddItem stacks them); the layout control draws each item's
// caption to the left of its control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, Custom }

    public class ColumnDefinition
    {
        public SizeType SizeType { get; set; }
        public double Width { get; set; }
    }

    public class RowDefinition
    {
        public SizeType SizeType { get; set; }
        public double Height { get; set; }
    }

    public class OptionsTableLayoutItem
    {
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
    }

    public class DefinitionCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class OptionsTableLayoutGroup
    {
        public DefinitionCollection<ColumnDefinition> ColumnDefinitions { get; } = new DefinitionCollection<ColumnDefinition>();
        public DefinitionCollection<RowDefinition> RowDefinitions { get; } = new DefinitionCollection<RowDefinition>();
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private Utils.LayoutVisibility _visibility;

        public string Name { get; set; }

        /// <summary>Whether the item shows; its control follows.</summary>
        public Utils.LayoutVisibility Visibility
        {
            get => _visibility;
            // OnlyInCustomization leaves the control visible here, while DevExpress hides such an
            // item outside customization mode; only Never hides it in this stub.
            set { _visibility = value; if (this is LayoutControlItem item && item.Control != null) item.Control.Visible = value != Utils.LayoutVisibility.Never; }
        }
        public string Text { get; set; }
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        /// <summary>
        /// Location and Size are only stored here, since Place positions the control; in DevExpress
        /// the layout sets the control's bounds from the item's.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
        public Utils.Padding Padding { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
        public string CustomizationFormText { get; set; }
        public Utils.Padding Spacing { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public DevExpress.Utils.Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; }
        public DevExpress.Utils.VertAlignment ContentVertAlignment { get; set; }
        public DevExpress.Utils.HorzAlignment ContentHorzAlignment { get; set; }
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }

        /// <summary>The layout control that shows the item, once the item is placed in it.</summary>
        internal LayoutControl Owner { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public Utils.LayoutMode LayoutMode { get; set; }
        public DefinitionCollection<BaseLayoutItem> Items { get; } = new DefinitionCollection<BaseLayoutItem>();
        public OptionsTableLayoutGroup OptionsTableLayoutGroup { get; } = new OptionsTableLayoutGroup();

        /// <summary>Adds the item at the end of the group; its control shows in the group's layout control.</summary>
        public void AddItem(BaseLayoutItem item)
        {
            Items.Add(item);
            if (Owner != null && item is LayoutControlItem controlItem && controlItem.Control != null)
                Owner.Place(controlItem, controlItem.Text);
        }

        /// <summary>Removes the item at the index, with its control.</summary>
        public void RemoveAt(int index)
        {
            var item = Items[index];
            Items.RemoveAt(index);
            if (item is LayoutControlItem controlItem && controlItem.Control != null)
                controlItem.Control.Parent?.Controls.Remove(controlItem.Control);
        }
    }

    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class OptionsFocus
    {
        public bool EnableAutoTabOrder { get; set; } = true;
        public bool AllowFocusGroups { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw, true); }

        private LayoutControlGroup _root;

        public LayoutControlGroup Root { get => _root; set { _root = value; if (value != null) value.Owner = this; } }
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() => ResumeLayout(true);

        /// <summary>Fits the layout to its items: here the items are placed as they come, so a repaint.</summary>
        public void BestFit() => Invalidate();

        /// <summary>Adds the control as a new item under the ones added before, as wide as the layout; an item
        /// with a caption leaves room for it on the left.</summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            if (Root == null) Root = new LayoutControlGroup();
            var layoutItem = new LayoutControlItem { Text = text, Control = control, TextVisible = !string.IsNullOrEmpty(text) };
            Place(layoutItem, text);
            Root.Items.Add(layoutItem);
            return layoutItem;
        }

        /// <summary>Places the item's control under the controls placed before, as wide as the layout.</summary>
        internal void Place(LayoutControlItem layoutItem, string text)
        {
            var control = layoutItem.Control;
            layoutItem.Owner = this;
            int top = Padding.Top + 4;
            foreach (var item in Root.Items)
                if (item is LayoutControlItem added && added.Control != null) top = Math.Max(top, added.Control.Bottom + 4);
            // Each caption is measured on its own, so controls with captions of different widths
            // start at different lefts; DevExpress by default aligns the captions of a group to
            // one width.
            int left = 4 + (string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(text, Font).Width + 8);
            control.Location = new Point(left, top);
            control.Width = Math.Max(20, ClientSize.Width - left - 4);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            Controls.Add(control);
        }

        /// <summary>Groups placed in the layout show their items' controls in it.</summary>
        public void EndInit() { if (Root != null) Own(Root); }

        private void Own(LayoutControlGroup group)
        {
            group.Owner = this;
            foreach (var item in group.Items) if (item is LayoutControlGroup inner) Own(inner);
        }

        public void BeginInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root != null) DrawCaptions(e.Graphics, Root);
        }

        private void DrawCaptions(Graphics graphics, LayoutControlGroup group)
        {
            foreach (var item in group.Items)
            {
                if (item is LayoutControlGroup inner) DrawCaptions(graphics, inner);
                if (!(item is LayoutControlItem controlItem) || !item.TextVisible || string.IsNullOrEmpty(item.Text)) continue;
                var control = controlItem.Control;
                if (control == null || control.Parent != this || !control.Visible) continue;
                int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width;
                var area = new Rectangle(control.Left - width - 6, control.Top, width + 4, control.Height);
                TextRenderer.DrawText(graphics, item.Text, item.AppearanceItemCaption.GetFont(Font), area, ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public enum LayoutMode { Regular, Table }

    public struct Padding
    {
        public static readonly Padding Empty = new Padding(0);

        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}
