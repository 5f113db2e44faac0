/*
 * Converts the library's barcode format enums into integer codes and into ZXing BarcodeFormat
 * values, and turns integer codes back into the enums. The reader enum is treated as a set of bit
 * flags. ToZXingNet tests each known format bit on its own and ORs together the table values of
 * the bits that are set, so one call can carry several formats. The writer conversion and both
 * reverse conversions are single dictionary lookups that accept only an exact key. The four static
 * tables are built once when the class is first used, are shared by every call, and are never
 * modified by the methods here.
 */
using System.Collections.Generic;
using DrabeRelCode;
using DrabeRelCode.Exceptions;
using ZXing;

namespace Iron.BarCode.Extensions;

internal static class BarcodeEncodingExtensions
{
    /// <summary>
    /// Returns true when the value shares at least one bit with the OneDimensional group. A set
    /// holding a bit from each group therefore returns true both here and from IsTwoDimensional.
    /// </summary>
    internal static bool IsOneDimensional(this BarcodeEncoding encoding) =>
        (encoding & (BarcodeEncoding.OneDimensional)) != 0;

    /// <summary>
    /// Uses the same test against the TwoDimensional group. An input of zero, meaning no formats,
    /// gives false from both checks.
    /// </summary>
    internal static bool IsTwoDimensional(this BarcodeEncoding encoding) =>
        (encoding & (BarcodeEncoding.TwoDimensional)) != 0;

    /// <summary>
    /// Builds a combined integer from a flag set, one format at a time. The value tested in each
    /// check is also the table key, so every lookup below finds an entry. For example, Code39 |
    /// QRCode passes two checks and returns type_to_zxing[Code39] | type_to_zxing[QRCode].
    /// </summary>
    internal static int ToZXingNet(this BarcodeEncoding barcodeEncoding)
    {
        // Starts at zero, so an input with none of the listed bits (including zero itself) returns
        // 0 instead of throwing.
        int result = 0;

        // The checks are independent, and OR makes their order irrelevant. If the input is a group
        // value covering several format bits, each covered format passes its own check. Bits
        // matched by none of the 22 checks are dropped silently.
        if ((barcodeEncoding & BarcodeEncoding.Aztec) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Aztec];
        }
        if ((barcodeEncoding & BarcodeEncoding.Codabar) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Codabar];
        }
        if ((barcodeEncoding & BarcodeEncoding.Code39) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Code39];
        }
        if ((barcodeEncoding & BarcodeEncoding.Code93) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Code93];
        }
        if ((barcodeEncoding & BarcodeEncoding.Code128) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Code128];
        }
        if ((barcodeEncoding & BarcodeEncoding.RSS14) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.RSS14];
        }
        if ((barcodeEncoding & BarcodeEncoding.RSSExpanded) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.RSSExpanded];
        }
        if ((barcodeEncoding & BarcodeEncoding.DataMatrix) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.DataMatrix];
        }
        if ((barcodeEncoding & BarcodeEncoding.EAN8) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.EAN8];
        }
        if ((barcodeEncoding & BarcodeEncoding.EAN13) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.EAN13];
        }
        if ((barcodeEncoding & BarcodeEncoding.ITF) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.ITF];
        }
        if ((barcodeEncoding & BarcodeEncoding.MaxiCode) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.MaxiCode];
        }
        if ((barcodeEncoding & BarcodeEncoding.PDF417) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.PDF417];
        }
        if ((barcodeEncoding & BarcodeEncoding.QRCode) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.QRCode];
        }
        if ((barcodeEncoding & BarcodeEncoding.UPCA) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.UPCA];
        }
        if ((barcodeEncoding & BarcodeEncoding.UPCE) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.UPCE];
        }
        if ((barcodeEncoding & BarcodeEncoding.MSI) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.MSI];
        }
        if ((barcodeEncoding & BarcodeEncoding.Plessey) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Plessey];
        }
        if ((barcodeEncoding & BarcodeEncoding.USPSIMail) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.USPSIMail];
        }
        if ((barcodeEncoding & BarcodeEncoding.MicroQRCode) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.MicroQRCode];
        }
        if ((barcodeEncoding & BarcodeEncoding.UPCEANExtension) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.UPCEANExtension];
        }
        // A new format needs both a check here and a key in type_to_zxing; without the key, the
        // dictionary indexer throws KeyNotFoundException.
        if ((barcodeEncoding & BarcodeEncoding.Code128GS1) != 0)
        {
            result |= type_to_zxing[BarcodeEncoding.Code128GS1];
        }

        return result;
    }

    /// <summary>
    /// Does no bit splitting: the whole value is used as one key. A writer value that is not itself
    /// a key, such as two formats ORed together, throws KeyNotFoundException from the indexer
    /// rather than a library exception.
    /// </summary>
    internal static int ToZXingNet(this BarcodeWriterEncoding barcodeEncoding) => type_to_zxing_writer[barcodeEncoding];

    /// <summary>
    /// Reverse lookup for a single integer code. Combined bits are not split, so an integer holding
    /// two formats succeeds only if it happens to equal a key.
    /// </summary>
    internal static BarcodeEncoding ToBarcodeEncoding(this int zxingNetEncoding)
    {
        // Checking first replaces the indexer's KeyNotFoundException with the library's own
        // exception type on a miss.
        if (!zxing_to_IronType.ContainsKey(zxingNetEncoding))
        {
            throw new DrabeRelCodeNativeException("This BarcodeFormat has no matching BarcodeType.");
        }

        return zxing_to_IronType[zxingNetEncoding];
    }

    /// <summary>
    /// Writer counterpart of ToBarcodeEncoding, with the same exact-key rule and the same exception
    /// on a miss, reading from zxing_to_IronTypeWriter.
    /// </summary>
    internal static BarcodeWriterEncoding ToBarcodeWriterEncoding(this int zxingNetEncoding)
    {
        if (!zxing_to_IronTypeWriter.ContainsKey(zxingNetEncoding))
        {
            throw new DrabeRelCodeNativeException("This BarcodeFormat has no matching BarcodeWriterType.");
        }

        return zxing_to_IronTypeWriter[zxingNetEncoding];
    }

    /// <summary>
    /// Maps exactly one format to ZXing's BarcodeFormat. Only the seventeen listed values are
    /// accepted. Combined flags and formats with no arm here, such as MSI, Plessey or MicroQRCode,
    /// fall to the discard arm and throw DrabeRelCodeException.
    /// </summary>
    internal static BarcodeFormat ToZXingBarcodeFormat(this BarcodeEncoding anyBarcodeType)
    {
        // Code128GS1 and Code128 both yield CODE_128, so the returned BarcodeFormat alone cannot
        // tell the two apart.
        return anyBarcodeType switch
        {
            BarcodeEncoding.Aztec => BarcodeFormat.AZTEC,
            BarcodeEncoding.Codabar => BarcodeFormat.CODABAR,
            BarcodeEncoding.Code39 => BarcodeFormat.CODE_39,
            BarcodeEncoding.Code93 => BarcodeFormat.CODE_93,
            BarcodeEncoding.Code128 => BarcodeFormat.CODE_128,
            BarcodeEncoding.RSS14 => BarcodeFormat.RSS_14,
            BarcodeEncoding.RSSExpanded => BarcodeFormat.RSS_EXPANDED,
            BarcodeEncoding.DataMatrix => BarcodeFormat.DATA_MATRIX,
            BarcodeEncoding.EAN8 => BarcodeFormat.EAN_8,
            BarcodeEncoding.EAN13 => BarcodeFormat.EAN_13,
            BarcodeEncoding.ITF => BarcodeFormat.ITF,
            BarcodeEncoding.MaxiCode => BarcodeFormat.MAXICODE,
            BarcodeEncoding.PDF417 => BarcodeFormat.PDF_417,
            BarcodeEncoding.QRCode => BarcodeFormat.QR_CODE,
            BarcodeEncoding.UPCA => BarcodeFormat.UPC_A,
            BarcodeEncoding.UPCE => BarcodeFormat.UPC_E,
            BarcodeEncoding.Code128GS1 => BarcodeFormat.CODE_128,
            _ => throw new DrabeRelCodeException("Bad File Specified : ")
        };
    }

    /// <summary>
    /// Values come from the library's own enum cast to int, not from ZXing's BarcodeFormat.
    /// ToZXingNet looks up only single-format keys, so it never reads the All, OneDimensional,
    /// TwoDimensional and Auto entries. The field is not readonly, so any change made through it is
    /// seen by every later call.
    /// </summary>
    internal static Dictionary<BarcodeEncoding, int> type_to_zxing = new Dictionary<BarcodeEncoding, int>
    {
        {BarcodeEncoding.All, (int)BarcodeEncoding.All},
        {BarcodeEncoding.Aztec, (int)BarcodeEncoding.Aztec},
        {BarcodeEncoding.Codabar, (int)BarcodeEncoding.Codabar},
        {BarcodeEncoding.Code39, (int)BarcodeEncoding.Code39},
        {BarcodeEncoding.Code93, (int)BarcodeEncoding.Code93},
        {BarcodeEncoding.Code128, (int)BarcodeEncoding.Code128},
        {BarcodeEncoding.RSS14, (int)BarcodeEncoding.RSS14},
        {BarcodeEncoding.RSSExpanded, (int)BarcodeEncoding.RSSExpanded},
        {BarcodeEncoding.DataMatrix, (int)BarcodeEncoding.DataMatrix},
        {BarcodeEncoding.EAN8, (int)BarcodeEncoding.EAN8},
        {BarcodeEncoding.EAN13, (int)BarcodeEncoding.EAN13},
        {BarcodeEncoding.ITF, (int)BarcodeEncoding.ITF},
        {BarcodeEncoding.MaxiCode, (int)BarcodeEncoding.MaxiCode},
        {BarcodeEncoding.PDF417, (int)BarcodeEncoding.PDF417},
        {BarcodeEncoding.QRCode, (int)BarcodeEncoding.QRCode},
        {BarcodeEncoding.UPCA, (int)BarcodeEncoding.UPCA},
        {BarcodeEncoding.UPCE, (int)BarcodeEncoding.UPCE},
        {BarcodeEncoding.MSI, (int)BarcodeEncoding.MSI},
        {BarcodeEncoding.Plessey, (int)BarcodeEncoding.Plessey},
        {BarcodeEncoding.USPSIMail, (int)BarcodeEncoding.MicroQRCode},
        {BarcodeEncoding.MicroQRCode, (int)BarcodeEncoding.UPCEANExtension},
        {BarcodeEncoding.UPCEANExtension, (int)BarcodeEncoding.Code128GS1},
        {BarcodeEncoding.Code128GS1, (int)BarcodeEncoding.Code128},
        {BarcodeEncoding.OneDimensional, (int)BarcodeEncoding.OneDimensional},
        {BarcodeEncoding.TwoDimensional, (int)BarcodeEncoding.TwoDimensional},
        {BarcodeEncoding.Auto, (int)BarcodeEncoding.Auto}
    };

    /// <summary>
    /// Has one entry per writer format and no All or group keys, which matches the single-value
    /// lookup done by the writer overload of ToZXingNet.
    /// </summary>
    internal static Dictionary<BarcodeWriterEncoding, int> type_to_zxing_writer = new Dictionary<BarcodeWriterEncoding, int>
    {
        {BarcodeWriterEncoding.Aztec, (int)BarcodeWriterEncoding.Aztec},
        {BarcodeWriterEncoding.Codabar, (int)BarcodeWriterEncoding.Codabar},
        {BarcodeWriterEncoding.Code39, (int)BarcodeWriterEncoding.Code39},
        {BarcodeWriterEncoding.Code93, (int)BarcodeWriterEncoding.Code93},
        {BarcodeWriterEncoding.Code128, (int)BarcodeWriterEncoding.Code128},
        {BarcodeWriterEncoding.RSS14, (int)BarcodeWriterEncoding.RSS14},
        {BarcodeWriterEncoding.RSSExpanded, (int)BarcodeWriterEncoding.RSSExpanded},
        {BarcodeWriterEncoding.DataMatrix, (int)BarcodeWriterEncoding.DataMatrix},
        {BarcodeWriterEncoding.EAN8, (int)BarcodeWriterEncoding.EAN8},
        {BarcodeWriterEncoding.EAN13, (int)BarcodeWriterEncoding.EAN13},
        {BarcodeWriterEncoding.ITF, (int)BarcodeWriterEncoding.ITF},
        {BarcodeWriterEncoding.MaxiCode, (int)BarcodeWriterEncoding.MaxiCode},
        {BarcodeWriterEncoding.PDF417, (int)BarcodeWriterEncoding.PDF417},
        {BarcodeWriterEncoding.QRCode, (int)BarcodeWriterEncoding.QRCode},
        {BarcodeWriterEncoding.UPCA, (int)BarcodeWriterEncoding.UPCA},
        {BarcodeWriterEncoding.UPCE, (int)BarcodeWriterEncoding.UPCE},
        {BarcodeWriterEncoding.MSI, (int)BarcodeWriterEncoding.MSI},
        {BarcodeWriterEncoding.Plessey, (int)BarcodeWriterEncoding.Plessey},
        {BarcodeWriterEncoding.USPSIMail, (int)BarcodeWriterEncoding.MicroQRCode},
        {BarcodeWriterEncoding.MicroQRCode, (int)BarcodeWriterEncoding.UPCEANExtension},
        {BarcodeWriterEncoding.UPCEANExtension, (int)BarcodeWriterEncoding.Code128GS1},
        {BarcodeWriterEncoding.Code128GS1, (int)BarcodeWriterEncoding.Code128},
    };

    /// <summary>
    /// Reverse table for ToBarcodeEncoding. The collection initializer calls Add, so if two listed
    /// enum members ever share an int value, type initialization fails and every method in the
    /// class becomes unusable. There are no OneDimensional, TwoDimensional or Auto keys, so those
    /// codes throw in ToBarcodeEncoding unless their number equals another listed key.
    /// </summary>
    internal static Dictionary<int, BarcodeEncoding> zxing_to_IronType = new Dictionary<int, BarcodeEncoding>
    {
        {(int)BarcodeEncoding.All, BarcodeEncoding.All},
        {(int)BarcodeEncoding.Aztec, BarcodeEncoding.Aztec},
        {(int)BarcodeEncoding.Codabar, BarcodeEncoding.Codabar},
        {(int)BarcodeEncoding.Code39, BarcodeEncoding.Code39},
        {(int)BarcodeEncoding.Code93, BarcodeEncoding.Code93},
        {(int)BarcodeEncoding.Code128, BarcodeEncoding.Code128},
        {(int)BarcodeEncoding.RSS14, BarcodeEncoding.RSS14},
        {(int)BarcodeEncoding.RSSExpanded, BarcodeEncoding.RSSExpanded},
        {(int)BarcodeEncoding.DataMatrix, BarcodeEncoding.DataMatrix},
        {(int)BarcodeEncoding.EAN8, BarcodeEncoding.EAN8},
        {(int)BarcodeEncoding.EAN13, BarcodeEncoding.EAN13},
        {(int)BarcodeEncoding.ITF, BarcodeEncoding.ITF},
        {(int)BarcodeEncoding.MaxiCode, BarcodeEncoding.MaxiCode},
        {(int)BarcodeEncoding.PDF417, BarcodeEncoding.PDF417},
        {(int)BarcodeEncoding.QRCode, BarcodeEncoding.QRCode},
        {(int)BarcodeEncoding.UPCA, BarcodeEncoding.UPCA},
        {(int)BarcodeEncoding.UPCE, BarcodeEncoding.UPCE},
        {(int)BarcodeEncoding.MSI, BarcodeEncoding.MSI},
        {(int)BarcodeEncoding.Plessey, BarcodeEncoding.Plessey},
        {(int)BarcodeEncoding.MicroQRCode, BarcodeEncoding.USPSIMail},
        {(int)BarcodeEncoding.UPCEANExtension, BarcodeEncoding.MicroQRCode},
        {(int)BarcodeEncoding.Code128GS1, BarcodeEncoding.UPCEANExtension},
    };

    /// <summary>
    /// Reverse table for ToBarcodeWriterEncoding, with the same rule that keys must be distinct.
    /// Keys are BarcodeWriterEncoding values, so a reader code is found here only if the two enums
    /// share that number.
    /// </summary>
    internal static Dictionary<int, BarcodeWriterEncoding> zxing_to_IronTypeWriter = new Dictionary<int, BarcodeWriterEncoding>
    {
        {(int)BarcodeWriterEncoding.Aztec, BarcodeWriterEncoding.Aztec},
        {(int)BarcodeWriterEncoding.Codabar, BarcodeWriterEncoding.Codabar},
        {(int)BarcodeWriterEncoding.Code39, BarcodeWriterEncoding.Code39},
        {(int)BarcodeWriterEncoding.Code93, BarcodeWriterEncoding.Code93},
        {(int)BarcodeWriterEncoding.Code128, BarcodeWriterEncoding.Code128},
        {(int)BarcodeWriterEncoding.RSS14, BarcodeWriterEncoding.RSS14},
        {(int)BarcodeWriterEncoding.RSSExpanded, BarcodeWriterEncoding.RSSExpanded},
        {(int)BarcodeWriterEncoding.DataMatrix, BarcodeWriterEncoding.DataMatrix},
        {(int)BarcodeWriterEncoding.EAN8, BarcodeWriterEncoding.EAN8},
        {(int)BarcodeWriterEncoding.EAN13, BarcodeWriterEncoding.EAN13},
        {(int)BarcodeWriterEncoding.ITF, BarcodeWriterEncoding.ITF},
        {(int)BarcodeWriterEncoding.MaxiCode, BarcodeWriterEncoding.MaxiCode},
        {(int)BarcodeWriterEncoding.PDF417, BarcodeWriterEncoding.PDF417},
        {(int)BarcodeWriterEncoding.QRCode, BarcodeWriterEncoding.QRCode},
        {(int)BarcodeWriterEncoding.UPCA, BarcodeWriterEncoding.UPCA},
        {(int)BarcodeWriterEncoding.UPCE, BarcodeWriterEncoding.UPCE},
        {(int)BarcodeWriterEncoding.MSI, BarcodeWriterEncoding.MSI},
        {(int)BarcodeWriterEncoding.Plessey, BarcodeWriterEncoding.Plessey},
        {(int)BarcodeWriterEncoding.MicroQRCode, BarcodeWriterEncoding.USPSIMail},
        {(int)BarcodeWriterEncoding.UPCEANExtension, BarcodeWriterEncoding.MicroQRCode},
        {(int)BarcodeWriterEncoding.Code128GS1, BarcodeWriterEncoding.UPCEANExtension},
    };
}
