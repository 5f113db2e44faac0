/*
 * Picks the text of a LocalizedStringDto for one of four languages.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Common
{
    static class LocalizationHelper
    {
        public static string LocalizaBy(this LocalizedStringDto dto, LocalizationLanguage localizationLanguage)
        {
            // Any language other than English, German, French or Italian throws ArgumentException,
            // and a null dto throws NullReferenceException on member access.
            return localizationLanguage switch

            {
                _ when localizationLanguage == LocalizationLanguage.English => dto.En,
                _ when localizationLanguage == LocalizationLanguage.German => dto.De,
                _ when localizationLanguage == LocalizationLanguage.French => dto.Fr,
                _ when localizationLanguage == LocalizationLanguage.Italian => dto.It,

                _ => throw new ArgumentException("Unsupported language code")
            };
        }
    }
}
