/*
 * Twelfth step: the same pattern of reducing, XORing and testing length, then it forwards to
 * LicenseCheckStep13.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep12
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(584);
      // When the remainder is at or above the threshold, both inner tests are skipped and the seed
      // passes on as reduced.
      if ((decimal) seed < new decimal(lkfscc.gvpath(68)))
      {
        if (seed % (ulong) lkfscc.gvpath(585) < (ulong) lkfscc.gvpath(80))
          seed ^= (ulong) lkfscc.gvpath(586);
        if (((seed % (ulong) lkfscc.gvpath(587)).ToString(lkfscb.gvpate(6565)) + lkfscb.gvpate(6579)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep13.Check(seed, licenseKey, product);
    }
  }
}
