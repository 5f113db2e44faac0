/*
 * Pairs a row and column position, passed to the base set, with a finder pattern reference and an
 * X dimension that starts at zero.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class BarcodePixelGrid : BarcodeCoordinateSet
    {
        public FinderPatternCoordinates XDimensionReference { get; private set; }

        public int XDimension { get; private set; }

        internal BarcodePixelGrid(int rowX, int columnX, FinderPatternCoordinates finderPattern)
            : base(rowX, columnX)
        {
            XDimensionReference = finderPattern;
        }

        public void NudgeOutward()
        {
            // Each call adds to the current value, so repeated calls accumulate; no other shown
            // code changes XDimension.
            XDimension += ConstantPool.Value(2);
        }
    }
}
