/*
 * Keeps one process-wide licensed flag in a static field and maps numeric status codes onto
 * negative result codes.
 */
namespace DrabeRelCode.Licensing
{
    using DrabeRelCode;

    internal class LicenseStatus
    {
        /// <summary>
        /// Hidden from debugger variable views.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool isLicensed;

        /// <summary>
        /// Confirms that the license is valid.
        /// </summary>
        public static bool IsLicensed
        {
            get => isLicensed;
            internal set => isLicensed = value;
        }

        /// <summary>
        /// Can only set the flag to true. It never clears it.
        /// </summary>
        private static void SetLicensed() { IsLicensed = true; }

        /// <summary>
        /// Five codes have fixed mappings, and every other input, including zero and negatives,
        /// returns -1. For example, 73 returns -6 and 75 returns -1.
        /// </summary>
        internal static int TranslateStatusCode(int code)
        {
            switch (code)
            {
                case 67:
                    return -14;
                case 73:
                    return -6;
                case 74:
                    return -2;
                case 77:
                    return -13;
                case 78:
                    return -9;
                default:
                    return -1;
            }
        }
    }
}
