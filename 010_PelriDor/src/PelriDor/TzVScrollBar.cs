/*
 * A vertical scroll bar that controls when ValueChanged fires. OnValueChanged is overridden empty,
 * so the event is raised only through base.OnValueChanged. This happens on an accepted Value set
 * and when a scroll ends or steps by an arrow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor;

public class TzVScrollBar : VScrollBar, IComponent, IDisposable
{
	private bool afterScroll;

	private bool locked;

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool Locked
	{
		get
		{
			return locked;
		}
		set
		{
			locked = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public new int Value
	{
		get
		{
			return base.Value;
		}
		set
		{
			// Out-of-range, unchanged or locked values are ignored instead of reaching the base
			// setter.
			if (base.Value != value && !locked && value >= base.Minimum && value <= base.Maximum)
			{
				base.Value = value;
				base.OnValueChanged(EventArgs.Empty);
			}
		}
	}

	protected override void OnScroll(ScrollEventArgs se)
	{
		if (!Locked || afterScroll)
		{
			// A drag locks the bar so code cannot set Value mid-scroll, while afterScroll lets the
			// drag's own later scroll events through.
			afterScroll = (locked = true);
			if (se.Type == ScrollEventType.EndScroll || se.Type == ScrollEventType.SmallDecrement || se.Type == ScrollEventType.SmallIncrement)
			{
				// An end of scroll or an arrow step unlocks and reports the change.
				afterScroll = (locked = false);
				base.OnValueChanged(EventArgs.Empty);
			}
			base.OnScroll(se);
		}
		else
		{
			// When locked by a caller, the scroll is cancelled by keeping the old position.
			se.NewValue = se.OldValue;
		}
	}

	protected override void OnValueChanged(EventArgs e)
	{
	}
}
