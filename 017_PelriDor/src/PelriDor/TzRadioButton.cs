/*
 * Radio button with localized text and tooltip, kept in flat style, that checks itself on mouse
 * press. Its text comes from a localization string that pushes updates through
 * Text_LocalizeString. The tooltip is shown on hover only while AutoEllipsis is off. Disposal
 * unhooks and releases the string, the tooltip and the component container.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TzLocalizationString = IxtaVik.TzLocalizationString;

namespace PelriDor
{
	public class TzRadioButton: RadioButton
	{
		private System.ComponentModel.Container components;
        private IxtaVik.TzLocalizationString m_Text;
		private System.Windows.Forms.ToolTip tooltip;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new FlatStyle FlatStyle
		{
			// The setter ignores the value and always sets Flat, so the System assignment in
			// InitControl also ends up as Flat.
			get { return base.FlatStyle; }
			set { base.FlatStyle = System.Windows.Forms.FlatStyle.Flat; }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			get { return m_Text.LocalizationID; }
			set { m_Text.LocalizationID = value; }
        }
		
		public TzRadioButton()
		{
			InitializeComponent();
			InitControl();
        }
		
		private void InitControl()
		{
			InitializeComponent();
			this.AutoEllipsis = false;
			tooltip = new ToolTip();
			FlatStyle = FlatStyle.System;
			TabStop = false;
			// UserMouse makes the control do its own mouse processing, and OnMouseDown sets
			// Checked.
			SetStyle(ControlStyles.UserMouse, true);
			UpdateStyles();
			m_Text = new TzLocalizationString(0, Text, this);
			m_Text.LocalizeString += Text_LocalizeString;
			m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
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
				m_Text.LocalizeString -= Text_LocalizeString;
				m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;
				m_Text.Dispose();
				m_Text = null;
            }
			if (components != null)
			{
				components.Dispose();
				components = null;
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

		protected override void OnMouseEnter( EventArgs e )
		{
			base.OnMouseEnter(e);
			// With AutoEllipsis on, no localized tooltip is set or removed here.
			if(!AutoEllipsis)
				SetTooltip(m_Text.ToolTipText);
        }

		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave(e);
			if(!AutoEllipsis)
				DelTooltip();
        }

		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown(e);
			// Checks on press rather than on release, and only while the button is enabled and
			// visible.
			if(Enabled && Visible)
				Checked = true;
        }

		protected override void OnCheckedChanged( EventArgs e )
		{
			base.OnCheckedChanged(e);
			// A checked button is taken out of the tab order.
			if(Checked)
				TabStop = false;
        }
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				DoneControl();
			base.Dispose(disposing);
		}

		private void Text_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			// Off the UI thread, the text update is posted through BeginInvoke; otherwise it runs
			// at once.
			Action act = delegate{ Text = args.Text; };
			if(InvokeRequired)
				BeginInvoke(act);
			else
				act();
		}

		private void Text_UpdateBoundsRequired(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			// Reports the control's rectangle in screen coordinates.
			args.Bounds = new Rectangle(PointToScreen(Point.Empty), this.Size);
		}

		#region Component Designer generated code
		#pragma warning disable 0169

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#pragma warning restore 0169
		#endregion
    }
}
