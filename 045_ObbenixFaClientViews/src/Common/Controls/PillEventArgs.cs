using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The pill that a pills control reports as clicked or selected.
/// </summary>
public class PillEventArgs(PillItemViewModel pill) : EventArgs
{
    public PillItemViewModel Pill { get; } = pill;
}
