/*
 * Groups ten read-only integer values under one internal static class so other code in the
 * assembly can refer to them by name; nothing shown here computes or changes them.
 */
namespace DrabeRelCode.Extensions;

internal static class BarCodeEncodingHints
{
    internal static readonly int MaxiCodeMode;

    internal static readonly int CharacterSet;

    internal static readonly int ASPECT_RATIO;

    internal static readonly int PDF417_COMPACT;

    internal static readonly int CODABAR_START_STOP_CHARS;

    internal static readonly int ITF_BARCODE_LENGTH;

    internal static readonly int UPC_ADD_ON;

    internal static readonly int GENERIC_BARCODE;

    internal static readonly int PDF417_COMPACTION;

    internal static readonly int PDF417_DIMENSIONS;
}
