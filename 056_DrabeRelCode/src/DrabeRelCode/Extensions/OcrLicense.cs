/*
 * Gates OCR use on a static flag: Ensure raises a licensing exception until Assemble has set
 * IsLicensed. No code in this class resets it.
 */
using DrabeRelCode.Logging;
using IronSoftware.Licenses;

namespace DrabeRelCode.Extensions
{
    internal sealed class OcrLicense
    {
        private static bool IsLicensed;

        public static void Ensure()
        {
            if (!IsLicensed) { IronSoftware.Licenses.Exceptions.LicensingException.Throw("To stop this exception, please download a licensed version of DrabeRelCode from NuGet or a paid pre-activated eval version from\r\nhttps://vendor.example/licensing/"); }
        }

	#pragma warning disable
        /// <summary>
        /// Once called, every later Ensure call in the process passes.
        /// </summary>
        internal static void Assemble() { IsLicensed = true; }
        #pragma warning restore
    }
}
