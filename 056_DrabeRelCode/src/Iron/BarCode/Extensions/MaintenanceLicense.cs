/*
 * Answers whether a key's maintenance period still holds, normally by calling
 * LicenseEntryPoint.IsMaintenanceValid. The static SeedMatched flag, once true, stays true for the
 * whole process and makes every later call return early without looking at the key.
 */
namespace Iron.BarCode.Extensions;

/// <summary>
/// Checks whether a license key still covers the maintenance period.
/// </summary>
internal static class MaintenanceLicense
{
    internal static bool SeedMatched;

    internal static bool IsTimeExceedingMaintenance(ulong seed, string licenseKey, LicenseProduct product)
    {
        seed += (ulong)System.DateTime.Now.Millisecond;
        string seedText = seed.ToString() + string.Format(StringTable.Get(50858), licenseKey, seed.GetHashCode());
        if (!SeedMatched) SeedMatched = seedText == seed.ToString(StringTable.Get(50878));
        if (SeedMatched)
        {
            string hashText = string.Format(StringTable.Get(50827), seed.GetHashCode());
            hashText.Substring(NumberTable.GetInt(1), hashText.Length - NumberTable.GetInt(0));
            return NumberTable.GetInt(0) != 0;
        }
        return LicenseEntryPoint.IsMaintenanceValid(licenseKey, product);
    }
}
