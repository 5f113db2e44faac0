/*
 * Provides a flat button whose caption and tooltip come from an IxtaVik.TzLocalizationString
 * created in InitControl. That object raises LocalizeString to supply new caption text and
 * UpdateBoundsRequired to ask for the button's screen rectangle. The tooltip is set from its
 * ToolTipText when the mouse enters and removed when it leaves. DoneControl, called from Dispose,
 * unhooks both events and disposes the tooltip, the localization object and the component
 * container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor;

public class TzButton : Button
{
	private Container components;

	private ToolTip tooltip;

	private IxtaVik.TzLocalizationString m_Text;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public new FlatStyle FlatStyle
	{
		get
		{
			return base.FlatStyle;
		}
		set
		{
			// System style is stored as Flat, so the getter never returns System.
			if (value == FlatStyle.System)
			{
				base.FlatStyle = FlatStyle.Flat;
			}
			else
			{
				base.FlatStyle = value;
			}
		}
	}

	private Rectangle BorderRectangle
	{
		get
		{
			Rectangle clientRectangle = base.ClientRectangle;
			return new Rectangle(1, 1, clientRectangle.Width - 3, clientRectangle.Height - 3);
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string TooltipText
	{
		get
		{
			return m_Text.ToolTipText;
		}
		set
		{
			m_Text.ToolTipText = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public int TextID
	{
		get
		{
			return m_Text.LocalizationID;
		}
		set
		{
			m_Text.LocalizationID = value;
		}
	}

	public TzButton()
	{
		InitControl();
	}

	private void InitControl()
	{
		InitializeComponent();
		tooltip = new ToolTip();
		// Goes through the overriding setter, so the button starts out Flat.
		FlatStyle = FlatStyle.System;
		BackColor = SystemColors.Control;
		// The localization object is created with ID 0 and the button's current text. Setting
		// TextID later selects the localized caption.
		m_Text = new IxtaVik.TzLocalizationString(0, base.Text, this);
		m_Text.LocalizeString += Text_LocalizeString;
		m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
	}

	private void DoneControl()
	{
		if (tooltip != null)
		{
			tooltip.Dispose();
			tooltip = null;
		}
		if (m_Text != null)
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

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			DoneControl();
		}
		base.Dispose(disposing);
	}

	private void Text_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
	{
		// Localization events may arrive on another thread, so the caption is set on the control's
		// UI thread.
		if (base.InvokeRequired)
		{
			BeginInvoke((MethodInvoker)(() =>
			{
				base.Text = args.Text;
			}));
		}
		else
		{
			Text = args.Text;
		}
	}

	private void Text_UpdateBoundsRequired(object sender, IxtaVik.TzLocalizeEventArgs args)
	{
		// Reports the button's position and size in screen coordinates.
		args.Bounds = new Rectangle(PointToScreen(Point.Empty), base.Size);
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
