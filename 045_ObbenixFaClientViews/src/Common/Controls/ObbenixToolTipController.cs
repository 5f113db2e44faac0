using DevExpress.Utils;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The app's tool tip controller.
/// </summary>
public class ObbenixToolTipController : ToolTipController
{
    public ObbenixToolTipController()
    {
    }

    public ObbenixToolTipController(IContainer container) : base(container)
    {
    }
}
