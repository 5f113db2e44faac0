/*
 * Read-only page data, namely characters, lines, words, text, size and rotation. It also has three
 * page-changing operations, and through hph and hpz it takes on further members.
 */
using IronSoftware;
using IronSoftware.Abstractions;

namespace Iron.BarCode.Extensions
{
    internal interface IPageInfo : hph<dobujt>, hpz
    {
        hox Characters { get; }
        dobuib Lines { get; }
        PageRotation Rotation { get; }
        double Width { get; }
        double Height { get; }
        string Text { get; }
        dobuib Words { get; }

        void Extend(double left, double right, double top, double bottom, MeasurementUnit unit = MeasurementUnit.Millimeter);

        void Resize(double width, double height, MeasurementUnit unit = MeasurementUnit.Millimeter);

        /// <summary>
        /// Unlike Extend and Resize, which default to millimetres, Transform takes no unit
        /// parameter.
        /// </summary>
        void Transform(double moveX, double moveY, double scaleX, double scaleY);
    }
}
