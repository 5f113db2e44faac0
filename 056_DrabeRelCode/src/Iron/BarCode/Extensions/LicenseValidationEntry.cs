/*
 * Starts the LicenseCheckStep chain from a looked-up seed; any exception is rethrown as a
 * LicensingException.
 */
using IronSoftware.Exceptions;
using System;

namespace Iron.BarCode.Extensions
{
  internal static class LicenseValidationEntry
  {
    public static bool Validate(string licenseKey, lkfrld product)
    {
      try
      {
        ulong seed = (ulong) lkfscc.gvpath(536);
        return LicenseCheckStep01.Check(seed, licenseKey, product);
      }
      catch (Exception ex)
      {
        // The null-coalescing operator keeps Trim from throwing when the message is null.
        throw new LicensingException(product, (ex.Message ?? "").Trim());
      }
    }
  }
}
