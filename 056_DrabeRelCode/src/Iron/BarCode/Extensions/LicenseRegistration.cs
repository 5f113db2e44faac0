/*
 * Starts registration by loading an initial seed and passing it, with key and context, into
 * LicenseRegistrationStep01.
 */
namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistration
    {
        public static void Register(string key, lkfrld context)
        {
            ulong seed = (ulong)lkfscc.gvpath(819);

            LicenseRegistrationStep01.Register(seed, key, context);
        }
    }
}
