/*
 * Maps the library's BarcodeEncoding values onto ZXing BarcodeFormat values and tests an
 * encoding's bits against two group masks. Every constant and message comes from ConstantTable and
 * StringTable lookups at call time, so each comparison depends on what those tables return rather
 * than on literals written here. The conversion narrows the integer value through nested
 * less-than-or-equal checks, then matches exact values. A value that reaches no return raises
 * DrabeRelCodeException with the same table message. The class holds no state, so its methods can
 * be called in any order.
 */
using DrabeRelCode;
using ZXing;
using DrabeRelCode.Exceptions;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Being internal, the helper is reachable only from within this assembly.
    /// </summary>
    internal static class BarcodeEncodingHelper
    {
        /// <summary>
        /// Determines whether the barcode encoding has a flag of the QR encoding group.
        /// </summary>
        /// <param name="encoding">The barcode encoding to check.</param>
        /// <returns><c>true</c> if the encoding is a QR encoding; otherwise, <c>false</c>.</returns>
        internal static bool IsQREncoding(BarcodeEncoding encoding)
        {
            // Masks the value with one table constant and compares the result against a second
            // one; the uint casts make the comparison unsigned, so a masked result with its sign
            // bit set counts as large rather than negative.
            return (uint)((int)encoding & ConstantTable.GetInt(80)) > (uint)ConstantTable.GetInt(1);
        }

        /// <summary>
        /// Determines whether the encoding has a flag of the barcode encoding group.
        /// </summary>
        /// <param name="encoding">The encoding method to check.</param>
        /// <returns>True if the encoding method is a barcode encoding; otherwise, false.</returns>
        internal static bool IsBarcodeEncoding(BarcodeEncoding encoding)
        {
            // Same test as IsQREncoding; only the mask constant fetched differs, so the two groups
            // are told apart solely by these table entries.
            return (uint)((int)encoding & ConstantTable.GetInt(79)) > (uint)ConstantTable.GetInt(1);
        }

        /// <summary>
        /// Converts the BarcodeEncoding value to the corresponding BarcodeFormat.
        /// </summary>
        /// <param name="encoding">The BarcodeEncoding value to convert.</param>
        /// <returns>The corresponding BarcodeFormat value.</returns>
        /// <exception cref="DrabeRelCodeException">Thrown when the encoding is not supported or cannot be converted to a valid BarcodeFormat.</exception>
        internal static BarcodeFormat ToZxingEncoding(BarcodeEncoding encoding)
        {
            // Works on the raw integer so it can be compared with table constants; a value equal
            // to none of the constants checked below falls through to an exception.
            int value = (int)encoding;

            // Each bound sends the value into one branch, and inside a branch only exact matches
            // return, so a bound that disagrees with the exact values tested beneath it sends a
            // supported value into a throwing path.
            if (value <= ConstantTable.GetInt(14))
            {
                if (value <= ConstantTable.GetInt(20))
                {
                    // Cases near GetInt(0) are chosen by offset: a value of GetInt(0)+1 gives
                    // offset 1 and returns the format cast from GetInt(2), while offset 2 is
                    // rejected outright.
                    int offset = value - ConstantTable.GetInt(0);
                    if (offset == 0)
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(0);
                    }
                    if (offset == 1)
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(2);
                    }
                    if (offset == 2)
                    {
                        throw new DrabeRelCodeException(StringTable.GetString(32916));
                    }
                    if (offset == 3)
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(3);
                    }
                    // Values beyond the offset cases are compared directly against their own
                    // constants.
                    if (value == ConstantTable.GetInt(19))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(19);
                    }
                    if (value == ConstantTable.GetInt(20))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(20);
                    }
                    throw new DrabeRelCodeException(StringTable.GetString(32916));
                }
                // Values above the first inner bound but still within the outer one are handled
                // here.
                if (value <= ConstantTable.GetInt(28))
                {
                    if (value == ConstantTable.GetInt(17))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(48);
                    }
                    if (value == ConstantTable.GetInt(28))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(6);
                    }
                    throw new DrabeRelCodeException(StringTable.GetString(32916));
                }
                if (value == ConstantTable.GetInt(5))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(17);
                }
                if (value == ConstantTable.GetInt(14))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(28);
                }
                throw new DrabeRelCodeException(StringTable.GetString(32916));
            }

            // Reached only when the value exceeded the first outer bound.
            if (value <= ConstantTable.GetInt(48))
            {
                if (value <= ConstantTable.GetInt(56))
                {
                    if (value == ConstantTable.GetInt(52))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(5);
                    }
                    if (value == ConstantTable.GetInt(56))
                    {
                        return (BarcodeFormat)ConstantTable.GetInt(14);
                    }
                    throw new DrabeRelCodeException(StringTable.GetString(32916));
                }
                if (value == ConstantTable.GetInt(49))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(52);
                }
                if (value == ConstantTable.GetInt(48))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(56);
                }
                throw new DrabeRelCodeException(StringTable.GetString(32916));
            }

            // Reached only when the value exceeded both earlier outer bounds.
            if (value <= ConstantTable.GetInt(10))
            {
                if (value == ConstantTable.GetInt(6))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(49);
                }
                if (value == ConstantTable.GetInt(10))
                {
                    return (BarcodeFormat)ConstantTable.GetInt(10);
                }
                throw new DrabeRelCodeException(StringTable.GetString(32916));
            }

            if (value == ConstantTable.GetInt(54))
            {
                return (BarcodeFormat)ConstantTable.GetInt(54);
            }
            if (value == ConstantTable.GetInt(83))
            {
                // This value maps to the same format as the GetInt(20) case in the first branch,
                // so two encodings share one ZXing format.
                return (BarcodeFormat)ConstantTable.GetInt(20);
            }
            // Anything unmatched after every range ends here with the shared unsupported-encoding
            // message.
            throw new DrabeRelCodeException(StringTable.GetString(32916));
        }
    }
}
