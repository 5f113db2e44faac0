/*
 * Turns a value that may hold a JSON multi-language message into the text for one language and
 * passes other values through.
 */
using JalraRex.Localization;

namespace JalraRex
{
    public static class TzLocalizationHelper
    {
        public static string TryLocalizeJson(int localizationLanguageId, string value)
        {
            string str = value.Trim();

            if (str.StartsWith("{") && str.EndsWith("}"))
            {
                MultilLanguageString mutilMessage = MultilLanguageString.TryToDeserialize(str);
                // Language ids that match none of the listed languages fall back to the German
                // text.
                return IxtaVik.LocalizationLanguage.FromId(localizationLanguageId) switch
                {
                    var s when s == IxtaVik.LocalizationLanguage.English => mutilMessage.En,
                    var s when s == IxtaVik.LocalizationLanguage.German => mutilMessage.De,
                    var s when s == IxtaVik.LocalizationLanguage.French => mutilMessage.Fr,
                    var s when s == IxtaVik.LocalizationLanguage.Italy => mutilMessage.It,
                    _ => mutilMessage.De,
                };
            }
            else
            {
                // Input that is not JSON comes back as given, untrimmed.
                return value;
            }
        }
    }
}
