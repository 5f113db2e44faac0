/*
 * Provides a grid cell editor for yes/no values, based on a check box, and implements
 * IControlsInfo. Every value that goes through Value, TextValue or Draw must be a boxed bool, and
 * IsCorrectValue throws for anything else. ParseFilter accepts only text that bool.TryParse
 * understands. Draw paints a cell by rendering a private off-screen CheckBox to a bitmap, except
 * when the value is true and Red is set, when it draws a border and an embedded bitmap resource
 * instead. The bool filter control is created on first request and released in Dispose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using IxtaVik;
using System;

namespace PelriDor
{
    public class TzGridCheckBox : System.Windows.Forms.CheckBox, IControlsInfo
    {
        /// <summary>
        /// Starts as false; the DefaultValue setter changes it only when given a boxed bool.
        /// </summary>
        private bool defaultValue = new bool();
        private TzBoolFilter boolFilter = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Red { get; set; }
        /// <summary>
        /// Off-screen check box that Draw reconfigures on each call and renders into a bitmap; it
        /// is separate from this control's own checked state.
        /// </summary>
        private System.Windows.Forms.CheckBox _checkBox = new System.Windows.Forms.CheckBox();

        #region Constructor/Destructor
        public TzGridCheckBox()
        {
            Red = false;
            BackColor = Color.White;
            // The control starts hidden and 16 pixels high, with its box centred.
            Visible = false;
            CheckAlign = ContentAlignment.MiddleCenter;
            Height = 16;
        }

        /// <summary>
        /// Base handlers run first, then ValueChanged is raised for every change of Checked,
        /// whether it comes from the user or from the Value setter.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        /// <summary>
        /// Space flips Checked here, which raises ValueChanged through OnCheckedChanged;
        /// base.OnKeyDown is not called for any key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                Checked = !Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the lazily created filter and clears the reference, so a second Dispose
            // call does not reach it again.
            if (disposing)
                if (boolFilter != null)
                {
                    boolFilter.Dispose();
                    boolFilter = null;
                }
            base.Dispose(disposing);
        }
        #endregion

        #region IControlsInfo Members
        public string ToolTipText
        {
            get { return string.Empty; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }
        public bool EmulateMouseClick { get { return true; } }

        /// <summary>
        /// Empty text succeeds without touching value. Other text goes through bool.TryParse, which
        /// ignores case, so "TRUE" sets value to true. The range, equality, invert and empty flags
        /// are never changed here.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            if (text == string.Empty)
                return true;

            bool b = false;

            if (!bool.TryParse(text, out b))
            {
                MessageBox.Show(TzLocalization.CreateText(520037, "Can't interprete this string!"));
                return false;
            }
            value = b;
            return true;
        }

        public event EventHandler ValueChanged;

        public TzFilterControl FilterControl
        {
            get { if (boolFilter == null) boolFilter = new TzBoolFilter(); return boolFilter; }
        }

        public bool GenerateValueChangedOnLeaving { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return Checked; }
            // IsCorrectValue throws on null or non-bool input before Checked is assigned;
            // Invalidate forces a repaint with the new state.
            set { Checked = (bool)IsCorrectValue(value); Invalidate(); }
        }
        public bool IsDefaultDrawing { get { return false; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue
        {
            get { return defaultValue; }
            set
            {
                // Null or non-bool input is ignored silently, so the previous default stays.
                if (value != null && value.GetType() == typeof(bool))
                    defaultValue = (bool)value;
            }
        }
        public object IsCorrectValue(object value)
        {
            if (value == null)
            {
                throw new Exception("Value of TzGridCheckBox can not be null !");
            }

            if (value.GetType() != typeof(bool))
            {
                throw new Exception("Value of TzGridCheckBox must be boolean !");
            }

            return value;
        }
        /// <summary>
        /// Returns lowercase "true" or "false", which ParseFilter accepts back.
        /// </summary>
        public string TextValue(object value)
        {
            if ((bool)IsCorrectValue(value) == true)
                return "true";
            return "false";
        }
        public void Draw(Graphics g, Rectangle rect, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            // Throws for a null or non-bool cell value before any drawing happens.
            bool check = (bool)IsCorrectValue(value);
            _checkBox.Size = rect.Size;
            _checkBox.Checked = check;
            _checkBox.CheckAlign = this.CheckAlign;
            _checkBox.Font = font;
            _checkBox.ForeColor = foreColor;
            _checkBox.BackColor = backColor;
            _checkBox.Enabled = editable;
            // The bitmap has the cell's size and is disposed after each call, so nothing is cached
            // between cells.
            using (Bitmap bmp = new Bitmap(rect.Width, rect.Height))
            {
                _checkBox.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                if (check && Red)
                {
                    // Centres a 16-pixel-wide strip horizontally in the cell. For a cell 40 wide
                    // at Left 10, boxPositionX = 10 + (40 - 16) / 2 = 22, and the strip is inset
                    // by 1 pixel at the top and bottom.
                    int boxPositionX = rect.Left + (rect.Width - 16) / 2;
                    Rectangle temp = new Rectangle(boxPositionX, rect.Top + 1, 16, rect.Height - 2);
                    Rectangle box = BoxRectangle(temp);
                    using (Pen pen = editable ? new Pen(TzControlPaint.ButtonBorderColor, 0) : new Pen(TzControlPaint.DisabledButtonBorderColor, 0))
                        g.DrawRectangle(pen, box);

                    // Inside this branch check and Red are both true, so the name is built as the
                    // prefix followed by "Checked Red.bmp".
                    var resourceNameBuilder = new StringBuilder("TelbeNix.Resources.Graphics.CheckBox - ");
                    if (check == true)
                        resourceNameBuilder.Append("Checked ");
                    else
                        resourceNameBuilder.Append("Unchecked ");

                    if (check == true && Red == true)
                        resourceNameBuilder.Append("Red");
                    else if (editable == true)
                        resourceNameBuilder.Append("Normal");
                    else
                        resourceNameBuilder.Append("Disabled");

                    resourceNameBuilder.Append(".bmp");
                    string resourceName = resourceNameBuilder.ToString();

                    // The resource must exist in the assembly of this object's type;
                    // GetManifestResourceStream returns null otherwise, and the Bitmap constructor
                    // then throws.
                    using (Image image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream(resourceName)))
                        g.DrawImage(image, box.X + 1, box.Y + 1, box.Width - 1, box.Height - 1);
                }
                else
                    g.DrawImage(bmp, rect);
            }

        }

        /// <summary>
        /// Places a 12x12 box inside rect according to the string alignment derived from
        /// CheckAlign. For a centred 16x14 strip, posX = (16 - 12) / 2 - 1 = 1 and posY = (14 - 12)
        /// / 2 - 1 = 0. Far alignment keeps 1 pixel from the right edge and 2 pixels from the
        /// bottom edge.
        /// </summary>
        protected Rectangle BoxRectangle(Rectangle rect)
        {
            StringFormat format = TzControlPaint.GetStringFormat(this.CheckAlign);
            int posX = 0;
            int posY = 0;
            if (format.Alignment == StringAlignment.Near)
                posX = 0;
            else if (format.Alignment == StringAlignment.Center)
                posX = (rect.Width - 12) / 2 - 1;
            else// StringAlignment.Far
                posX = rect.Width - 12 - 1;
            switch (format.LineAlignment)
            {
                case StringAlignment.Center:
                    posY = (rect.Height - 12) / 2 - 1;
                    break;

                case StringAlignment.Near:
                    posY = 0;
                    break;

                case StringAlignment.Far:
                    posY = rect.Height - 12 - 2;
                    break;
            }
            return new Rectangle(rect.Left + posX, rect.Top + posY, 12, 12);
        }
        #endregion

    }
}
