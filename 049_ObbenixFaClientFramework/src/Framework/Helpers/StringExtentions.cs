namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class StringExtentions
{
    /// <summary>
    /// Überprüft den übergebenen Text  auf verbottene Dateinamen Sonderzeichen und ersetzt das verbotene Zeichen mit dem Übergebenen Text. 
    /// <list type="">
    /// verbotene Zeichen ist die ein, die in der Datei <see cref="Path.GetInvalidFileNameChars"/> gesendet werden. 
    /// </list>
    /// </summary>
    public static string ReplaceInvalidCharsWith(this string name, string replace)
    {
        // The set only removes duplicates; Split needs an array again in the next line.
        HashSet<char> invalidChars = new HashSet<char>(Path.GetInvalidFileNameChars());
        // Each invalid character becomes one replace, e.g. "a/b" with "_" turns into "a_b";
        // invalid characters next to each other become replace twice.
        return string.Join(replace, name.Split(invalidChars.ToArray()));
    }

    /// <summary>
    /// Returns true also when the text holds only the invisible characters listed below, e.g. a
    /// single zero-width space.
    /// </summary>
    public static bool IsTrulyNullOrWhiteSpace(this string? input)
    {
        // 1. Standardprüfung für Null und leere Strings
        if (string.IsNullOrEmpty(input))
            return true;

        // 2. Alle Zeichen, die NICHT Whitespace (nach Unicode) UND NICHT unsichtbar sind,
        //    überprüfen. Wenn das Ergebnis „leer“ ist, ist es im Prinzip nicht vorhanden.
        return !input.Trim()
                     .Where(c => !char.IsWhiteSpace(c) && !IsInvisibleChar(c))
                     .Any();
    }

    // Zusätzliche Methode, falls du Zeichen hast, die weder als Whitespace gelten, aber unsichtbar sind.
    // Zum Beispiel Non-Breaking Space (U+00A0).
    private static bool IsInvisibleChar(char c)
    {
        // Beispiel: U+00A0 (Non-Breaking Space) sowie weitere Unicode-Zeichen aus dem Zero-Width- bzw. Separatoren-Bereich:
        // Du kannst weitere Zeichen ergänzen, falls du sie als nicht anzeigbar/unrelevant definieren möchtest.
        return c switch
        {
            '\u00A0' => true, // Non-Breaking Space
            '\u1680' => true, // Ogham Space Mark
            '\u180E' => true, // Mongolian Vowel Separator
            '\u200B' => true, // Zero Width Space
            '\u200C' => true, // Zero Width Non-Joiner
            '\u200D' => true, // Zero Width Joiner
            '\u200E' => true, // Left-to-Right Mark
            '\u200F' => true, // Right-to-Left Mark
            '\u202F' => true, // Narrow No-Break Space
            '\u2060' => true, // Word Joiner
            '\uFEFF' => true, // Zero Width No-Break Space (BOM)
            _ => false
        };
    }
}
