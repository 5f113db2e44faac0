/*
 * Progress bar for tool strips with Reset, which returns the value to Minimum, and extra disposal
 * of its event list.
 */
using System.Windows.Forms;

namespace PelriDor;

public class TzToolStripProgressBar : ToolStripProgressBar
{
	public void Reset()
	{
		base.Value = base.Minimum;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			base.Events.Dispose();
		}
		base.Dispose(disposing);
	}
}
