/*
 * Seventeenth step: the seed is reduced, conditionally XORed and length-tested before
 * LicenseCheckStep18 receives it.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep17
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(605);
      // Converting a ulong to decimal is exact, so this works like a direct integer comparison.
      if ((decimal) seed < new decimal(lkfscc.gvpath(46)))
      {
        if (seed % (ulong) lkfscc.gvpath(606) < (ulong) lkfscc.gvpath(607))
          seed ^= (ulong) lkfscc.gvpath(608);
        if (((seed % (ulong) lkfscc.gvpath(609)).ToString(lkfscb.gvpate(6207)) + lkfscb.gvpate(6213)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep18.Check(seed, licenseKey, product);
    }
  }
}
