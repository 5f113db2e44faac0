/*
 * Plain holder for one label's text, font and color, which defaults to black.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrabeRelCode.Extensions;

internal class BarcodeLabel
{
    internal string Text;
    internal Font Font;
    internal Color Color = Color.Black;
}
