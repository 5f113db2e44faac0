/*
 * Works like LicenseCheckFinal but returns nothing. It adds the current millisecond to the seed,
 * may latch its own flag, and passes the key and product to lkfruu.vpdxwu unless the flag is set.
 */
using System;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseKeyForwarder
  {
    internal static bool isShortCircuited;
    internal static void Forward(ulong seed, string licenseKey, lkfrld product)
    {
      seed += (ulong)DateTime.Now.Millisecond;
      string text = seed.ToString() + lkfscb.gvpate(7068) + licenseKey + lkfscb.gvpate(7091);
      if (!isShortCircuited)
        isShortCircuited = text == seed.ToString(lkfscb.gvpate(7096));
      if (LicenseKeyForwarder.isShortCircuited)
        return;
      lkfruu.vpdxwu(licenseKey, product);
    }
  }
}
