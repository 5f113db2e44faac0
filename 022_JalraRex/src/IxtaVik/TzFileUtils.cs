using System.IO;

namespace IxtaVik;

/// <summary>
/// Folder copy and removal for the portable install (RegisterPortable).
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
}
