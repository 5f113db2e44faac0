/*
 * Starts the details chain from a looked-up seed. Any exception becomes a LicensingException that
 * carries the chain's message and the error text.
 */
using IronSoftware.Exceptions;
using System;

namespace Iron.BarCode.Extensions
{
  internal static class LicenseDetailsEntry
  {
    public static bool Validate(string licenseKey, lkfrld product, out string message)
    {
      // The message is set first so the catch block can read it even if the chain throws before
      // writing it.
      message = "";
      try
      {
        ulong seed = (ulong) lkfscc.gvpath(636);
        return LicenseDetailsStep01.Check(seed, licenseKey, product, out message);
      }
      catch (Exception ex)
      {
        throw new LicensingException(product, (message + lkfscb.gvpate(6969) + ex.Message).Trim());
      }
    }
  }
}
