/*
 * Adapts a source of type T to the shyhcn-based operations of shyhbv. It does this by running a
 * stored getter on the source and passing the resulting shyhcn to the xjafkl and xjafkn overloads
 * that take it.
 */
using System;

namespace DrabeRelCode.Extensions;

internal class shyhbu<T> : shyhbv, shyhcf<T>
{
    private readonly Func<T, shyhcn> getter;

    protected Func<T, shyhcn> ixrytb => getter;

    public shyhbu(Func<T, shyhcn> imageGetter)
        : this(null, imageGetter, null)
    {
    }

    public shyhbu(shyhcr options, Func<T, shyhcn> imageGetter, Func<shyhcn, shyhcc> binarizerFactory)
        : this(options, imageGetter, binarizerFactory, null)
    {
    }

    public shyhbu(shyhcr options, Func<T, shyhcn> imageGetter, Func<shyhcn, shyhcc> binarizerFactory, Func<byte[], int, int, shyhcw.BitmapFormat, shyhcn> rawImageFactory)
        : base(options, binarizerFactory, rawImageFactory)
    {
        getter = imageGetter;
    }

    /// <summary>
    /// Leaves getter null, so xjafkl(T) and xjafkn(T) throw InvalidOperationException on instances
    /// built this way.
    /// </summary>
    protected shyhbu(shyhcr options, Func<shyhcn, shyhcc> binarizerFactory, Func<byte[], int, int, shyhcw.BitmapFormat, shyhcn> rawImageFactory)
        : base(options, binarizerFactory, rawImageFactory)
    {
    }

    public shyhcs xjafkl(T source)
    {
        Func<T, shyhcn> ixrytb = this.ixrytb;
        // The missing getter is checked first, so it is reported even when source is also null.
        if (ixrytb == null)
        {
            throw new InvalidOperationException(SR.NoGetter);
        }
        if (source == null)
        {
            throw new ArgumentNullException("src");
        }
        shyhcn image = ixrytb(source);
        return xjafkl(image);
    }

    public shyhcs[] xjafkn(T source)
    {
        Func<T, shyhcn> ixrytb = this.ixrytb;
        if (ixrytb == null)
        {
            throw new InvalidOperationException(SR.NoGetter);
        }
        if (source == null)
        {
            throw new ArgumentNullException("src");
        }
        shyhcn image = ixrytb(source);
        return xjafkn(image);
    }
}
