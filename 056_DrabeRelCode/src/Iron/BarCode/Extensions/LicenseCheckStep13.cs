/*
 * Thirteenth step: the seed is reduced and may be XORed, then a length test either returns or
 * continues to LicenseCheckStep14.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep13
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(588);
      if ((decimal) seed < new decimal(lkfscc.gvpath(103)))
      {
        if (seed % (ulong) lkfscc.gvpath(589) < (ulong) lkfscc.gvpath(95))
          seed ^= (ulong) lkfscc.gvpath(590);
        // Only a string shorter than the looked-up limit ends the chain at this step.
        if (((seed % (ulong) lkfscc.gvpath(591)).ToString(lkfscb.gvpate(6599)) + lkfscb.gvpate(6604)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep14.Check(seed, licenseKey, product);
    }
  }
}
