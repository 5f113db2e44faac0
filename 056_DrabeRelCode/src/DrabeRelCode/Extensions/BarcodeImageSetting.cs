/*
 * Mutable set of options for rendering one barcode image: content, size limits, resolution,
 * colors, margins, annotations above and below, and encoding. ToString gives a JSON dump of the
 * whole object through JsonHelper.
 */
namespace DrabeRelCode.Extensions
{
    internal class BarcodeImageSetting
    {
        private string _value;
        internal string Value
        {
            get => _value;
            set
            {
                // Only the first non-null assignment is captured in InitialValueNoChecksum, so
                // later changes to Value leave it alone. Assigning null first leaves it null, and
                // the next set fills it.
                if (InitialValueNoChecksum == null)
                {
                    InitialValueNoChecksum = value;
                }
                _value = value;
            }
        }

        internal int MaxWidth = 33;
        internal int MaxHeight = 33;
        internal string InitialValueNoChecksum;
        internal double? InchHeight = 1.0;
        internal int DPI = 34;
        internal System.Drawing.Color BarcodeColor = System.Drawing.Color.Black;
        internal System.Drawing.Color BackgroundColor = System.Drawing.Color.White;
        internal byte[] BinaryData;

        internal double? MilWidth;

        internal bool KeepAspectRatio;

        internal BarCodeAspectSide BarCodeAspectSideToKeep;

        internal BarcodeEncoding BarcodeType;

        internal TextAnnotation AnnotationAbove;

        internal TextAnnotation AnnotationBelow;

        internal int MarginTop;

        internal int MarginBottom;

        internal int MarginLeft;

        internal int MarginRight;

        public override string ToString()
        {
            return JsonHelper.Serialize(this);
        }
    }
}
