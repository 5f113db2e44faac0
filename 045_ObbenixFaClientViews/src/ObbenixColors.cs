/*
 * Supplies the application's primary brand color as a fixed RGB value.
 */
using System.Drawing;

namespace Obbenix.Fa.Client.Views
{
    public static class ObbenixColors
    {
        public static Color Primary => Color.FromArgb(0, 103, 192);
    }
}
