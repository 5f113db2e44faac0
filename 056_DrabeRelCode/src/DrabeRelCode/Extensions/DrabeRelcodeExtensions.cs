/*
 * Defines integer codes for barcode symbologies and an error-correction level, kept in abstract
 * classes that only hold constants.
 */
using DrabeRelCode.Extensions;
using DrabeRelCode;


namespace DrabeRelCode.Extensions
{
    abstract class Encodings
    {
        public const int AZTEC = 1;
        public const int DATA_MATRIX = 2;
        /// <summary>
        /// The numbering skips from 2 to 5, so no constant here equals 3 or 4.
        /// </summary>
        public const int MAXICODE = 5;
        public const int QR_CODE = 6;
        public const int DATABAR_EXPANDED = 7;
        public const int DATABAR_EXPANDED_STACKED = 8;
    }
    abstract class LevelOfCorrection
    {
        public const int LEVEL_L = 0;

    }
}
