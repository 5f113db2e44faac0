// Stand-in for IronSoftware.Drawing.Rectangle, MeasurementUnits and PointF, which no registry serves: a
// rectangle with its unit (convertible to ImageSharp's) and a point.
namespace IronSoftware.Drawing
{
    public class Rectangle
    {
        public Rectangle()
        {
        }

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public Rectangle(int x, int y, int width, int height, MeasurementUnits units) : this(x, y, width, height)
        {
            Units = units;
        }

        public MeasurementUnits Units { get; set; } = MeasurementUnits.Pixels;

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public static implicit operator SixLabors.ImageSharp.Rectangle(Rectangle rectangle) => new SixLabors.ImageSharp.Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
    }

    public enum MeasurementUnits
    {
        Pixels,
        Millimeters
    }

    public struct PointF
    {
        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
