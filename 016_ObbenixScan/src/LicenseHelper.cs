namespace Obbenix.Scan
{
    /// <summary>
    /// The licence check ScanService makes before it builds the scan services: written for the build
    /// from that caller. The scan reads its codes through DrabeRelCode, whose key is
    /// DrabeRelCode.License.LicenseKey; IsLicensed asks the library whether the key is valid, and
    /// CheckLicense reports a refused key. The library itself refuses every read without a valid key.
    /// </summary>
    public static class LicenseHelper
    {
        public static bool IsLicensed => DrabeRelCode.License.IsLicensed;

        public static void CheckLicense()
        {
            if (!IsLicensed)
            {
                Console.WriteLine("Obbenix Scan: the DrabeRelCode license key is not valid, barcodes will not be read");
            }
        }
    }
}
