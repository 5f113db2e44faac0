namespace Obbenix.Fa.UI.Abstractions
{
    /// <summary>
    /// Null implementation of palette manager.
    /// </summary>
    public class NullPaletteManager : IPaletteManager
    {
        public IPaletteProvider GetPaletteProvider()
        {
            // Returns a fresh provider on each call; it holds no state, since SetPalette is
            // ignored.
            return new NullPaletteProvider();
        }

        public void SetPalette(string paletteName)
        {
        }
    }
}
