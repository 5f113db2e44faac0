/*
 * Starts the stage chain from a constant seed with the given key and turns any exception raised
 * inside it into a licensing exception carrying the trimmed message.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseKeyGuard
    {
        public static bool Validate(string licenseKey, string licenseData, System.Reflection.Assembly assembly)
        {
            try
            {
                // The seed comes from wcrmye.sqfrgc(3251) rather than from any argument.
                return LicenseCheckStep01.Check((ulong)wcrmye.sqfrgc(3251), licenseKey);

            }

            catch (Exception exception)
            {
                string message = exception.Message;
                if (message == null)
                {

                    // A null message is replaced so that the Trim call below cannot throw a
                    // NullReferenceException.
                    message = "";
                }

                IronSoftware.Licenses.Exceptions.LicensingException.Throw(message.Trim());
                // If LicensingException.Throw returns instead of throwing, this throw still ends
                // the catch without returning a value.
                throw new Exception(wcrmyh.sqfrgm("", 62979));
            }
        }
    }
}
