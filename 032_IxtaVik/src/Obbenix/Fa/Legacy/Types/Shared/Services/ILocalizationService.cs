/*
 * Localization callbacks: one is made per bound localization string, and one at the end.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.Services
{
    public interface ILocalizationService
    {
        void OnEndLocalization();
        void OnBindLocalizationString(IxtaVik.TzLocalizationString localizationString);
    }
}
