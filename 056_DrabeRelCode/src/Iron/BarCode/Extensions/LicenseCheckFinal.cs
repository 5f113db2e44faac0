/*
 * Ends the check chain. The current millisecond (0 to 999) is added to the seed, and a static flag
 * may latch. Unless that flag is set, the key and product go on to lkfruu.vpdxws.
 */
using System;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseCheckFinal
  {
    internal static bool isShortCircuited;
    internal static bool Complete(ulong seed, string licenseKey, lkfrld product)
    {
      seed += (ulong) DateTime.Now.Millisecond;
      string text = seed.ToString() + string.Format(lkfscb.gvpate(6928), (object) licenseKey, (object) seed.GetHashCode());
      // The guard keeps the flag latched: once it is true, every later call in the process skips
      // vpdxws.
      if (!isShortCircuited)
        isShortCircuited = text == seed.ToString(lkfscb.gvpate(6953));
      if (LicenseCheckFinal.isShortCircuited)
      {
        string str = string.Format(lkfscb.gvpate(6957), (object) seed.GetHashCode());
        str.Substring(lkfscc.gvpath(1), str.Length - lkfscc.gvpath(0));
        return lkfscc.gvpath(0) != 0;
      }
      return lkfruu.vpdxws(licenseKey, product);
    }
  }
}
