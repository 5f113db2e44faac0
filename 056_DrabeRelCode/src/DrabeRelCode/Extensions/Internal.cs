/*
 * Holds library-wide constants, the licence error messages and a settable image folder path. It
 * also provides a guard that raises a licensing exception until a private static flag has been
 * set.
 */
using DrabeRelCode.Filters;
using DrabeRelCode.Logging;
using IronSoftware.Licenses;
using IronSoftware.Licenses.Exceptions;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.AccessControl;
using ZXing;
using ZXing.Common;
using DrabeRelCode.Reading;

namespace DrabeRelCode.Extensions
{
    internal static class Global
    {
	    internal const string LibraryName = "DrabeRelCode";
	    internal const string LKEY = "LICENSE_KEY_PLACEHOLDER";
	    internal static readonly string ActivationKeyNeeded = "To stop this exception, please download a licensed version of DrabeRelCode from NuGet or a paid pre-activated eval version from\r\nhttps://vendor.example/licensing/";
	    internal static readonly string ActivationKeyInvalid = "An error has occured using DrabeRelCode Debug mode. For startup in Debug mode, please create a free account to activate this free eval license: \r\n   " + License.LicenseUrl() + "/account/bar-code-free-evaluation/ ";
	    private static string TemporaryGlobalImageFolder;
	    public static string GlobalImageFolder { get { return TemporaryGlobalImageFolder; } set { TemporaryGlobalImageFolder = value; } }

        static Global()
        {
            // The default folder is a fixed subfolder of the system temp path. Any value assigned
            // through GlobalImageFolder replaces it for the rest of the process.
            TemporaryGlobalImageFolder = Path.Combine(Path.GetTempPath(), "draberelcode4052018");
        }
    }
	internal sealed class Initialized
	{
        private static bool IsInitialized;

		/// <summary>
		/// Throws the invalid-key message through the licensing library whenever IsInitialized is
		/// false. Only the private MarkInitialized sets it.
		/// </summary>
		public static void Ensure() {
			if (!IsInitialized) { IronSoftware.Licenses.Exceptions.LicensingException.Throw(Global.ActivationKeyInvalid); }
		}
		private static void MarkInitialized() { IsInitialized = true; }
    }
}
