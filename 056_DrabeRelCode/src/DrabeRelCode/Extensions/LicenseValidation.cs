/*
 * Checks a license key for a product and assembly by calling shyfrd<T>.vndskj and returning its
 * result and message. Any exception is turned into a LicensingException carrying the message and
 * the exception text.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Security;
using Ciloci.Flee;
using IronSoftware;
using IronSoftware.Logging;
using IronSoftware.Drawing;
using IronSoftware.IO;
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using IronSoftware.Installs;
using IronSoftware.Extensions;
using BCAssertion;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseValidation<T> where T : shyfrb, new()
    {
      public static bool Validate(string licenseKey, string productName, Assembly assembly, out string message)
      {
        // The catch block reads message, so the compiler needs it assigned before vndskj can
        // throw.
        message = "";
        try
        {
          return shyfrd<T>.vndskj((ulong) shyhmb.dpdmfl(3106), licenseKey, productName, assembly, out message);
        }
        catch (Exception ex)
        {
          // Trim drops the leading separator text when message is still empty.
          LicensingException.Throw((message + shyhme.dpdmfv("", 61117) + ex.Message).Trim());
          // Runs only if LicensingException.Throw returns, and gives the compiler an exit that
          // throws on this path.
          throw new Exception(shyhme.dpdmfv("", 61207));
        }
      }
    }
}
