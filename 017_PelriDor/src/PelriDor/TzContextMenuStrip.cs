using System.Windows.Forms;

namespace PelriDor;

/// <summary>
/// Disposes the control's event handler list before the base disposal.
/// </summary>
public class TzContextMenuStrip : ContextMenuStrip
{
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			base.Events.Dispose();
		}
		base.Dispose(disposing);
	}
}
