/*
 * Starts the staged key check at KeyCheckStage1 with a looked-up seed. Any exception raised
 * anywhere in the chain becomes a licensing error carrying the exception's trimmed message.
 */
using System;
using IronSoftware.Licenses.Exceptions;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseGate
    {
        public static bool Verify(string licenseKey, string productName, System.Reflection.Assembly assembly)
        {
            try
            {
                return KeyCheckStage1.Check(((UInt64)wcrmye.sqfrgc(3000)), licenseKey);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.Message;
                // A null message is replaced with an empty string so the Trim call cannot throw
                // inside the catch block.
                if (null == errorMessage)
                {
                    errorMessage = "";
                }
                LicensingException.Throw(errorMessage.Trim());
                // This line is reached only if LicensingException.Throw returns.
                throw new System.Exception(wcrmyh.sqfrgm("", 62913));
            }
        }
    }
}
