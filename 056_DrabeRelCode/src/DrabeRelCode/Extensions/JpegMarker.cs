/*
 * Stores one marker byte, a length passed in by the caller and a data buffer whose size is given
 * separately, so the two lengths can differ.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class JpegMarker
    {
        private byte marker;

        private int originalLength;

        private byte[] data;

        /// <summary>
        /// Allocates a zero-filled buffer of dataLength bytes; a negative dataLength makes the
        /// array creation throw.
        /// </summary>
        internal JpegMarker(byte marker, int originalLength, int dataLength)
        {
            this.marker = marker;
            this.originalLength = originalLength;
            this.data = new byte[dataLength];
        }

        public byte Marker
        {
            get
            {
                return this.marker;
            }
        }

        public int OriginalLength
        {
            get
            {
                return this.originalLength;
            }
        }

        /// <summary>
        /// Returns the internal array itself, so callers fill or change it in place.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this.data;
            }
        }
    }
}
