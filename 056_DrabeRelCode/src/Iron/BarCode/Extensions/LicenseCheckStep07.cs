/*
 * Seventh step: a modulo, an optional XOR and a length test, after which LicenseCheckStep08
 * receives the changed seed.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep07
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(561);
      // This is the same threshold lookup that LicenseCheckStep03 uses.
      if ((decimal) seed < new decimal(lkfscc.gvpath(546)))
      {
        if (seed % (ulong) lkfscc.gvpath(562) < (ulong) lkfscc.gvpath(63))
          seed ^= (ulong) lkfscc.gvpath(563);
        if (((seed % (ulong) lkfscc.gvpath(564)).ToString(lkfscb.gvpate(6865)) + lkfscb.gvpate(6869)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep08.Check(seed, licenseKey, product);
    }
  }
}
