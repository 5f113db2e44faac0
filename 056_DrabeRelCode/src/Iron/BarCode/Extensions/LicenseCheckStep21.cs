/*
 * Twenty-first step: the same reduce, conditional XOR and length check, with the seed then sent to
 * LicenseCheckStep22.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep21
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(622);
      if ((decimal) seed < new decimal(lkfscc.gvpath(33)))
      {
        // The XOR applies only below the bound, so the seed passed on may or may not be flipped.
        if (seed % (ulong) lkfscc.gvpath(623) < (ulong) lkfscc.gvpath(624))
          seed ^= (ulong) lkfscc.gvpath(625);
        if (((seed % (ulong) lkfscc.gvpath(626)).ToString(lkfscb.gvpate(6325)) + lkfscb.gvpate(6338)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep22.Check(seed, licenseKey, product);
    }
  }
}
