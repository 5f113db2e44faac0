/*
 * Draws a separator line, either vertical or horizontal with caption text in front of it, and
 * takes the caption from a localization string. Colour, width and dash style are mirrored into one
 * shared pen, and those setters repaint only when the value changes. All drawing happens in
 * OnPaintBackground. The control is kept out of tab order and is not selectable, and hovering
 * shows the localized tooltip text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Horizontal, horizontal and Right share the value of Gorizontal, so the single Gorizontal
	/// case in painting handles all four.
	/// </summary>
	public enum LineOrientation
	{
		Vertical,
		Gorizontal,
		Horizontal = Gorizontal,
		horizontal = Gorizontal,
		// A horizontal line drawn to the right of the caption.
		Right = Gorizontal
    }

	public class Line: Control
	{
		public Line()
		{
			InitControl();
        }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseMargin
		{
			get;
			set;
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LineColor
		{
			get { return lineColor; }
			set
			{
				if (value != lineColor)
				{
					// The pen is updated together with the field, because painting reads colour,
					// width and dash style only from the pen.
					lineColor = pen.Color = value;
					Invalidate();
				}
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int LineWidth
		{
			get { return lineWidth; }
			set
			{
				if (value != lineWidth)
				{
					pen.Width = lineWidth = value;
					Invalidate();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public LineOrientation LineOrientation
		{
			get { return lineOriantation; }
			set
			{
				if (value != lineOriantation)
				{
					lineOriantation = value;
					Invalidate();
                }
            }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Drawing2D.DashStyle LineStyle
		{
			get { return lineStyle; }
			set
			{
				if (value != lineStyle)
				{
					pen.DashStyle = lineStyle = value;
					Invalidate();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Caption
		{
			get { return Text; }
			set { Text = value; Invalidate(); }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			get { return m_Text.LocalizationID; }
			set { m_Text.LocalizationID = value; }
        }

		[DefaultValue(0)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new int TabIndex
		{
			// Always reports 0 and stores 0 whatever is assigned. It is hidden from the designer
			// and the editor, as is TabStop below.
			get { return 0; }
			set { base.TabIndex = 0; }
        }

		[DefaultValue(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool TabStop
		{
			get { return false; }
			set { base.TabStop = false; }
        }

		private void InitControl()
		{
			InitializeComponent();
			tooltip = new ToolTip();
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			// FixedHeight is cleared so the line can be sized vertically. ResizeRedraw makes any
			// resize repaint, since every drawing coordinate is computed from Width and Height.
			SetStyle(ControlStyles.Selectable | ControlStyles.FixedHeight, false);
			SetStyle(ControlStyles.ResizeRedraw, true);
			TabStop = false;
			// The current Caption is passed as the initial text. Localized text arrives later
			// through Text_LocalizeString.
			m_Text = new TzLocalizationString(0, Caption, this);
			m_Text.LocalizeString += Text_LocalizeString;
			m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
			Size = new Size(100,10);
        }

		private void DoneControl()
		{
			if(tooltip != null)
			{
				tooltip.Dispose();
				tooltip = null;
            }
			if(m_Text != null)
			{
				// Handlers are removed before the string is disposed. Each field is nulled, so a
				// second call skips it.
				m_Text.LocalizeString -= Text_LocalizeString;
				m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;
				m_Text.Dispose();
				m_Text = null;
            }
			if(pen != null)
			{
				pen.Dispose();
				pen = null;
            }
        }

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
        }

		public void DelTooltip()
		{
			tooltip.RemoveAll();
        }

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetTooltip(m_Text.ToolTipText);
        }

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			DelTooltip();
        }

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
			Graphics gr = pevent.Graphics;
			switch(LineOrientation)
			{
			case LineOrientation.Vertical:
				// The line is centred on the width. Width 10 and LineWidth 3 give x = 5 - 1 = 4,
				// with the line running from y 1 to Height - 1.
				gr.DrawLine(pen, Width / 2 - LineWidth / 2, 1, Width / 2 - LineWidth / 2, Height - 1);
				break;
			case LineOrientation.Gorizontal:
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Near;
				sf.LineAlignment = StringAlignment.Center;
				SolidBrush brush = new SolidBrush(ForeColor);
				Size size = UIUtils.TextSize(Text, Font, Width, sf);
				// The caption is drawn at the left, after Margin.Left when UseMargin is set, and
				// is centred vertically by its measured height.
				Rectangle rect = new Rectangle(UseMargin ? Margin.Left : 0, (Height - size.Height) / 2, size.Width, size.Height);
				gr.DrawString(Text, Font, brush, rect, sf);
				// The line starts right after the caption width, shifted by half the horizontal
				// margin total when UseMargin is set. It runs to the right edge minus that total
				// less one. With Height 10 and LineWidth 1 it lies at y = 5.
				gr.DrawLine(pen, size.Width + (UseMargin ? Margin.Size.Width / 2 : 0), Height / 2 - LineWidth / 2, Width -
					(UseMargin ? Margin.Size.Width - 1 : 0), Height / 2 - LineWidth / 2);
				sf.Dispose();
				brush.Dispose();
				break;
			}
        }
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				DoneControl();
			base.Dispose(disposing);
        }

		private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			// Localization events may be raised on another thread. In that case the caption is set
			// asynchronously on the UI thread through BeginInvoke.
			if(InvokeRequired)
				BeginInvoke((MethodInvoker) delegate{ Caption = args.Text; });
			else
				Caption = args.Text;
		}

		private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
		{
			// Reports the control's rectangle in screen coordinates to the localization string.
			args.Bounds = new Rectangle(PointToScreen(Point.Empty), this.Size);
		}

		#region Component Designer generated code
		#pragma warning disable 0169

		private void InitializeComponent()
		{
		}
		#pragma warning restore 0169
		#endregion
		
		private Color lineColor = Color.Black;
		private System.Drawing.Drawing2D.DashStyle lineStyle;
		private int lineWidth = 1;
		private LineOrientation lineOriantation = LineOrientation.Gorizontal;
		/// <summary>
		/// The pen starts black with width 1 and the default solid dash style. This matches the
		/// field defaults, so the pen and the fields agree before any setter runs.
		/// </summary>
		private Pen pen = new Pen(Color.Black);
		private TzLocalizationString m_Text;
		private System.Windows.Forms.ToolTip tooltip;
	}
}
