/*
 * Twenty-second step: the seed is reduced, possibly XORed and length-tested, then passed to
 * LicenseCheckStep23.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep22
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(627);
      if ((decimal) seed < new decimal(lkfscc.gvpath(35)))
      {
        if (seed % (ulong) lkfscc.gvpath(628) < (ulong) lkfscc.gvpath(602))
          seed ^= (ulong) lkfscc.gvpath(629);
        // Returning here skips the last step and LicenseCheckFinal.
        if (((seed % (ulong) lkfscc.gvpath(630)).ToString(lkfscb.gvpate(6359)) + lkfscb.gvpate(6364)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep23.Check(seed, licenseKey, product);
    }
  }
}
