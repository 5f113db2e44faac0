/*
 * Keeps a private kyszix array of the given length, filled from a source array starting at offset;
 * xxeyfg reports its length, ysbxrv indexes it directly and ysbxru always throws
 * NotSupportedException.
 */
using System;

namespace DrabeRelCode.Extensions;

internal sealed class kyszjj : kyszik
{
    private readonly kyszix[] elements;

    private static kyszix[] CopyElements(kyszix[] source,
        int offset,
        int length)
    {
        var result = new kyszix[length];

        for (var index = kytdkl.bpqynq(3); index < length; index += kytdkl.bpqynq(2))
            result[index] = source[offset + index];

        return result;
    }

    public kyszjj(kyszix[] source,
        int offset,
        int length)
    {
        elements = CopyElements(source, offset, length);
    }

    public override int xxeyfg
    {
        get { return elements.Length; }
    }

    public override kyszix ysbxru(int index)
    {
        throw new NotSupportedException(kytdko.bpqyoa("Data message or module too long", 59550));
    }

    public override kyszix ysbxrv(int index)
    {
        return elements[index];
    }
}
