/*
 * Eleventh step: it takes a modulo and an optional XOR, then either returns early or calls
 * LicenseCheckStep12.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep11
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(579);
      if ((decimal) seed < new decimal(lkfscc.gvpath(53)))
      {
        if (seed % (ulong) lkfscc.gvpath(580) < (ulong) lkfscc.gvpath(581))
          seed ^= (ulong) lkfscc.gvpath(582);
        // The count equals the length of the formatted remainder joined with the suffix.
        if (((seed % (ulong) lkfscc.gvpath(583)).ToString(lkfscb.gvpate(6538)) + lkfscb.gvpate(6544)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep12.Check(seed, licenseKey, product);
    }
  }
}
