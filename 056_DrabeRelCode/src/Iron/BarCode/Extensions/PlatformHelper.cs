/*
 * Returns one of two constants, chosen by comparing the process pointer size with a fixed value.
 */
using Iron.BarCode;
using System;

namespace Iron.BarCode.Extensions
{

    internal static class PlatformHelper
    {
internal static int GetPointerSizeDependentValue()
{
    return IntPtr.Size != orrbkn.jcomog(4) ? orrbkn.jcomog(1103) : orrbkn.jcomog(1135);
}
    }

}
