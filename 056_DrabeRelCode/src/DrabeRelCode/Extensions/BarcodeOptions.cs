/*
 * Mutable settings bag for rendering a barcode: value, size, raw bytes, encoding, annotations,
 * margins and colours. Bars default to black on a white background, and margins default to zero.
 */
using System.Drawing;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal class BarcodeOptions
    {
        private string value;

        internal string OriginalValue;

        internal string Value
        {
            get
            {
                return value;
            }
            // OriginalValue is filled in only while it is still null, so it keeps the first value
            // ever assigned. Setting "A" and then "B" leaves Value as "B" and OriginalValue as
            // "A".
            set
            {
                this.value = value;
                if (OriginalValue == null)
                {
                    OriginalValue = value;
                }
            }
        }

        internal int Width = shyhmb.dpdmfl(33);

        internal int Height = shyhmb.dpdmfl(33);

        internal byte[] BinaryData;

        internal BarcodeEncoding Encoding;

        internal BarcodeAnnotation TopAnnotation;

        internal BarcodeAnnotation BottomAnnotation;

        internal int MarginTop;

        internal int MarginRight;

        internal int MarginBottom;

        internal int MarginLeft;

        internal Color BarColor = Color.Black;

        internal Color BackgroundColor = Color.White;

        public override string ToString()
        {
            return shygcs.jwnjdw(this);
        }
    }
}
