/*
 * Binds shyhbu to Bitmap, wrapping each bitmap in shyhcx.
 */
using System.Drawing;

namespace DrabeRelCode.Extensions;

internal sealed partial class shyhbt : shyhbu<Bitmap>, shyhce
{
    public shyhbt()
        : this(null, (Bitmap bitmap) => new shyhcx(bitmap), null)
    {
    }
}
