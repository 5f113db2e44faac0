/*
 * Answers whether a module, identified by its name, is licensed.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Services;

public interface ILicenseService
{
    bool IsModuleLicensed(string moduleName);
}
