/*
 * Checks a license item for a login by parsing the item name into the legacy license enum. A name
 * that does not parse counts as unlicensed.
 */
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure.Services;

public class LicenseService : ILicenseService
{
    public bool IsLicensed(string licenseItemName, string login)
    {
        if (!Enum.TryParse(licenseItemName, out TzLicenseItemType licenseItemType))
        {
            return false;
        }

        return TzLicenseManager.GetInstance(login).IsLicensed(licenseItemType);
    }
}
