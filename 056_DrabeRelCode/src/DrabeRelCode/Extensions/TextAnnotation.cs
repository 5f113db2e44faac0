/*
 * One text label's content, color (black by default), font and spacing values, used for
 * annotations above and below a barcode.
 */
namespace DrabeRelCode.Extensions
{
    internal class TextAnnotation
    {
        internal string AnnotationText;
        internal System.Drawing.Color Fontcolor = System.Drawing.Color.Black;
        internal System.Drawing.Font Fontface;
        internal int TopTextSpacing;
        internal int BottomTextSpacing;
    }
}
