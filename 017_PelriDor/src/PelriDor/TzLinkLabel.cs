/*
 * Link label whose text comes from a localization string. Changes to the localization ID are
 * forwarded to that string, which pushes new text back through Text_LocalizeString and asks for
 * the control's screen bounds through Text_UpdateBoundsRequired. Hovering shows the string's
 * tooltip text. Disposal unhooks and releases the string, the tooltip and the component container.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TzLocalizationString = IxtaVik.TzLocalizationString;

namespace PelriDor
{
	public class TzLinkLabel: LinkLabel
	{
		private System.ComponentModel.Container components;
        private IxtaVik.TzLocalizationString m_Text;
		private System.Windows.Forms.ToolTip tooltip;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TextID
		{
			// Both reads and writes go straight to the localization string, so they need m_Text to
			// exist, that is after construction and before disposal.
			get { return m_Text.LocalizationID; }
			set { m_Text.LocalizationID = value; }
        }

		public TzLinkLabel()
		{
			InitControl();
        }

        private void InitControl()
        {
            InitializeComponent();
            tooltip = new ToolTip();
			// The underline appears only while the pointer hovers over the link.
			LinkBehavior = LinkBehavior.HoverUnderline;
			FlatStyle = FlatStyle.System;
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
				// Handlers are detached before the string is disposed. Nulling each field makes a
				// repeated disposal skip it.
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
			SetTooltip(m_Text.ToolTipText);
        }

		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave(e);
			DelTooltip();
        }

        protected override void Dispose(bool disposing)
		{
			if(disposing)
				DoneControl();
			base.Dispose(disposing);
       }

		private void Text_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			// When this is raised off the UI thread, the new text is applied asynchronously
			// through BeginInvoke.
			if(InvokeRequired)
				BeginInvoke((MethodInvoker) delegate{ Text = args.Text; });
			else
				Text = args.Text;
		}

		private void Text_UpdateBoundsRequired(object sender, IxtaVik.TzLocalizeEventArgs args)
		{
			// The bounds are the control's rectangle in screen coordinates.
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
