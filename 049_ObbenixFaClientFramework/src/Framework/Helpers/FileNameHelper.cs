namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class FileNameHelper
{
    /// <summary>
    /// Erzeugt einen eindeutigen Dateinamen im angegebenen Verzeichnis.
    /// </summary>
    /// <param name="directory">Zielverzeichnis</param>
    /// <param name="baseName">Basisname der Datei, z.B. "TestDatei"</param>
    /// <param name="extension">Dateiendung, z.B. ".csv"</param>
    /// <returns>Neuer eindeutiger Dateiname, z.B. "TestDatei(1).csv"</returns>
    public static string GetUniqueFileName(string directory, string baseName, string extension)
    {
        string fileName = baseName + extension;
        int counter = 1;

        // The counter starts at 1 and only grows, so a free "name(1)" is used before "name(2)"; a
        // name is free only at the moment of the check.
        while (File.Exists(Path.Combine(directory, fileName)))
        {
            // The suffix goes before the extension, e.g. "TestDatei" + ".csv" becomes
            // "TestDatei(1).csv", then "TestDatei(2).csv".
            fileName = $"{baseName}({counter}){extension}";
            counter++;
        }

        return fileName;
    }
}
