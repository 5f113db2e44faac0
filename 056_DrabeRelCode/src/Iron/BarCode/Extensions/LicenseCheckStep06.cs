/*
 * Sixth step: the seed is reduced and conditionally XORed, and it is passed to LicenseCheckStep07
 * unless the length test returns first.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep06
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(557);
      // The decimal cast does not change the result, because converting a ulong to decimal is
      // exact.
      if ((decimal) seed < new decimal(lkfscc.gvpath(99)))
      {
        if (seed % (ulong) lkfscc.gvpath(15) < (ulong) lkfscc.gvpath(558))
          seed ^= (ulong) lkfscc.gvpath(559);
        if (((seed % (ulong) lkfscc.gvpath(560)).ToString(lkfscb.gvpate(6801)) + lkfscb.gvpate(6826)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep07.Check(seed, licenseKey, product);
    }
  }
}
