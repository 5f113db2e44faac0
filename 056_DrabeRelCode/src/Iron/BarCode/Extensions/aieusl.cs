/*
 * Holds a fixed sequence of numeric fields and one pointer for native marshaling, laid out in
 * declaration order. The parameterless constructor applies the initializers, so a new instance
 * starts with 1.0 in two double fields, byte.MaxValue (255) in two uint fields, a zero pointer and
 * 1 in the last int.
 */
using System;
namespace Iron.BarCode.Extensions;

internal struct aieusl
{
    internal uint maffvx;
    internal uint maffvy;
    internal double maffvz = 0.0;
    internal double maffwa = 0.0;
    internal double maffwb = 0.0;
    internal double maffwc = 0.0;
    internal double maffwd = 1.0;
    internal double maffwe = 1.0;
    internal double maffwf = 0.0;
    internal double maffwg = 0.0;
    internal double maffwh = 0.0;
    internal double maffwi = 0.0;
    internal double maffwj = 0.0;
    internal double maffwk = 0.0;
    internal double maffwl = 0.0;
    internal double maffwm = 0.0;
    internal uint maffwn;
    internal uint maffwo;
    internal uint maffwp = 0;
    internal uint maffwq = byte.MaxValue;
    internal int maffwr = 0;
    internal uint maffws = 0;
    internal uint maffwt = 0;
    internal uint maffwu = 0;
    internal uint maffwv = byte.MaxValue;
    internal int maffww = 0;
    internal int maffwx = 0;
    internal IntPtr maffwy = IntPtr.Zero;
    internal int maffwz = 1;

    public aieusl()
    {
    }
}
