namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Static extension method class providing set functions for converting pixels to PDF units (points, inches, etc). 
    /// </summary>
    internal static class UnitExtensions
    {
        
        private const double INCHES_TO_POINTS = 0.0138888888746798;
        private const double MM_TO_POINTS = 2.8346456693;

       

        internal static double InchesToPixels(this double pdfPoints, int dpi)
        {
            // The value is scaled by the factor and then by dpi, so the result grows in direct
            // proportion to both.
            return (pdfPoints * INCHES_TO_POINTS) * dpi;
        }

        /// <summary>
        ///  1mm = 2.8346456693 points
        /// </summary>
        internal static double MillimetersToPixels(this double pdfPoints)
        {
            // Example: 10 becomes about 28.35, since the value is multiplied by the
            // points-per-millimetre factor.
            return pdfPoints * MM_TO_POINTS;
        }

        internal static double PointsToMillimeters(this double pdfPoints)
        {
            // Inverse of the multiplication above; about 28.35 points gives back 10 millimetres.
            return pdfPoints / MM_TO_POINTS;
        }
    }
}
