using System.IO;

namespace IxtaVik;

/// <summary>
/// Folder copy and removal for the portable install (RegisterPortable, 022) and the clearing of
/// the product's temporary folder for the installer utility (TzUtility, 006).
/// </summary>
public static class TzFileUtils
{
    /// <summary>Copies every file and subfolder of source into target, overwriting files already there.</summary>
    public static void CopyFolder(string source, string target)
    {
        Directory.CreateDirectory(target);
        foreach (string file in Directory.GetFiles(source))
            File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
        foreach (string dir in Directory.GetDirectories(source))
            CopyFolder(dir, Path.Combine(target, Path.GetFileName(dir)));
    }

    /// <summary>Deletes the folder with all it holds; a missing folder is no error.</summary>
    public static void DeleteDirectory(string path)
    {
        if (Directory.Exists(path))
            Directory.Delete(path, true);
    }

    /// <summary>
    /// Empties the product's temporary folder (TzTypesSettings.GetTempDirectory), keeping the
    /// folder itself. A file or folder still in use by a running program is left for a later run.
    /// </summary>
    public static void ClearTemp()
    {
        string temp = TzTypesSettings.GetTempDirectory(true, null);
        foreach (string file in Directory.GetFiles(temp))
        {
            try { File.Delete(file); }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }
        }
        foreach (string dir in Directory.GetDirectories(temp))
        {
            try { Directory.Delete(dir, true); }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }
        }
    }
}
