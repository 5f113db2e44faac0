/*
 * Translates barcode formats between representations and expands Code 39 Extended text.
 * Code39ExtendedDecoder scans an encoded string once. It turns each shift character and the letter
 * after it into one output character, copies everything else, and returns null when a pair is
 * incomplete or unknown. BarcodeHelper sorts BarcodeEncoding flags into linear or matrix and folds
 * a combination of flags into an integer mask. It converts single formats to and from integers
 * through four static tables, and to ZXing formats through a switch. The tables are built once,
 * when BarcodeHelper is first used, so every method that reads them depends on that step
 * succeeding.
 */
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using System.Collections.Generic;
using System.Text;





namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Holds no state, so each call depends only on its argument.
    /// </summary>
    internal static class Code39ExtendedDecoder
    {
        /// <summary>
        /// Returns the expanded text, or null when a shift character ends the input or is followed
        /// by a character outside its range. A null argument throws NullReferenceException when
        /// Length is read. Example: "A+BC" becomes "AbC", because +B turns into b while A and C are
        /// copied as they are.
        /// </summary>
        internal static string Decode(string encoded)
        {
            int length = encoded.Length;
            // The input length is enough capacity, because the output never grows: each pair
            // shrinks to one character and every other character is copied once.
            var sb = new StringBuilder(length);
            // The loop is index based because a shift pair uses two positions and the body moves i
            // forward itself.
            for (int i = 0; i < length; i++)
            {
                char c = encoded[i];
                // Only these four characters start a pair. Anything else takes the else branch,
                // including a lowercase letter that is already in the input.
                if (c == '+' || c == '$' || c == '%' || c == '/')
                {
                    // Shift characters are always followed by the character they modify
                    if (i + 1 >= encoded.Length)
                    {
                        // A shift character at the end rejects the whole input, so "AB+" returns
                        // null rather than a partial "AB".
                        return null;
                    }
                    char next = encoded[i + 1];
                    // Every path that reaches the Append after the switch either sets this value
                    // or leaves early through return or continue.
                    char decoded = '\0';
                    switch (c)
                    {
                        case '+':
                            // +A to +Z map to a to z
                            if (next >= 'A' && next <= 'Z')
                            {
                                // 'B' (66) plus 32 is 98, which is 'b'.
                                decoded = (char)(next + 32);
                                break;
                            }
                            // Any other follower, such as "+1" or "+a", rejects the whole string
                            // rather than copying the plus sign.
                            return null;
                        case '$':
                            // $A to $Z map to the control characters 0x01 to 0x1A
                            if (next >= 'A' && next <= 'Z')
                            {
                                // 'A' (65) minus 64 is 1, and 'Z' (90) minus 64 is 26.
                                decoded = (char)(next - 64);
                                break;
                            }
                            return null;
                        case '%':
                            // The % targets are not one continuous run, so the letters are split
                            // into blocks of five, each with its own offset.
                            if (next >= 'A' && next <= 'E')
                            {
                                // 'A' (65) minus 38 is 27, so %A to %E give codes 27 to 31.
                                decoded = (char)(next - 38);
                                break;
                            }
                            if (next >= 'F' && next <= 'J')
                            {
                                // 'F' (70) minus 11 is 59, so %F to %J give ';' through '?' (codes
                                // 59 to 63).
                                decoded = (char)(next - 11);
                                break;
                            }
                            if (next >= 'K' && next <= 'O')
                            {
                                // 'K' (75) plus 16 is 91, so %K to %O give '[' through '_' (codes
                                // 91 to 95).
                                decoded = (char)(next + 16);
                                break;
                            }
                            if (next >= 'P' && next <= 'T')
                            {
                                // 'P' (80) plus 43 is 123 and 'T' (84) plus 43 is 127, so %P to %T
                                // give codes 123 to 127.
                                decoded = (char)(next + 43);
                                break;
                            }
                            if (next == 'U')
                            {
                                // %U yields the NUL character, which is appended like any other
                                // decoded character and does not end the string.
                                decoded = '\0';
                                break;
                            }
                            if (next == 'V')
                            {
                                decoded = '@';
                                break;
                            }
                            if (next == 'W')
                            {
                                decoded = '`';
                                break;
                            }
                            if (next == 'X' || next == 'Y' || next == 'Z')
                            {
                                // Three different pairs all become code 127, so the output alone
                                // cannot tell which pair produced it.
                                decoded = (char)127;
                                break;
                            }
                            // Any other character after %, letter or not, makes the method return
                            // null for the whole input.
                            return null;
                        case '/':
                            // /A to /O map to ! to , and /Z maps to :
                            if (next >= 'A' && next <= 'O')
                            {
                                // 'A' (65) minus 32 is 33, which is '!', and 'O' (79) minus 32 is
                                // 47.
                                decoded = (char)(next - 32);
                            }
                            else if (next == 'Z')
                            {
                                decoded = ':';
                            }
                            else
                            {
                                // Keep a plain slash
                                sb.Append(c);
                                // The slash is kept alone and i is not moved forward, so the next
                                // character is read on its own in the next pass. In "/1" the 1 is
                                // copied, and in "/+A" the +A pair is still decoded.
                                continue;
                            }
                            break;
                    }
                    // Break leaves only the switch, so a valid pair from any branch ends up here.
                    sb.Append(decoded);
                    // Skips the modifier just used; together with the loop's own increment, the
                    // scan carries on after the pair.
                    i++;
                }
                else
                {
                    // Characters other than the four shift characters are copied unchanged,
                    // including letters, digits and spaces.
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Apart from its four static tables the class holds no state. IsLinear and IsMatrix accept
    /// flag combinations, while the conversion methods need one exact listed value.
    /// </summary>
    internal static class BarcodeHelper
    {
        /// <summary>
        /// Returns true when any bit of the argument lies in the one-dimensional group. A mix of a
        /// 1D and a 2D format is therefore both linear and matrix, and None is neither.
        /// </summary>
        internal static bool IsLinear(BarcodeEncoding barcodeFormat)
        {
            return (barcodeFormat & BarcodeEncoding.All1DimensionalBarcodes) > BarcodeEncoding.None;
        }

        /// <summary>
        /// Runs the same overlap test against the two-dimensional group; the result does not depend
        /// on IsLinear.
        /// </summary>
        internal static bool IsMatrix(BarcodeEncoding barcodeFormat)
        {
            return (barcodeFormat & BarcodeEncoding.All2DimensionalBarcodes) > BarcodeEncoding.None;
        }

        /// <summary>
        /// Tests each known format flag on its own and ORs its table value into the result, so a
        /// group such as All1DimensionalBarcodes is handled through its member bits, not looked up
        /// as a whole. None, or a value with no known bits, gives 0. Each lookup uses the indexer,
        /// so every format tested here must keep its entry in ExternalToInternalBarcodeFormat, or
        /// the call throws KeyNotFoundException.
        /// </summary>
        internal static int ToBitMask(BarcodeEncoding barcodeFormat)
        {
            var result = 0;
            if ((barcodeFormat & BarcodeEncoding.QRCode) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.QRCode];
            }

            if ((barcodeFormat & BarcodeEncoding.Code128) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code128];
            }

            if ((barcodeFormat & BarcodeEncoding.Code39) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code39];
            }

            if ((barcodeFormat & BarcodeEncoding.Code93) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code93];
            }

            if ((barcodeFormat & BarcodeEncoding.PDF417) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.PDF417];
            }

            if ((barcodeFormat & BarcodeEncoding.DataBar) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.DataBar];
            }

            if ((barcodeFormat & BarcodeEncoding.DataBarExpanded) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.DataBarExpanded];
            }

            if ((barcodeFormat & BarcodeEncoding.Code39Extended) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code39Extended];
            }

            if ((barcodeFormat & BarcodeEncoding.EAN8) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.EAN8];
            }

            if ((barcodeFormat & BarcodeEncoding.EAN13) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.EAN13];
            }

            if ((barcodeFormat & BarcodeEncoding.UPCA) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.UPCA];
            }

            if ((barcodeFormat & BarcodeEncoding.UPCE) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.UPCE];
            }

            if ((barcodeFormat & BarcodeEncoding.ITF) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.ITF];
            }

            if ((barcodeFormat & BarcodeEncoding.ITF14) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.ITF14];
            }

            if ((barcodeFormat & BarcodeEncoding.DataMatrix) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.DataMatrix];
            }

            if ((barcodeFormat & BarcodeEncoding.Aztec) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Aztec];
            }

            if ((barcodeFormat & BarcodeEncoding.MaxiCode) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.MaxiCode];
            }

            if ((barcodeFormat & BarcodeEncoding.Telepen) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Telepen];
            }

            if ((barcodeFormat & BarcodeEncoding.Codabar) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Codabar];
            }

            if ((barcodeFormat & BarcodeEncoding.MicroQRCode) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.MicroQRCode];
            }

            if ((barcodeFormat & BarcodeEncoding.Code25) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code25];
            }

            if ((barcodeFormat & BarcodeEncoding.Code128GS1) != 0)
            {
                result |= ExternalToInternalBarcodeFormat[BarcodeEncoding.Code128GS1];
            }

            // The order of the checks does not affect the result, because OR gives the same value
            // in any order.
            return result;
        }

        /// <summary>
        /// Uses a plain indexer lookup, so a writer encoding with no entry, including any combined
        /// value, throws KeyNotFoundException rather than the library exception thrown by the
        /// reverse methods.
        /// </summary>
        internal static int BarcodeWriterEncodingIntMap(BarcodeWriterEncoding barcodeFormat)
        {
            return BarcodeWriterEncodingFormat[barcodeFormat];
        }

        /// <summary>
        /// Accepts only an exact key of the reader table. A mask that holds several formats, or an
        /// unlisted integer, throws DrabeRelCodeNativeException. The value 0 maps back to None.
        /// </summary>
        internal static BarcodeEncoding ToBarcodeFormat(int format)
        {
            if (!InternalToExternalBarcodeReaderFormats.ContainsKey(format))
            {
                throw new DrabeRelCodeNativeException("Invalid format");
            }

            return InternalToExternalBarcodeReaderFormats[format];
        }

        /// <summary>
        /// Reverses the writer table, with the same exact-key rule and exception as
        /// ToBarcodeFormat; this table has no entry for 0.
        /// </summary>
        internal static BarcodeWriterEncoding FormatIntMapToInternalBarcodeFormat(int format)
        {
            if (!InternalToExternalBarcodeWriterFormats.ContainsKey(format))
            {
                throw new DrabeRelCodeNativeException("Invalid format");
            }

            return InternalToExternalBarcodeWriterFormats[format];
        }

        /// <summary>
        /// Matches exact values only. Any combined flag value, and any format with no case here
        /// such as Code39Extended, ITF14 or Telepen, falls to the default and throws.
        /// </summary>
        internal static ZXing.BarcodeFormat GetZXingBarcodeFormat(BarcodeEncoding b)
        {
            switch (b)
            {
                case BarcodeEncoding.Aztec:
                    return ZXing.BarcodeFormat.AZTEC;
                case BarcodeEncoding.Codabar:
                    return ZXing.BarcodeFormat.CODABAR;
                case BarcodeEncoding.Code39:
                    return ZXing.BarcodeFormat.CODE_39;
                case BarcodeEncoding.Code93:
                    return ZXing.BarcodeFormat.CODE_93;
                case BarcodeEncoding.Code128:
                    return ZXing.BarcodeFormat.CODE_128;
                case BarcodeEncoding.DataBar:
                    return ZXing.BarcodeFormat.RSS_14;
                case BarcodeEncoding.DataBarExpanded:
                    return ZXing.BarcodeFormat.RSS_EXPANDED;
                case BarcodeEncoding.DataMatrix:
                    return ZXing.BarcodeFormat.DATA_MATRIX;
                case BarcodeEncoding.EAN8:
                    return ZXing.BarcodeFormat.EAN_8;
                case BarcodeEncoding.EAN13:
                    return ZXing.BarcodeFormat.EAN_13;
                case BarcodeEncoding.ITF:
                    return ZXing.BarcodeFormat.ITF;
                case BarcodeEncoding.MaxiCode:
                    return ZXing.BarcodeFormat.MAXICODE;
                case BarcodeEncoding.PDF417:
                    return ZXing.BarcodeFormat.PDF_417;
                case BarcodeEncoding.QRCode:
                    return ZXing.BarcodeFormat.QR_CODE;
                case BarcodeEncoding.UPCA:
                    return ZXing.BarcodeFormat.UPC_A;
                case BarcodeEncoding.UPCE:
                    return ZXing.BarcodeFormat.UPC_E;
                case BarcodeEncoding.Code128GS1:
                    // Code128GS1 reuses the plain CODE_128 format, so ZXing is given the same
                    // format for both encodings.
                    return ZXing.BarcodeFormat.CODE_128;
                default:
                    // Throws DrabeRelCodeException here, not the native exception that the integer
                    // conversions throw.
                    throw new DrabeRelCodeException("Can not create barcode format ");
            }
        }

        /// <summary>
        /// ToBitMask reads this table. It also holds None and the group values as keys. Each entry
        /// in the collection initializer calls Add, so two entries with the same key would throw
        /// while BarcodeHelper is being set up, and every member of the class would then fail.
        /// </summary>
        internal static Dictionary<BarcodeEncoding, int> ExternalToInternalBarcodeFormat = new Dictionary<BarcodeEncoding, int>()
        {
            { BarcodeEncoding.None, (int)BarcodeEncoding.None },
            { BarcodeEncoding.Aztec, (int)BarcodeEncoding.Aztec },
            { BarcodeEncoding.Codabar, (int)BarcodeEncoding.Codabar },
            { BarcodeEncoding.Code39, (int)BarcodeEncoding.Code39 },
            { BarcodeEncoding.Code93, (int)BarcodeEncoding.Code93 },
            { BarcodeEncoding.Code128, (int)BarcodeEncoding.Code128 },
            { BarcodeEncoding.DataBar, (int)BarcodeEncoding.DataBar },
            { BarcodeEncoding.DataBarExpanded, (int)BarcodeEncoding.DataBarExpanded },
            { BarcodeEncoding.DataMatrix, (int)BarcodeEncoding.DataMatrix },
            { BarcodeEncoding.EAN8, (int)BarcodeEncoding.EAN8 },
            { BarcodeEncoding.EAN13, (int)BarcodeEncoding.EAN13 },
            { BarcodeEncoding.ITF, (int)BarcodeEncoding.ITF },
            { BarcodeEncoding.MaxiCode, (int)BarcodeEncoding.MaxiCode },
            { BarcodeEncoding.PDF417, (int)BarcodeEncoding.PDF417 },
            { BarcodeEncoding.QRCode, (int)BarcodeEncoding.QRCode },
            { BarcodeEncoding.UPCA, (int)BarcodeEncoding.UPCA },
            { BarcodeEncoding.UPCE, (int)BarcodeEncoding.UPCE },
            { BarcodeEncoding.Code39Extended, (int)BarcodeEncoding.Code39Extended },
            { BarcodeEncoding.ITF14, (int)BarcodeEncoding.ITF14 },
            { BarcodeEncoding.MicroQRCode, (int)BarcodeEncoding.Telepen },
            { BarcodeEncoding.Telepen, (int)BarcodeEncoding.Code25 },
            { BarcodeEncoding.Code25, (int)BarcodeEncoding.Code128GS1 },
            { BarcodeEncoding.Code128GS1, (int)BarcodeEncoding.Code128 },
            { BarcodeEncoding.All1DimensionalBarcodes, (int)BarcodeEncoding.All1DimensionalBarcodes },
            { BarcodeEncoding.All2DimensionalBarcodes, (int)BarcodeEncoding.All2DimensionalBarcodes },
            { BarcodeEncoding.All, (int)BarcodeEncoding.All },
        };

        /// <summary>
        /// Only BarcodeWriterEncodingIntMap reads this table. It has no None or group entries, so
        /// only the single writer formats listed here can be mapped.
        /// </summary>
        internal static Dictionary<BarcodeWriterEncoding, int> BarcodeWriterEncodingFormat = new Dictionary<BarcodeWriterEncoding, int>()
        {
            { BarcodeWriterEncoding.Aztec, (int)BarcodeWriterEncoding.Aztec },
            { BarcodeWriterEncoding.Codabar, (int)BarcodeWriterEncoding.Codabar },
            { BarcodeWriterEncoding.Code39, (int)BarcodeWriterEncoding.Code39 },
            { BarcodeWriterEncoding.Code93, (int)BarcodeWriterEncoding.Code93 },
            { BarcodeWriterEncoding.Code128, (int)BarcodeWriterEncoding.Code128 },
            { BarcodeWriterEncoding.DataBar, (int)BarcodeWriterEncoding.DataBar },
            { BarcodeWriterEncoding.DataBarExpanded, (int)BarcodeWriterEncoding.DataBarExpanded },
            { BarcodeWriterEncoding.DataMatrix, (int)BarcodeWriterEncoding.DataMatrix },
            { BarcodeWriterEncoding.EAN8, (int)BarcodeWriterEncoding.EAN8 },
            { BarcodeWriterEncoding.EAN13, (int)BarcodeWriterEncoding.EAN13 },
            { BarcodeWriterEncoding.ITF, (int)BarcodeWriterEncoding.ITF },
            { BarcodeWriterEncoding.MaxiCode, (int)BarcodeWriterEncoding.MaxiCode },
            { BarcodeWriterEncoding.PDF417, (int)BarcodeWriterEncoding.PDF417 },
            { BarcodeWriterEncoding.QRCode, (int)BarcodeWriterEncoding.QRCode },
            { BarcodeWriterEncoding.UPCA, (int)BarcodeWriterEncoding.UPCA },
            { BarcodeWriterEncoding.UPCE, (int)BarcodeWriterEncoding.UPCE },
            { BarcodeWriterEncoding.Code39Extended, (int)BarcodeWriterEncoding.Code39Extended },
            { BarcodeWriterEncoding.ITF14, (int)BarcodeWriterEncoding.ITF14 },
            { BarcodeWriterEncoding.MicroQRCode, (int)BarcodeWriterEncoding.Telepen },
            { BarcodeWriterEncoding.Telepen, (int)BarcodeWriterEncoding.Code25 },
            { BarcodeWriterEncoding.Code25, (int)BarcodeWriterEncoding.Code128GS1 },
            { BarcodeWriterEncoding.Code128GS1, (int)BarcodeWriterEncoding.Code128 },
        };

        /// <summary>
        /// ToBarcodeFormat reads this table. Because it is keyed by integer, every key must differ
        /// from all the others, or setting up the type fails.
        /// </summary>
        internal static Dictionary<int, BarcodeEncoding> InternalToExternalBarcodeReaderFormats = new Dictionary<int, BarcodeEncoding>()
        {
            { (int)BarcodeEncoding.None, BarcodeEncoding.None },
            { (int)BarcodeEncoding.Aztec, BarcodeEncoding.Aztec },
            { (int)BarcodeEncoding.Codabar, BarcodeEncoding.Codabar },
            { (int)BarcodeEncoding.Code39, BarcodeEncoding.Code39 },
            { (int)BarcodeEncoding.Code93, BarcodeEncoding.Code93 },
            { (int)BarcodeEncoding.Code128, BarcodeEncoding.Code128 },
            { (int)BarcodeEncoding.DataBar, BarcodeEncoding.DataBar },
            { (int)BarcodeEncoding.DataBarExpanded, BarcodeEncoding.DataBarExpanded },
            { (int)BarcodeEncoding.DataMatrix, BarcodeEncoding.DataMatrix },
            { (int)BarcodeEncoding.EAN8, BarcodeEncoding.EAN8 },
            { (int)BarcodeEncoding.EAN13, BarcodeEncoding.EAN13 },
            { (int)BarcodeEncoding.ITF, BarcodeEncoding.ITF },
            { (int)BarcodeEncoding.MaxiCode, BarcodeEncoding.MaxiCode },
            { (int)BarcodeEncoding.PDF417, BarcodeEncoding.PDF417 },
            { (int)BarcodeEncoding.QRCode, BarcodeEncoding.QRCode },
            { (int)BarcodeEncoding.UPCA, BarcodeEncoding.UPCA },
            { (int)BarcodeEncoding.UPCE, BarcodeEncoding.UPCE },
            { (int)BarcodeEncoding.Code39Extended, BarcodeEncoding.Code39Extended },
            { (int)BarcodeEncoding.ITF14, BarcodeEncoding.ITF14 },
            { (int)BarcodeEncoding.Telepen, BarcodeEncoding.MicroQRCode },
            { (int)BarcodeEncoding.Code25, BarcodeEncoding.Telepen },
            { (int)BarcodeEncoding.Code128GS1, BarcodeEncoding.Code25 },
        };

        /// <summary>
        /// FormatIntMapToInternalBarcodeFormat reads this table, and it follows the same rule as
        /// the reader table: every integer key must be different.
        /// </summary>
        internal static Dictionary<int, BarcodeWriterEncoding> InternalToExternalBarcodeWriterFormats = new Dictionary<int, BarcodeWriterEncoding>()
        {
            { (int)BarcodeWriterEncoding.Aztec, BarcodeWriterEncoding.Aztec },
            { (int)BarcodeWriterEncoding.Codabar, BarcodeWriterEncoding.Codabar },
            { (int)BarcodeWriterEncoding.Code39, BarcodeWriterEncoding.Code39 },
            { (int)BarcodeWriterEncoding.Code93, BarcodeWriterEncoding.Code93 },
            { (int)BarcodeWriterEncoding.Code128, BarcodeWriterEncoding.Code128 },
            { (int)BarcodeWriterEncoding.DataBar, BarcodeWriterEncoding.DataBar },
            { (int)BarcodeWriterEncoding.DataBarExpanded, BarcodeWriterEncoding.DataBarExpanded },
            { (int)BarcodeWriterEncoding.DataMatrix, BarcodeWriterEncoding.DataMatrix },
            { (int)BarcodeWriterEncoding.EAN8, BarcodeWriterEncoding.EAN8 },
            { (int)BarcodeWriterEncoding.EAN13, BarcodeWriterEncoding.EAN13 },
            { (int)BarcodeWriterEncoding.ITF, BarcodeWriterEncoding.ITF },
            { (int)BarcodeWriterEncoding.MaxiCode, BarcodeWriterEncoding.MaxiCode },
            { (int)BarcodeWriterEncoding.PDF417, BarcodeWriterEncoding.PDF417 },
            { (int)BarcodeWriterEncoding.QRCode, BarcodeWriterEncoding.QRCode },
            { (int)BarcodeWriterEncoding.UPCA, BarcodeWriterEncoding.UPCA },
            { (int)BarcodeWriterEncoding.UPCE, BarcodeWriterEncoding.UPCE },
            { (int)BarcodeWriterEncoding.Code39Extended, BarcodeWriterEncoding.Code39Extended },
            { (int)BarcodeWriterEncoding.ITF14, BarcodeWriterEncoding.ITF14 },
            { (int)BarcodeWriterEncoding.Telepen, BarcodeWriterEncoding.MicroQRCode },
            { (int)BarcodeWriterEncoding.Code25, BarcodeWriterEncoding.Telepen },
            { (int)BarcodeWriterEncoding.Code128GS1, BarcodeWriterEncoding.Code25 },
        };
    }
}
