/*
 * Calls cntiaw.xgulec for key and product unless the static rvdaoi latch is set. The latch turns
 * true when probe equals the formatted value, and nothing here clears it.
 */
#pragma warning disable
using System;
using System.Net.Http;
namespace Iron.BarCode.Extensions;

static class cnthvl
{
    internal static bool rvdaoi;
     internal static void oxrbqz(ulong value, string key, cnthrf product)
    {
        value += (ulong)DateTime.Now.Millisecond;
        var probe = value + cntiij.hvdwhf(56211) + key + cntiij.hvdwhf(55910);

        if (!rvdaoi)
        {
            rvdaoi = (probe == value.ToString(cntiij.hvdwhf(55921)));
        }
        if (rvdaoi)
        {
            return;
        }
        cntiaw.xgulec(key, product);
    }
}
