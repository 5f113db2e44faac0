/*
 * Second step: the same reduce, optional XOR and length test as the first step, with the changed
 * seed passed on to LicenseCheckStep03.
 */
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckStep02
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product)
    {
      // A zero divisor would throw DivideByZeroException, which LicenseValidationEntry wraps in a
      // LicensingException.
      seed %= (ulong) lkfscc.gvpath(541);
      if ((decimal) seed < new decimal(lkfscc.gvpath(39)))
      {
        if (seed % (ulong) lkfscc.gvpath(101) < (ulong) lkfscc.gvpath(542))
          seed ^= (ulong) lkfscc.gvpath(543);
        if (((seed % (ulong) lkfscc.gvpath(544)).ToString(lkfscb.gvpate(7145)) + lkfscb.gvpate(7149)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
          return lkfscc.gvpath(1) != 0;
      }
      return LicenseCheckStep03.Check(seed, licenseKey, product);
    }
  }
}
