/*
 * Static helpers that convert between JSON text and localized strings, and between JSON text and
 * integer lists.
 */
using Obbenix.Fa.Cockpits.Utilities.Localization;
using System.Text.Json;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence
{

    public static class ConversionService
    {
        public static LocalizedString GetLocalizedString(string s)
        {
            // Null or empty input, malformed JSON or a JSON null all end in the swallowed catch or
            // the fallback, giving a value with four empty strings.
            try
            {
                if (!string.IsNullOrEmpty(s))
                    return JsonSerializer.Deserialize<LocalizedString>(s)
                        ?? throw new Exception("Deserialize exception");
            }
            catch { }
            return new LocalizedString("", "", "", "");
        }
        
        public static string GetStringFromLocalized(LocalizedString s)
        {
            return JsonSerializer.Serialize(new
            {
                de = s.DeValue,
                en = s.EnValue,
                fr = s.FrValue,
                it = s.ItValue
            });
        }

        public static IList<int> GetIntList(string s)
        {
            // Unlike GetLocalizedString, malformed JSON throws here. Empty input or a JSON null
            // gives an empty list, and "[1,2]" gives 1 and 2.
            if (!string.IsNullOrEmpty(s))
            {
                var v = JsonSerializer.Deserialize<IList<int>>(s);
                if (v != null)
                    return v;
            }
            return new List<int>();
        }

        public static string GetStringFromIntList(IList<int> args)
        {
            // Writes a plain array, e.g. [5], which is the format GetIntList reads.
            return JsonSerializer.Serialize(args);
        }
    }
}
