/*
 * Draws a flat button that has a border, lighter corner pixels and a chevron arrow, and tracks its
 * look with a small state machine. Mouse and enabled-state handlers move m_buttonState between
 * Normal, Hover, Pushed and Disabled and call Invalidate. OnPaint then picks the colour set for
 * the current state. The class's own Click event replaces the standard click and is raised from
 * OnMouseUp only after a left press has captured the mouse.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Summary description for TzDropDownButton.
	/// </summary>
	public class TzDropDownButton : System.Windows.Forms.Control
	{		
		#region enumerations
		public enum ArrowDirection
		{
			Left,
			Right,
			Top,
			Bottom,
			/// <summary>
			/// Down shares the value of Bottom, so both draw the same downward arrow.
			/// </summary>
			Down = Bottom
		};
		/// <summary>
		/// Selects the colour set that OnPaint passes to DrawButtonFace.
		/// </summary>
		private enum ButtonState
		{
			Normal,
			Hover,
			Pushed,
			Disabled
		};		
		#endregion

		#region member variables
		/// <summary>
		/// m_direction--arrow direction.
		/// </summary>
		private ArrowDirection m_direction = ArrowDirection.Top;
		/// <summary>
		/// Set by OnMouseEnter and OnMouseLeave, and read after a release to choose between Hover
		/// and Normal.
		/// </summary>
		private bool m_bMouseInside;
		/// <summary>
		/// normal color.
		/// </summary>
		private Color m_normalBorderLineColor = Color.FromArgb(100, 120, 156);// border line color.
		private Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);// border point color.
		private Color m_normalFillColor = Color.FromArgb(179, 209, 252);// fill color.
		/// <summary>
		/// hover color.
		/// </summary>
		private Color m_hoverBorderLineColor = Color.FromArgb(156, 178, 229);// border line color.
		private Color m_hoverBorderPointColor = Color.FromArgb(207, 219, 236);// border point color.
		private Color m_hoverFillColor = Color.FromArgb(198, 235, 255);// fill color.
		/// <summary>
		/// pushed color.
		/// </summary>
		private Color m_pushedBorderLineColor = Color.FromArgb(185, 203, 243);// border line color.
		private Color m_pushedBorderPointColor = Color.FromArgb(217, 227, 246);// border point color.
		private Color m_pushedFillColor = Color.FromArgb(124, 164, 240);// fill color.
		/// <summary>
		/// Disabled color.
		/// </summary>
		private Color m_disabledBorderLineColor = Color.FromArgb(232, 232, 223);// border line color.
		private Color m_disabledBorderPointColor = Color.FromArgb(243, 243, 238);// border point color.
		private Color m_disabledFillColor = Color.FromArgb(237, 237, 230);// fill color.
		private Color m_disabledArrowColor = Color.FromArgb(201, 201, 194);// arrow color.

		/// <summary>
		/// Normal
		/// </summary>
		private Color m_arrowColor = Color.FromArgb(77, 97, 133);//arrow color.
		/// <summary>
		/// Current state of this button.
		/// </summary>
		private ButtonState m_buttonState;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region event hander
		/// <summary>
		/// Occurs when the button is clicked
		/// </summary>
		public new event System.EventHandler Click;
		#endregion

		#region constructor/destructor
		public TzDropDownButton()
		{
			// With StandardClick off, the base Control raises no click of its own; the hiding
			// Click event below is raised from OnMouseUp.
			this.SetStyle(ControlStyles.StandardClick, false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region override functions
		protected override void OnPaint(PaintEventArgs pe)
		{
			// The rectangle is one pixel smaller because DrawRectangle covers width+1 pixels; a
			// 16x16 client gives rc from 0 to 15, so the border stays inside.
			Rectangle rc = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
			Graphics g = pe.Graphics;

			switch(m_buttonState)
			{
				case ButtonState.Hover:
					DrawButtonFace(g, rc, this.m_hoverFillColor, this.m_hoverBorderLineColor, this.m_hoverBorderPointColor, this.m_arrowColor);
					break;
				case ButtonState.Normal:							
					DrawButtonFace(g, rc, this.m_normalFillColor, this.m_normalBorderLineColor, this.m_normalBorderPointColor, this.m_arrowColor);
					break;
				case ButtonState.Pushed:
					DrawButtonFace(g, rc, this.m_pushedFillColor, this.m_pushedBorderLineColor, this.m_pushedBorderPointColor, this.m_arrowColor);
					break;
				case ButtonState.Disabled:
					DrawButtonFace(g, rc, this.m_disabledFillColor, this.m_disabledBorderLineColor, this.m_disabledBorderPointColor, this.m_disabledArrowColor);
					break;
			}
			base.OnPaint(pe);
		}

		/// <summary>
		/// draq drop down button.
		/// </summary>
		private void DrawButtonFace(Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor, Color arrowColor)
		{
			using(SolidBrush sBrush = new SolidBrush(fillColor))
			{
				using(Pen borderLinePen = new Pen(borderLineColor))
				{
					using(Pen borderPointPen = new Pen(borderPointColor))
					{
						using(Pen arrowPen = new Pen(arrowColor, 2F))
						{
							g.FillRectangle(sBrush, rc);
							g.DrawRectangle(borderLinePen, rc);
							// These 1x1 rectangles cover 2x2 pixels in the lighter point colour to
							// soften each corner; the first starts at -1,-1, so only pixel 0,0
							// shows.
							g.DrawRectangle(borderPointPen, -1, -1, 1, 1);
							g.DrawRectangle(borderPointPen, 0, rc.Bottom, 1, 1);
							g.DrawRectangle(borderPointPen, rc.Right, 0, 1, 1);
							g.DrawRectangle(borderPointPen, rc.Right, rc.Bottom, 1, 1);
							// Only Bottom (or Down) and Top draw an arrow; Left and Right leave
							// the face plain.
							switch(m_direction)
							{
								case ArrowDirection.Bottom:
									Point pLeft, pMiddle, pRight;
									// With rc 15x15, half sizes are 7, giving points (3,5), (7,9)
									// and (11,5), a V pointing down; Top mirrors these to (3,9),
									// (7,5) and (11,9).
									pLeft = new Point(rc.Width / 2 - 4, rc.Height / 2 - 2);// left point
									pMiddle = new Point(rc.Width / 2, rc.Height / 2 + 2);// middle point
									pRight = new Point(rc.Width / 2 + 4, rc.Height / 2 - 2);// right point
									g.DrawLines(arrowPen, new Point[] {pLeft, pMiddle, pRight});
									break;
								case ArrowDirection.Top:
									pLeft = new Point(rc.Width / 2 - 4, rc.Height / 2 + 2);// left point
									pMiddle = new Point(rc.Width / 2, rc.Height / 2 - 2);// middle point
									pRight = new Point(rc.Width / 2 + 4, rc.Height / 2 + 2);// right point
									g.DrawLines(arrowPen, new Point[] {pRight, pMiddle, pLeft});
									break;
							}
						}
					}
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if((e.Button == MouseButtons.Left) && (m_buttonState != ButtonState.Disabled))// 左键按下
			{
				// Capturing the mouse makes the matching mouse-up arrive here even if the button
				// is released outside the control.
				this.Capture = true;
				m_buttonState = ButtonState.Pushed;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Capture is set only by a left press in OnMouseDown, so only such releases count.
			// Click is raised whether or not the pointer is still inside.
			if(this.Capture && (m_buttonState != ButtonState.Disabled))// 左键抬起
			{
				this.Capture = false;
				m_buttonState = m_bMouseInside ? ButtonState.Hover : ButtonState.Normal;
				Invalidate();
				if(Click != null)
				{
					Click(this, e);
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if(m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = true;
				// A pushed button stays Pushed while the pointer moves in or out, so the face
				// keeps looking pressed during a drag; only the inside flag changes.
				m_buttonState = (m_buttonState == ButtonState.Pushed) ? ButtonState.Pushed : ButtonState.Hover;
				Invalidate();
			}
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if(m_buttonState != ButtonState.Disabled)
			{
				m_bMouseInside = false;
				m_buttonState = (m_buttonState == ButtonState.Pushed) ? ButtonState.Pushed : ButtonState.Normal;
				Invalidate();
			}
			base.OnMouseLeave (e);
		}
		#endregion

		#region properties
		/// <summary>
		/// gets and sets the arrow direction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ArrowDirection Direction
		{
			get
			{
				return m_direction;
			}
			set
			{
				m_direction = value;
				Invalidate();
			}
		}

		#endregion

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			// Re-enabling always returns to Normal, even if the pointer is over the button. While
			// Disabled, the enter and leave handlers skip their updates, so m_bMouseInside may be
			// stale.
			if(!Enabled)
			{
				m_buttonState = ButtonState.Disabled;
			}
			else
			{
				m_buttonState = ButtonState.Normal;
			}
			Invalidate();
		}
	}
}
