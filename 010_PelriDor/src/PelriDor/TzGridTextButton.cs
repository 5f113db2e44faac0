/*
 * Provides a grid cell editor made of a text label with a button docked on its right. It also
 * paints the same look directly into grid cells through IControlsInfo.Draw, without using the
 * child controls. Label text changes raise ValueChanged and button clicks raise ButtonClicked, and
 * both Text and IControlsInfo.Value read and write the label. DrawLabel and DrawButton share one
 * StringFormat field, and each resets its Alignment from the matching child control's TextAlign
 * before drawing. ParseFilter turns a typed filter string into value, range and flag outputs,
 * reading OnlySingle from the lazily created string filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Holds two child controls created in Init; the label and button back Text and ButtonText,
    /// while the grid-painting path reads the width and colour fields below.
    /// </summary>
    public class TzGridTextButton : Control, IControlsInfo , IEnulateControlsInfo
    {
        #region Функционал
        #region Поля, события, методы

        #region События

        /// <summary>
        /// Raised from the label's TextChanged handler, so it follows text changes made through
        /// Text and through IControlsInfo.Value alike.
        /// </summary>
        public event EventHandler ValueChanged;
        protected virtual void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised from the child button's Click handler; the button strip painted by DrawButton is
        /// only an image and has no handler of its own.
        /// </summary>
        public event EventHandler ButtonClicked;
        protected virtual void OnButtonClicked()
        {
            ButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Fields

        TzLabel label;
        TzButton button;

        /// <summary>
        /// Объект форматирования текста
        /// </summary>
        StringFormat stringFormat = StringFormat.GenericDefault;

        /// <summary>
        /// Width in pixels of both the docked child button and the painted button strip;
        /// GetRectangleButton reads it on every Draw.
        /// </summary>
        int buttonWidth = 24;
        /// <summary>
        /// Colours for the painted button strip; Init also copies the starting values to the child
        /// button once, at construction.
        /// </summary>
        Color buttonForeColor = Color.FromArgb(100, 120, 156);
        Color buttonBackColor = Color.FromArgb(179, 209, 252);
        #endregion

        #region Свойства

        /// <summary>
        /// Stored in the label, so every change goes through Label_TextChanged and raises
        /// ValueChanged.
        /// </summary>
        public override string Text
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ButtonText
        {
            get
            {
                return button.Text;
            }
            set
            {
                button.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ButtonWidth
        {
            get
            {
                return buttonWidth;
            }
            set
            {
                // Resizes the child button only when the width actually changes; painted cells
                // pick up the new width on their next Draw.
                if (buttonWidth != value)
                {
                    buttonWidth = value;
                    ResizeControls();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ButtonForeColor
        {
            get
            {
                return buttonForeColor;
            }
            set
            {
                // Stores the value that DrawButton reads on each grid paint; Init gave the child
                // button its colour only once.
                buttonForeColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ButtonBackColor
        {
            get
            {
                return buttonBackColor;
            }
            set
            {
                buttonBackColor = value;
            }
        }
        #endregion

        #endregion//Поля, события, методы
        public TzGridTextButton()
        {
            Init();
        }
        #region Методы

        /// <summary>
        /// Set through IControlsInfo.DefaultValue, where null becomes string.Empty. Init reads it
        /// for the label's starting text, and because Init runs from the constructor, that text is
        /// string.Empty.
        /// </summary>
        string defaultValue = string.Empty;
        /// <summary>
        /// Wires the button's Click to ButtonClicked and the label's TextChanged to ValueChanged.
        /// The button is added before the label, and the label starts with no border, white
        /// background and black text.
        /// </summary>
        private void Init()
        {
            button = new TzButton();
            button.Text = "...";
            button.TextAlign = ContentAlignment.MiddleCenter;
            button.Click += Button_Click;
            button.BackColor = this.ButtonBackColor;
            button.ForeColor = this.ButtonForeColor;
            button.Width = this.ButtonWidth;
            this.Controls.Add(button);
            button.Dock = DockStyle.Right;

            label = new TzLabel();
            label.Text = defaultValue;
            label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            label.TextChanged += Label_TextChanged;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.BackColor = Color.White;
            label.ForeColor = Color.Black;
            this.Controls.Add(label);
            label.Dock = DockStyle.Fill;

            CheckForButtonWidth();

        }

        private void CheckForButtonWidth()
        {
        }

        private void ResizeControls()
        {
            button.Width = buttonWidth;
        }

        /// <summary>
        /// Fills the whole cell, including the strip that DrawButton then paints over. Text goes in
        /// the area left of the strip, or across the full cell when GetRectangleButton returns
        /// Rectangle.Empty. Example: a 100-pixel cell with ButtonWidth 24 gives a 77-pixel text
        /// area, inset 1 pixel per side to 75 pixels wide and Height-2 high.
        /// </summary>
        private void DrawLabel(Graphics g, Rectangle displayRectangle, object value, Font font, Color foreColor, Color backColor)
        {
            using (var brBackColor = new SolidBrush(backColor))
            {
                g.FillRectangle(brBackColor, displayRectangle);
                var rectButton = GetRectangleButton(displayRectangle);

                var displayRectangleText = rectButton == Rectangle.Empty ?
                    displayRectangle :
                    new Rectangle(displayRectangle.Location, new Size(displayRectangle.Width - rectButton.Width, displayRectangle.Height));

                // A null cell value draws as an empty string.
                var text = value == null ? string.Empty : value.ToString();
                // Maps only the horizontal part of the label's TextAlign: any Left variant gives
                // Near, any Right variant gives Far, and the Center variants give Center.
                // LineAlignment is not changed here.
                this.stringFormat.Alignment = (label.TextAlign == ContentAlignment.TopLeft
                    || label.TextAlign == ContentAlignment.MiddleLeft
                    || label.TextAlign == ContentAlignment.BottomLeft) ? StringAlignment.Near :
                    (
                    (label.TextAlign == ContentAlignment.TopRight
                    || label.TextAlign == ContentAlignment.MiddleRight
                    || label.TextAlign == ContentAlignment.BottomRight) ? StringAlignment.Far : StringAlignment.Center);

                using (var br = new SolidBrush(foreColor))
                {
                    g.DrawString(text, font, br,
                        new RectangleF(displayRectangleText.Left + 1, displayRectangleText.Top + 1, displayRectangleText.Width - 2, displayRectangleText.Height - 2),
                        stringFormat);
                }
            }
        }

        /// <summary>
        /// Returns a strip ButtonWidth-1 pixels wide that ends exactly at displayRectangle.Right.
        /// It returns Rectangle.Empty when the cell is fewer than 5 pixels wider than the button.
        /// Example: X 0, width 100, ButtonWidth 24 gives X 77, width 23; a width of 28 leaves 4
        /// pixels and returns Empty, so neither draw method reserves a button.
        /// </summary>
        private Rectangle GetRectangleButton(Rectangle displayRectangle)
        {
            if (displayRectangle.Width - this.ButtonWidth < 5)
            {
                return Rectangle.Empty;
            }
            else
            {
                return new Rectangle(displayRectangle.Right - this.ButtonWidth + 1, displayRectangle.Y,
                    this.ButtonWidth - 1, displayRectangle.Height);
            }
        }

        /// <summary>
        /// Draws nothing when the strip is Empty. Otherwise it fills the strip with
        /// ButtonBackColor, outlines it in ButtonForeColor and writes ButtonText with a 2-pixel
        /// inset. The text uses the control's own Font and the system control-text brush, not the
        /// font and colours passed to Draw.
        /// </summary>
        private void DrawButton(Graphics g, Rectangle displayRectangle)
        {
            var rect = GetRectangleButton(displayRectangle);
            if (rect == Rectangle.Empty)
            {
                return;
            }
            using (var brBackColor = new SolidBrush(ButtonBackColor))
            {
                using (var pen = new Pen(ButtonForeColor))
                {
                    using (var pen2 = new Pen(ButtonForeColor))
                    {
                        using (var pen3 = new Pen(ButtonForeColor, 2))
                        {
                            g.FillRectangle(brBackColor, rect);
                            g.DrawRectangle(pen, rect);
                            g.DrawRectangle(pen2, -1, -1, 1, 1);
                            g.DrawRectangle(pen2, 0, rect.Bottom, 1, 1);
                            g.DrawRectangle(pen2, rect.Right, 0, 1, 1);
                            g.DrawRectangle(pen2, rect.Right, rect.Bottom, 1, 1);

                            // Same mapping as DrawLabel, but taken from the child button's
                            // TextAlign; Init sets that to MiddleCenter, which gives Center.
                            stringFormat.Alignment = (button.TextAlign == ContentAlignment.TopLeft
                                || button.TextAlign == ContentAlignment.MiddleLeft
                                || button.TextAlign == ContentAlignment.BottomLeft) ? StringAlignment.Near :
                                (
                                (button.TextAlign == ContentAlignment.TopRight
                                || button.TextAlign == ContentAlignment.MiddleRight
                                || button.TextAlign == ContentAlignment.BottomRight) ? StringAlignment.Far : StringAlignment.Center);

                            g.DrawString(ButtonText, Font, SystemBrushes.ControlText,
                                new RectangleF(rect.Left + 2, rect.Top + 2, rect.Width - 4, rect.Height - 4),
                                stringFormat);
                        }
                    }
                }
            }
        }
        #endregion //Методы
        #endregion

        #region События контрола

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CheckForButtonWidth();
        }


        /// <summary>
        /// Keeps the child label's text colour in step with ForeColor; grid painting uses the
        /// foreColor argument of Draw instead.
        /// </summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            label.ForeColor = this.ForeColor;
        }
        #endregion //События контрола

        #region Обработчики событий

        private void Button_Click(object sender, EventArgs e)
        {
            this.OnButtonClicked();
        }
        void Label_TextChanged(object sender, EventArgs e)
        {
            this.OnValueChanged();
        }
        #endregion//Обработчики событий


        #region IControlsInfo

        /// <summary>
        /// Keeps the ToString form of any value, or string.Empty for null, so the getter always
        /// yields a string.
        /// </summary>
        object IControlsInfo.DefaultValue
        {
            get => defaultValue;
            set
            {
                if (value == null)
                {
                    defaultValue = string.Empty;
                }
                else
                {
                    defaultValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// EmulateMouseClick, GenerateValueChangedOnLeaving, IsDefaultDrawing and ToolTipText are
        /// constants; IsBindingGrid always reads false and discards assignments.
        /// </summary>
        bool IControlsInfo.EmulateMouseClick => true;

        TzSimpleStringFilter filterControl;
        /// <summary>
        /// Created on first access and reused afterwards, so ParseFilter reads OnlySingle from the
        /// same instance that callers receive.
        /// </summary>
        TzFilterControl IControlsInfo.FilterControl
        {
            get
            {
                if (filterControl is null)
                {
                    filterControl = new TzSimpleStringFilter();
                }
                return filterControl;
            }
        }

        bool IControlsInfo.GenerateValueChangedOnLeaving => true;

        bool IControlsInfo.IsBindingGrid { get => false; set { } }

        bool IControlsInfo.IsDefaultDrawing => false;

        string IControlsInfo.ToolTipText => string.Empty;

        /// <summary>
        /// Reads and writes the label text. A null assignment is ignored and the current text
        /// stays; any other value is stored as its ToString result.
        /// </summary>
        object IControlsInfo.Value
        {
            get { return this.Text; }
            set
            {
                if (value != null)
                {
                    this.Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Reading Handle creates the child button's window handle if it does not exist yet.
        /// </summary>
        public IntPtr EmulateClickHandle
        {
            get
            {
                return this.button.Handle;
            }
        }

        /// <summary>
        /// Paints the label part first and the button strip over it; the editable flag is not read.
        /// </summary>
        void IControlsInfo.Draw(Graphics g, Rectangle DisplayRectangle, object value,
            Font font, Color foreColor, Color backColor, bool editable)
        {

            DrawLabel(g, DisplayRectangle, value, font, foreColor, backColor);
            DrawButton(g, DisplayRectangle);
        }

        object IControlsInfo.IsCorrectValue(object value) => null;

        /// <summary>
        /// Strips prefixes in a fixed order: '!' sets isInvert, then '=' sets isEqual, then a lone
        /// pair of double quotes sets isEmpty. In single mode, or when the text is empty, the
        /// remainder becomes value. Otherwise '&gt;' or '&gt;=' set minValue, '&lt;' or '&lt;=' set
        /// maxValue, and text containing the range separator splits into minValue and maxValue.
        /// Outputs not assigned on a path keep the caller's values. Example in single mode: "!=abc"
        /// gives isInvert true, isEqual true and value "abc".
        /// </summary>
        bool IControlsInfo.ParseFilter(string text,
            ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            // An empty string is not treated as a filter: the method returns false and no output
            // is changed.
            if (text == string.Empty) return false;
            bool onlySingle = ((IControlsInfo)this).FilterControl.OnlySingle;

            if (text[0] == '!')
            {
                isInvert = true;
                // Trimming after the removal makes "! abc" behave like "!abc".
                text = text.Remove(0, 1).Trim();
            }
            else
            {
                isInvert = false;
            }

            // "!" alone returns true with isInvert and isEmpty both true.
            if (text.Length == 0)
            {
                isEmpty = true;
                return true;
            }

            if (text[0] == '=')
            {
                isEqual = true;
                text = text.Remove(0, 1).Trim();
            }
            else
            {
                isEqual = false;
            }

            if (text.Length == 0)
            {
                isEmpty = true;
                return true;
            }

            // After the two quote characters are stripped, text is empty and value becomes the
            // empty string in both single and range mode.
            if (text == "\"\"")
            {
                isEmpty = true;
                text = text.Remove(0, 2).Trim();
            }
            else
            {
                isEmpty = false;
            }

            if (onlySingle || text.Length == 0)
            {
                value = text;
            }
            else
            {
                // ">=10" gives minValue "10" with isEqual true; ">10" leaves isEqual as the
                // earlier '=' check set it.
                if (text[0] == '>')
                {
                    text = text.Substring(1).Trim();
                    if (text.Length > 0 && text[0] == '=')
                    {
                        isEqual = true;
                        text = text.Remove(0, 1);
                    }
                    minValue = text;
                }
                else
                {
                    if (text[0] == '<')
                    {
                        text = text.Substring(1).Trim();
                        if (text.Length > 0 && text[0] == '=')
                        {
                            isEqual = true;
                            text = text.Remove(0, 1);
                        }
                        maxValue = text;
                    }
                    else
                    {
                        // The separator counts only after the first and before the last character;
                        // with "10", separator, "20", minValue becomes "10", maxValue "20" and
                        // isEqual true. A separator at either end leaves the whole text as value.
                        int i = text.IndexOf(TzTypesSettings.SeparatorFilterFromTo);
                        if (i > 0 && i < text.Length - 1)
                        {
                            minValue = text.Substring(0, i).Trim();
                            maxValue = text.Substring(i + 1).Trim();
                            isEqual = true;
                        }
                        else
                        {
                            value = text;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Any non-null value is shown by its ToString result; null gives string.Empty.
        /// </summary>
        string IControlsInfo.TextValue(object value)
        {
            if (value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }


        #endregion
    }
}
