/*
 * String style names for card tiles, selected tiles, buttons and focused buttons.
 */
namespace Obbenix.Fa.Client.Views.Common.Controls;

public interface ITypeStyle
{
    string CardTile { get; }
    string SelectedTile { get; }
    string Button { get; }
    string ButtonFocused { get; }
}   
