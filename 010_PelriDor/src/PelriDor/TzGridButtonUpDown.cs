/*
 * Draws a two-part spin button, with an up image over a down image, and reports each left click
 * through its own Click event. The event's bool tells whether the upper half was hit. Mouse down
 * captures the pointer, and mouse up releases it and decides the half from the release position.
 * OnPaint fills with BackColor and Draw fills with the grid cell's back colour, so a grid can show
 * the control in cells. Most grid interface members return fixed values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IxtaVik;

namespace PelriDor
{
	public class TzGridButtonUpDown : System.Windows.Forms.Control, PelriDor.IControlsInfo
	{
        #region Events
        /// <summary>
        /// Raised from OnMouseUp; InitControl turns off the StandardClick style, so Control's own
        /// click is not raised for mouse clicks.
        /// </summary>
        public event UpDownClickEventHandler Click;

        public delegate void UpDownClickEventHandler(object sender, bool up);
        #endregion

        #region Public properties
        /// <summary>
        /// Both images must be set for either to be drawn.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageUp { get { return imageUp; } set { imageUp = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image ImageDown { get { return imageDown; } set { imageDown = value; } }
        #endregion

        #region Local colors definition

        Color m_normalBorderLineColor = Color.FromArgb(100, 120, 156);
        Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);

        Image imageUp = null;
        Image imageDown = null;
        #endregion

        private System.ComponentModel.Container components;

        object value = null;

        public TzGridButtonUpDown()
        {
            InitControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Rectangle rcC = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            Graphics g = pe.Graphics;

            DrawButtonFace(g, rcC, BackColor, m_normalBorderLineColor, m_normalBorderPointColor);

            base.OnPaint(pe);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Neither this method nor OnMouseUp calls the base handler, so MouseDown and MouseUp
        /// subscribers are not notified.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Capture = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (Capture)
            {
                Capture = false;
                Invalidate();
                // up is true when the release point is in the top half, middle row included: for
                // Height 20, Y from 0 to 10 gives true and Y 11 or more gives false. Because the
                // pointer is captured, a release above the control (negative Y) also gives true.
                if (Click != null) Click(this, e.Y <= Height / 2);
            }
        }

        private void InitControl()
        {
            SetStyle(ControlStyles.StandardClick, false);
        }

        /// <summary>
        /// Fills and outlines rc. When both images exist, it places the up image at the top and the
        /// down image h pixels lower, each centred horizontally or, if wider than rc, pinned to the
        /// left edge.
        /// </summary>
        private void DrawButtonFace(Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor)
        {
            using (SolidBrush br = new SolidBrush(fillColor))
            using (Pen penLine = new Pen(borderLineColor))
            using (Pen penPoint = new Pen(borderPointColor))
            {
                g.FillRectangle(br, rc);
                g.DrawRectangle(penLine, rc);

                if (ImageUp != null && ImageDown != null)
                {
                    // A 21x21 client gives rc 20x20 and h = 9. An 8-pixel-wide image goes to x = 0
                    // + 10 - 4 = 6, with the up image at y = -1 and the down image at y = 8.
                    int h = rc.Height / 2 - 1;
                    Rectangle rect = ImageUp.Width > rc.Width
                        ? new Rectangle(rc.X, rc.Y, rc.Width - 1, h)
                        : new Rectangle(rc.X + rc.Width / 2 - ImageUp.Width / 2, rc.Y - 1, ImageUp.Width - 1, h);

                    // DrawImageUnscaled takes only the rectangle's position and draws the image at
                    // its own size, so the width and height computed above do not clip it.
                    g.DrawImageUnscaled(ImageUp, rect);

                    rect = ImageDown.Width > rc.Width
                        ? new Rectangle(rc.X, rc.Y + h, rc.Width - 1, h)
                        : new Rectangle(rc.X + rc.Width / 2 - ImageDown.Width / 2, rc.Y + h - 1, ImageDown.Width - 1, h);
                    
                    g.DrawImageUnscaled(imageDown, rect);
                }
            }
        }

        public void RePaint()
        {
            Invalidate();
        }

        void locCaption_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Text = args.Text;
        }

        void locCaption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            Rectangle srcBounds = new Rectangle(PointToScreen(Location), Size);
            args.Bounds = srcBounds;
        }

        #region IControl Members

        public string ToolTipText
        {
            get { return string.Empty; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }

        public bool EmulateMouseClick { get { return true; } }

        /// <summary>
        /// No filter parser or filter control is supplied: ParseFilter always returns false and
        /// FilterControl is null.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert, ref bool isEmpty)
        {
            return false;
        }

        public event EventHandler ValueChanged;

        public TzFilterControl FilterControl
        {
            get { return null; }
        }

        public bool GenerateValueChangedOnLeaving { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
            }
        }

        public bool IsDefaultDrawing { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return null; } set { } }

        public object IsCorrectValue(object value)
        {
            return value;
        }

        public string TextValue(object value)
        {
            return string.Empty;
        }

        #endregion

        #region IControl Members

        /// <summary>
        /// Cell painting fills with the grid cell's backColor and uses the same border colours as
        /// OnPaint.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            DrawButtonFace(g, DisplayRectangle, backColor, m_normalBorderLineColor, m_normalBorderPointColor);
        }


        public void Filtering(TzGrid grid, TzColumn column)
        {
        }

        #endregion

        #region IControl Members


        public void ImportFromTable(DataTable dt)
        {
        }

        #endregion
    }
}
