/*
 * Internal constant holding the default license code string.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    internal static class Const
    {
        public const string DefaultLicenseCode = "XXXX-XXXX";
    }
}
