/*
 * Tells whether a named module is licensed by parsing the name as TzAccessModule and reading the
 * Licensed flag of its TzLicenseAccessModule attribute.
 */
using Obbenix.Fa.Client.Framework.Framework.Services;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class LicenseService: ILicenseService
{
    public bool IsModuleLicensed(string moduleName)
    {
        // A name that does not parse gives false.
        if (!Enum.TryParse<TzAccessModule>(moduleName, out var module))
        {
            return false;
        }

        // A module with no such attribute also gives false.
        return (TzAttributProvider.GetAttribute(module,
                                                typeof(TzLicenseAccessModule)) as TzLicenseAccessModule)?.Licensed
               ?? false;
    }
}
