namespace DrabeRelCode
{
    /// <summary>
    /// The library's licence key, which 066 sets before reading; written for the build from its callers.
    /// Every read checks it (see BarcodeReaderEngine). The code that validates keys and grants trial or
    /// development use sits in classes the first commit does not hold (obfuscated, or reading hidden
    /// tables), so no key can be found valid here: IsValidLicense refuses every key, and every read
    /// ends in the library's LicensingException.
    /// </summary>
    public static class License
    {
        public static string LicenseKey { get; set; }

        public static bool IsLicensed => IsValidLicense(LicenseKey);

        public static bool IsValidLicense(string licenseKey)
        {
            return false;
        }
    }
}
