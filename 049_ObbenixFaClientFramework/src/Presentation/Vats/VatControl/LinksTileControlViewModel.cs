/*
 * Holds the links shown in a links tile. Each tile has a title, a logo, an open icon and a link,
 * all empty strings by default. The list also starts empty, so it is non-null unless it is
 * reassigned.
 */
using System.Collections.Generic;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public class LinksTileControlViewModel : ViewModelBase
{
    public List<LinksTile> Tiles { get; set; } = new List<LinksTile>();

    public LinksTileControlViewModel() { }
}

public class LinksTile
{
    public string Title { get; set; } = string.Empty;
    public string Logo { get; set; } = string.Empty;
    public string OpenIcon { get; set; } = string.Empty;
    public string Link { get; set; } = string.Empty;
}
