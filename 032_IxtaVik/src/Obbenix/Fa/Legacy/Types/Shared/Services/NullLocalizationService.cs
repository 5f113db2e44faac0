using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    /// <summary>
    /// Implementation that handles automatically all localization request. Useful for testcases
    /// that do not need localization
    /// </summary>
    public class NullLocalizationService : ILocalizationService
    {
        /// <summary>
        /// Called when the Localization string is binded.
        /// </summary>
        /// <param name="localizationString">The localization string.</param>
        public void OnBindLocalizationString(TzLocalizationString localizationString)
        { }

        /// <summary>
        /// Called when localization is no longer needed.
        /// </summary>
        public void OnEndLocalization()
        { }
    }
}
