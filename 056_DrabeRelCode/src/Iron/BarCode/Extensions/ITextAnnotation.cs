/*
 * A text annotation with an int page index, position and size that are read-only, while Index,
 * Document, Title and Contents can be set.
 */
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal interface ITextAnnotation
    {
        int Index { get; set; }
        hpb Document { get; set; }
        int PageIndex { get; }
        int X { get; }
        int Y { get; }
        int Width { get; }
        int Height { get; }
        string Title { get; set; }
        string Contents { get; set; }
    }
}
