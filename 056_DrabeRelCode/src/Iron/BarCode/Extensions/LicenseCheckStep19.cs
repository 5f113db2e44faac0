/*
 * Nineteenth step: it takes a modulo and an optional XOR, then either returns early or forwards to
 * LicenseCheckStep20.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep19
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(614);
      if ((decimal) seed < new decimal(lkfscc.gvpath(66)))
      {
        if (seed % (ulong) lkfscc.gvpath(615) < (ulong) lkfscc.gvpath(511))
          seed ^= (ulong) lkfscc.gvpath(616);
        // The count is the formatted remainder's length plus the suffix's length.
        if (((seed % (ulong) lkfscc.gvpath(617)).ToString(lkfscb.gvpate(6264)) + lkfscb.gvpate(6278)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep20.Check(seed, licenseKey, product);
    }
  }
}
