/*
 * Specialises the generic reader for Bitmap; the parameterless constructor supplies a delegate
 * that wraps each Bitmap in a new wcrmpd.
 */
using System.Drawing;
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class BarcodeReader : BarcodeReader<Bitmap>, wcrmok
    {
        private static readonly Func<Bitmap, wcrmot> defaultCreateLuminanceSource = bitmap => new wcrmpd(bitmap);

        public BarcodeReader()
            : this(null, defaultCreateLuminanceSource, null)
        {
        }
    }
}
