/*
 * Provides a flat check box whose caption and tooltip are driven by an
 * IxtaVik.TzLocalizationString, in the same way as TzButton. It starts with TabStop off. Checking
 * it turns TabStop off again unless withTabStop is set. InitControl and DoneControl are virtual,
 * so subclasses can extend setup and teardown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor;

public class TzCheckBox : CheckBox
{
	private Container components;

	private ToolTip tooltip;

	private IxtaVik.TzLocalizationString m_Text;

	/// <summary>
	/// When false, becoming checked clears TabStop. Subclasses set it to keep the box reachable by
	/// Tab.
	/// </summary>
	public bool withTabStop;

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

	public TzCheckBox()
	{
		InitControl();
	}

	/// <summary>
	/// Runs from the constructor, so overrides run before the derived class's own constructor body.
	/// </summary>
	protected virtual void InitControl()
	{
		InitializeComponent();
		tooltip = new ToolTip();
		base.FlatStyle = FlatStyle.Flat;
		base.TabStop = false;
		// UserMouse makes the control handle mouse input itself.
		SetStyle(ControlStyles.UserMouse, value: true);
		UpdateStyles();
		m_Text = new IxtaVik.TzLocalizationString(0, base.Text, this);
		m_Text.LocalizeString += Text_LocalizeString;
		m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
	}

	protected virtual void DoneControl()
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

	protected override void OnCheckedChanged(EventArgs e)
	{
		base.OnCheckedChanged(e);
		if (!withTabStop && base.Checked)
		{
			base.TabStop = false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			DoneControl();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The caption is set on the UI thread when the event comes from another thread.
	/// </summary>
	private void Text_LocalizeString(object sender, IxtaVik.TzLocalizeEventArgs args)
	{
		Action action = delegate
		{
			base.Text = args.Text;
		};
		if (base.InvokeRequired)
		{
			BeginInvoke(action);
		}
		else
		{
			action();
		}
	}

	private void Text_UpdateBoundsRequired(object sender, IxtaVik.TzLocalizeEventArgs args)
	{
		args.Bounds = new Rectangle(PointToScreen(Point.Empty), base.Size);
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
