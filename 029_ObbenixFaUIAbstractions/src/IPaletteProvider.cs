using System.Drawing;

namespace Obbenix.Fa.UI.Abstractions
{
    /// <summary>
    /// Provides colors for the current palette, identified by the color name.
    /// </summary>
    public interface IPaletteProvider
    {
        /// <summary>
        /// Gets the color for the specified color name, for the current palette.
        /// </summary>
        /// <param name="colorName">The color name.</param>
        /// <returns>A color,</returns>
        Color GetColor(string colorName);
    }
}
