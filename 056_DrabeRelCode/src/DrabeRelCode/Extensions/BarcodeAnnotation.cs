/*
 * Holds text, font and colour for one annotation, with the colour defaulting to black.
 */
using System.Drawing;

namespace DrabeRelCode.Extensions
{
    internal class BarcodeAnnotation
    {
        internal string Text;

        internal Font Font;

        internal Color Color = Color.Black;
    }
}
