/*
 * Draws a flat, owner-painted push button with normal, hover, pushed and disabled looks, chosen by
 * a small state machine that mouse enter, leave, down and up drive. It raises its own Click event
 * on a mouse click. Draw reuses the same face painting, so a grid can paint the button inside a
 * cell from a value and an editable flag. The caption comes from a localization object created
 * from Text in the constructor; its events replace Text and the tooltip, and Dispose detaches and
 * releases it. The grid interface members for filtering and values mostly return fixed answers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IxtaVik;

namespace PelriDor
{
	public class TzGridButton : System.Windows.Forms.Control, PelriDor.IControlsInfo
	{
		#region Local data
		/// <summary>
		/// Selects the colour set in OnPaint; the Disabled look is also used whenever Enabled is
		/// false, whatever state is stored.
		/// </summary>
		private enum ButtonState
		{
			Normal = 0,
			Hover = 1,
			Pushed = 2,
			Disabled = 3
		}

		/// <summary>
		/// Kept up to date by enter and leave so that mouse up can return to Hover or Normal.
		/// </summary>
		bool m_bMouseInside = false;
		ButtonState m_buttonState;
        TzLocalizationString locCaption = null;

		/// <summary>
		/// When set, its ToString text is painted instead of Text, both in OnPaint and in Draw.
		/// </summary>
		object value = null;
		#endregion

		#region Events
		/// <summary>
		/// Raised only through PerformClick; declaring it here hides the Click event inherited from
		/// Control.
		/// </summary>
		public event System.EventHandler Click;
		#endregion

		#region Public properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int LocalizationID
        {
            // Forwards to the localization object, which exists from the constructor until Dispose
            // sets it to null.
            set { locCaption.LocalizationID = value; }
            get { return locCaption.LocalizationID; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public StringAlignment Alignment
        {
            // Horizontal alignment of the caption inside the inset text rectangle used by
            // DrawButtonFace.
            get { return stringFormat.Alignment; }
            set { stringFormat.Alignment = value; }
        }

        /// <summary>
        /// When true, Draw fills a cell with the grid's back colour instead of the button's own
        /// fill colours.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseGridBackColor { get; set; }
        #endregion

        System.Drawing.StringFormat stringFormat = StringFormat.GenericDefault;

        string toolTipText = string.Empty;

        private System.ComponentModel.Container components;

		#region Local colors definition

		Color m_normalBorderLineColor  = Color.FromArgb(100, 120, 156);
		Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);
		Color m_normalFillColor        = Color.FromArgb(179, 209, 252);

		Color m_hoverBorderLineColor   = Color.FromArgb(156, 178, 229);
		Color m_hoverBorderPointColor  = Color.FromArgb(207, 219, 236);
		Color m_hoverFillColor         = Color.FromArgb(198, 235, 255);

		Color m_pushedBorderLineColor  = Color.FromArgb(185, 203, 243);
		Color m_pushedBorderPointColor = Color.FromArgb(217, 227, 246);
		Color m_pushedFillColor        = Color.FromArgb(124, 164, 240);

		Color m_disabledBorderLineColor  = Color.FromArgb(232, 232, 223);
		Color m_disabledBorderPointColor = Color.FromArgb(243, 243, 238);
		Color m_disabledFillColor        = Color.FromArgb(237, 237, 230);
		
		Color m_disabledArrowColor       = Color.FromArgb(201, 201, 194);
		Color m_arrowColor               = Color.FromArgb(77, 97, 133);

		#endregion

		System.Windows.Forms.ToolTip toolTip = new ToolTip();

		public TzGridButton()
		{
            UseGridBackColor = false;
            InitControl();
        }

        /// <summary>
        /// The localization object is released only on explicit disposal, after the component
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                DoneControl();
            }
            base.Dispose(disposing);
        }

		protected override void OnPaint(PaintEventArgs pe)
		{
			// One pixel comes off each side because DrawRectangle draws an outline one pixel wider
			// and taller than its rectangle, which would otherwise fall outside the client area.
			Rectangle rcC = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			Graphics g = pe.Graphics;

			string text = value != null ? value.ToString() : Text;

			switch (Enabled ? m_buttonState : ButtonState.Disabled)
			{
				case ButtonState.Hover :
					DrawButtonFace(g, rcC, m_hoverFillColor, m_hoverBorderLineColor, m_hoverBorderPointColor, m_arrowColor, text);
					break;
				case ButtonState.Normal :
					DrawButtonFace(g, rcC, m_normalFillColor, m_normalBorderLineColor, m_normalBorderPointColor, m_arrowColor, text);
					break;
				case ButtonState.Pushed :
					DrawButtonFace(g, rcC, m_pushedFillColor, m_pushedBorderLineColor, m_pushedBorderPointColor, m_arrowColor, text);
					break;
				case ButtonState.Disabled :
					DrawButtonFace(g, rcC, m_disabledFillColor, m_disabledBorderLineColor, m_disabledBorderPointColor, m_disabledArrowColor, text);
					break;
			}

			base.OnPaint (pe);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

		/// <summary>
		/// Only the left button pushes the face. Capturing the mouse makes the matching mouse up
		/// arrive here even if the pointer has left the control.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_buttonState != ButtonState.Disabled)
			{
				Capture = true;
				m_buttonState = ButtonState.Pushed;
				Invalidate();
			}

			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (Capture && m_buttonState != ButtonState.Disabled)
			{
				Capture = false;
				// Pressing, dragging out and releasing leaves m_bMouseInside false, so the face
				// returns to Normal rather than Hover.
				m_buttonState = m_bMouseInside ? ButtonState.Hover : ButtonState.Normal;
				Invalidate();
			}

			base.OnMouseUp (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = true;
				// While pushed, entering or leaving only updates m_bMouseInside; the pushed look
				// stays until mouse up.
				m_buttonState = m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Hover;
				Invalidate();
			}

			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = false;
				m_buttonState = m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Normal;
				Invalidate();
			}

			base.OnMouseLeave (e);
		}

        /// <summary>
        /// PerformClick runs after the base handler for any mouse button, because e.Button is not
        /// checked here.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            PerformClick();
        }

        /// <summary>
        /// Can also be called from code to raise Click without a mouse event; nothing happens when
        /// no handler is attached.
        /// </summary>
        public void PerformClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			Invalidate();
		}

        private void InitControl()
        {
            locCaption = new TzLocalizationString(Text);
            locCaption.LocalizeString += new TzLocalizeStringEventHandler(locCaption_LocalizeString);
            locCaption.UpdateBoundsRequired += new TzLocalizeStringEventHandler(locCaption_UpdateBoundsRequired);

            // Tooltip timings are in milliseconds; ShowAlways lets the tooltip appear even when
            // the form is not active.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
        }

        private void DoneControl()
        {
            if (locCaption != null)
            {
                locCaption.LocalizeString -= new TzLocalizeStringEventHandler(locCaption_LocalizeString);
                locCaption.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(locCaption_UpdateBoundsRequired);
                locCaption.Dispose();
                locCaption = null;
            }
        }

		/// <summary>
		/// Shared by OnPaint and Draw. It fills rc, outlines it, marks the four corners in the
		/// point colour, then draws the text in a rectangle inset by 2 pixels per side, aligned by
		/// stringFormat. A 100x20 cell at (0,0) gives a text area of 96x16 at (2,2).
		/// </summary>
		private void DrawButtonFace(Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor, Color arrowColor, string text)
		{
			using (SolidBrush br = new SolidBrush(fillColor))
			using (Pen penLine = new Pen(borderLineColor))
			using (Pen penPoint = new Pen(borderPointColor))
			using (Pen penArrow = new Pen(arrowColor, 2))
			{
				g.FillRectangle(br, rc);
				g.DrawRectangle(penLine, rc);
				// Each corner mark is a 1x1 rectangle outline covering a 2x2 pixel block, so the
				// one at (-1,-1) reaches the top-left pixel.
				g.DrawRectangle(penPoint, -1, -1, 1, 1);
				g.DrawRectangle(penPoint, 0, rc.Bottom, 1, 1);
				g.DrawRectangle(penPoint, rc.Right, 0 , 1, 1);
				g.DrawRectangle(penPoint, rc.Right, rc.Bottom , 1, 1);
                RectangleF rcF = new RectangleF(rc.Left + 2, rc.Top + 2, rc.Width - 4, rc.Height - 4);
                g.DrawString(text, Font, SystemBrushes.ControlText, rcF, stringFormat);
			}
		}

		public void RePaint()
		{
			Invalidate();
		}

        void locCaption_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            // Called by the localization object with the translated text and tooltip; setting Text
            // repaints through OnTextChanged.
            Text = args.Text;
            toolTipText = args.ToolTipText;
            toolTip.SetToolTip(this, toolTipText);
        }

        void locCaption_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {
            // Answers the localization object's request for bounds with the control's size and a
            // screen-converted position.
            Rectangle srcBounds = new Rectangle(PointToScreen(Location), Size);
            args.Bounds = srcBounds;
        }

        #region IControl Members

        /// <summary>
        /// Cell painting for the grid. The face is chosen by UseGridBackColor first and then by
        /// editable, never by the hover or pushed state of this control.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            string text = value != null ? value.ToString() : Text;
            if (UseGridBackColor)
            {
                DrawButtonFace(g, DisplayRectangle, backColor, m_normalBorderLineColor, m_normalBorderPointColor, m_arrowColor, text);
            }
            else if (editable)
            {
                DrawButtonFace(g, DisplayRectangle, m_normalFillColor, m_normalBorderLineColor, m_normalBorderPointColor, m_arrowColor, text);
            }
            else
            {
                DrawButtonFace(g, DisplayRectangle, m_disabledFillColor, m_disabledBorderLineColor, m_disabledBorderPointColor, m_disabledArrowColor, text);
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsBindingGrid { get { return false; } set { } }

        public bool EmulateMouseClick { get { return true; } }

        /// <summary>
        /// The button supplies no filter parser and, below, no filter control: ParseFilter always
        /// returns false and FilterControl is null.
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
            // Only stored; setting it neither repaints the control nor raises ValueChanged.
            get { return value; }
            set
            {
                this.value = value;
            }
        }

        public bool IsDefaultDrawing { get { return false; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DefaultValue { get { return null; } set { } }

        /// <summary>
        /// Returns its argument unchanged, so every value is accepted.
        /// </summary>
        public object IsCorrectValue(object value)
        {
            return value;
        }

        public string TextValue(object value)
        {
            return string.Empty;
        }

        #endregion

        #region IControlsInfo Members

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
