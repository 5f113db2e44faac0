/*
 * Sixteenth step: it reduces the seed, possibly XORs it, and either returns early or calls
 * LicenseCheckStep17.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep16
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(601);
      if ((decimal) seed < new decimal(lkfscc.gvpath(123)))
      {
        if (seed % (ulong) lkfscc.gvpath(602) < (ulong) lkfscc.gvpath(61))
          seed ^= (ulong) lkfscc.gvpath(603);
        // The result comes from a length comparison, not from the key; the key is only passed on.
        if (((seed % (ulong) lkfscc.gvpath(604)).ToString(lkfscb.gvpate(6173)) + lkfscb.gvpate(6186)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep17.Check(seed, licenseKey, product);
    }
  }
}
