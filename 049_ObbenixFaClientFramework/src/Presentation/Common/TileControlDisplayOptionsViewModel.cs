/*
 * Reactive display flags for a tile control, where grouping and description start hidden and
 * grouping is allowed by default.
 */
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common;

public class TileControlDisplayOptionsViewModel : ViewModel
{
    [Reactive] public bool ShowGrouping { get; set; }
    [Reactive] public bool ShowDescription { get; set; }
    [Reactive] public bool AllowGrouping { get; set; }

    public TileControlDisplayOptionsViewModel()
    {
        AllowGrouping = true;
    }
}
