/*
 * Fifteenth step: the same modulo, conditional XOR and length check, with the seed forwarded to
 * LicenseCheckStep16.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep15
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(597);
      if ((decimal) seed < new decimal(lkfscc.gvpath(24)))
      {
        // The XOR fires only for inner remainders below the bound, and it changes what the later
        // steps receive.
        if (seed % (ulong) lkfscc.gvpath(33) < (ulong) lkfscc.gvpath(598))
          seed ^= (ulong) lkfscc.gvpath(599);
        if (((seed % (ulong) lkfscc.gvpath(600)).ToString(lkfscb.gvpate(6147)) + lkfscb.gvpate(6152)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep16.Check(seed, licenseKey, product);
    }
  }
}
