/*
 * Defines the tile size choices and a record that pairs a tile list with its focused item.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl
{
    public enum TileSize
    {
        Small,
        Medium,
        Big
    }

    public record ItemsWithFocusedTile(TileControlItemViewModel? ActiveItem, IReadOnlyList<TileControlItemViewModel> Items);
}
