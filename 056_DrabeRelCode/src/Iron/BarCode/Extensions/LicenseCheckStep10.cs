/*
 * Tenth step: the seed is reduced, possibly XORed and length-tested, then sent on to
 * LicenseCheckStep11.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep10
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      seed %= (ulong) lkfscc.gvpath(575);
      // This is the same threshold lookup as LicenseCheckStep06, so the test is identical in
      // shape.
      if ((decimal) seed < new decimal(lkfscc.gvpath(99)))
      {
        if (seed % (ulong) lkfscc.gvpath(576) < (ulong) lkfscc.gvpath(55))
          seed ^= (ulong) lkfscc.gvpath(577);
        if (((seed % (ulong) lkfscc.gvpath(578)).ToString(lkfscb.gvpate(7502)) + lkfscb.gvpate(7523)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep11.Check(seed, licenseKey, product);
    }
  }
}
