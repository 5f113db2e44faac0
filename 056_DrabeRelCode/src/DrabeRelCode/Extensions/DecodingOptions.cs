/*
 * Holds one set of decoding settings: format codes, hint integers, a threshold and left and top
 * crop offsets. Its constructor is private, so only this class can create instances, such as its
 * three shared static ones.
 */
namespace DrabeRelCode.Extensions;

internal sealed class DecodingOptions
{
    internal static readonly short[] upce;

    internal static readonly short[] code128;

    internal static readonly DecodingOptions DefaultOptions;

    internal static readonly DecodingOptions FastOptions;

    internal static readonly DecodingOptions SlowOptions;

    /// <summary>
    /// These fields are not readonly, so any code in the assembly can change a shared instance.
    /// </summary>
    internal short[] formats;

    internal int[] hints;

    internal int threshold;

    internal int cropLeft;

    internal int cropTop;

    /// <summary>
    /// The arrays are stored by reference, not copied, so later changes to the caller's arrays show
    /// through formats and hints.
    /// </summary>
    private DecodingOptions(short[] format, int[] hint0, int threshold, int cropLeft, int cropTop)
    {
        formats = format;
        hints = hint0;
        this.threshold = threshold;
        this.cropLeft = cropLeft;
        this.cropTop = cropTop;
    }
}
