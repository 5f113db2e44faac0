/*
 * Ninth step: the same reduce, conditional XOR and length test, forwarding the seed to
 * LicenseCheckStep10.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep09
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(570);
      if ((decimal) seed < new decimal(lkfscc.gvpath(40)))
      {
        // The XOR applies only when the inner remainder is below the bound; otherwise the seed
        // stays as reduced.
        if (seed % (ulong) lkfscc.gvpath(571) < (ulong) lkfscc.gvpath(572))
          seed ^= (ulong) lkfscc.gvpath(573);
        if (((seed % (ulong) lkfscc.gvpath(574)).ToString(lkfscb.gvpate(7453)) + lkfscb.gvpate(7478)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep10.Check(seed, licenseKey, product);
    }
  }
}
