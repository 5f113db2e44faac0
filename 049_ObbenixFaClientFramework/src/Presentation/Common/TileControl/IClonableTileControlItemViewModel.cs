/*
 * Lets a tile item return a clone, typed as the base tile item view model.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Common.TileControl;

public interface IClonableTileControlItemViewModel
{
    Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl.TileControlItemViewModel Clone();
}
