/*
 * Last step: after the same reduce and length test, the seed goes to LicenseCheckFinal.Complete
 * instead of to another step.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep23
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(631);
      if ((decimal) seed < new decimal(lkfscc.gvpath(11)))
      {
        if (seed % (ulong) lkfscc.gvpath(632) < (ulong) lkfscc.gvpath(633))
          seed ^= (ulong) lkfscc.gvpath(634);
        if (((seed % (ulong) lkfscc.gvpath(635)).ToString(lkfscb.gvpate(6385)) + lkfscb.gvpate(6399)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      // The key and product pass through unchanged; only the seed has been altered along the
      // chain.
      return LicenseCheckFinal.Complete(seed, licenseKey, product);
    }
  }
}
