namespace Obbenix.Fa.UI.Abstractions
{
    /// <summary>
    /// Provides a mechanism to manage palettes used in the application.
    /// </summary>
    public interface IPaletteManager
    {
        /// <summary>
        /// Sets the current palette to the specified palette name.
        /// </summary>
        /// <param name="paletteName">The name of the palette to set as current.</param>
        void SetPalette(string paletteName);

        /// <summary>
        /// Gets a palette provider for the current palette.
        /// </summary>
        /// <returns>A palette provider.</returns>
        IPaletteProvider GetPaletteProvider();
    }
}
