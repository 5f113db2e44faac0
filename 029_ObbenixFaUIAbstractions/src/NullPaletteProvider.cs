using System.Drawing;

namespace Obbenix.Fa.UI.Abstractions
{
    /// <summary>
    /// Null implementation of palette provider.
    /// </summary>
    public class NullPaletteProvider : IPaletteProvider
    {
        public Color GetColor(string colorName)
        {
            // Every colour name, including unknown, null or empty, maps to the system control
            // colour.
            return SystemColors.Control;
        }
    }
}
