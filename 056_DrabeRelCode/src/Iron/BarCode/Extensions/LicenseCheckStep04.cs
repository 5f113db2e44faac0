/*
 * Fourth step: a modulo and an optional XOR reshape the seed before a length test decides between
 * an early return and LicenseCheckStep05.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep04
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(549);
      if ((decimal) seed < new decimal(lkfscc.gvpath(550)))
      {
        if (seed % (ulong) lkfscc.gvpath(405) < (ulong) lkfscc.gvpath(551))
          seed ^= (ulong) lkfscc.gvpath(552);
        // Counting over ToArray gives the string length: the formatted remainder's characters plus
        // the suffix.
        if (((seed % (ulong) lkfscc.gvpath(553)).ToString(lkfscb.gvpate(6714)) + lkfscb.gvpate(6735)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep05.Check(seed, licenseKey, product);
    }
  }
}
