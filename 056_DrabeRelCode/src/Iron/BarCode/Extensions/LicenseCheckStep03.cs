/*
 * Third step: it reduces the seed by its own divisor, may XOR it, and either stops the chain or
 * hands the seed to LicenseCheckStep04.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep03
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(545);
      if ((decimal) seed < new decimal(lkfscc.gvpath(546)))
      {
        // The XOR runs only when the remainder falls under the bound, so the next step may see
        // either value.
        if (seed % (ulong) lkfscc.gvpath(97) < (ulong) lkfscc.gvpath(14))
          seed ^= (ulong) lkfscc.gvpath(547);
        if (((seed % (ulong) lkfscc.gvpath(548)).ToString(lkfscb.gvpate(6680)) + lkfscb.gvpate(6684)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep04.Check(seed, licenseKey, product);
    }
  }
}
