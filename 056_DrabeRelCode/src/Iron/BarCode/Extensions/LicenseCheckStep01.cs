/*
 * Entry step of the chain that LicenseValidationEntry starts. The seed becomes a remainder and may
 * be XORed, then either an early result returns or LicenseCheckStep02 decides.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep01
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(537);
      // Casting a ulong to decimal is exact, so this is a plain integer comparison.
      if ((decimal) seed < new decimal(lkfscc.gvpath(76)))
      {
        if (seed % (ulong) lkfscc.gvpath(538) < (ulong) lkfscc.gvpath(86))
          seed ^= (ulong) lkfscc.gvpath(539);
        if (((seed % (ulong) lkfscc.gvpath(540)).ToString(lkfscb.gvpate(7100)) + lkfscb.gvpate(7109)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep02.Check(seed, licenseKey, product);
    }
  }
}
