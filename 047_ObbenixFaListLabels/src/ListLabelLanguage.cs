/*
 * Maps a Windows locale ID to a List & Label language, covering German, French and Italian for
 * Germany/France/Italy and Switzerland, plus US English; every other ID, for example 0, falls back
 * to German.
 */
namespace Obbenix.Fa.ListLabels;

using combit.Reporting;

internal static class ListLabelLanguage
{
    public static LlLanguage From(int lcId)
    {
        return lcId switch
        {
            1031 => LlLanguage.German, // de-DE
            2055 => LlLanguage.German, // de-CH
            1033 => LlLanguage.English, // en-US
            1036 => LlLanguage.French, // fr-FR
            4108 => LlLanguage.French, // fr-CH
            1040 => LlLanguage.Italian, // it-IT
            2064 => LlLanguage.Italian, // it-CH
            _ => LlLanguage.German
        };
    }
}
