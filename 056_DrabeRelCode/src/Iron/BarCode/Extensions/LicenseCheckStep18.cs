/*
 * Eighteenth step: the same reduce, XOR and length test, then the seed moves on to
 * LicenseCheckStep19.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep18
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(610);
      // This threshold lookup is shared with LicenseCheckStep19.
      if ((decimal) seed < new decimal(lkfscc.gvpath(66)))
      {
        if (seed % (ulong) lkfscc.gvpath(611) < (ulong) lkfscc.gvpath(542))
          seed ^= (ulong) lkfscc.gvpath(612);
        if (((seed % (ulong) lkfscc.gvpath(613)).ToString(lkfscb.gvpate(6238)) + lkfscb.gvpate(6247)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep19.Check(seed, licenseKey, product);
    }
  }
}
