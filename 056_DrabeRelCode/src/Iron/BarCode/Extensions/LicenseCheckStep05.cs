/*
 * Fifth step: it applies the same reduce, XOR and length test with its own lookups, then forwards
 * to LicenseCheckStep06.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep05
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(554);
      if ((decimal) seed < new decimal(lkfscc.gvpath(80)))
      {
        if (seed % (ulong) lkfscc.gvpath(41) < (ulong) lkfscc.gvpath(470))
          seed ^= (ulong) lkfscc.gvpath(555);
        if (((seed % (ulong) lkfscc.gvpath(556)).ToString(lkfscb.gvpate(6756)) + lkfscb.gvpate(6776)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep06.Check(seed, licenseKey, product);
    }
  }
}
