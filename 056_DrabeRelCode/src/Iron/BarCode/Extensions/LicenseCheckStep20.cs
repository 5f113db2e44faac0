/*
 * Twentieth step: it reduces the seed, may XOR it, and passes it to LicenseCheckStep21 unless the
 * length test ends the chain.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep20
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      // A zero divisor here would throw, and LicenseValidationEntry would turn that into a
      // LicensingException.
      seed %= (ulong) lkfscc.gvpath(618);
      if ((decimal) seed < new decimal(lkfscc.gvpath(18)))
      {
        if (seed % (ulong) lkfscc.gvpath(619) < (ulong) lkfscc.gvpath(70))
          seed ^= (ulong) lkfscc.gvpath(620);
        if (((seed % (ulong) lkfscc.gvpath(621)).ToString(lkfscb.gvpate(6299)) + lkfscb.gvpate(6304)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep21.Check(seed, licenseKey, product);
    }
  }
}
