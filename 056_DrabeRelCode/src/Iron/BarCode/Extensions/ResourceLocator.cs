/*
 * Finds files on disk and pulls embedded resources out of assemblies. FindFile first tries the
 * given path, then searches recursively under several base directories in a fixed order. As a last
 * resort it walks up from the application base looking for a folder with an .exe and copies any
 * hit into the base directory. TryCopyFile and ExtractEmbeddedResource write through
 * FileUtility.SaveToFile, and GetEmbeddedResourceStream resolves resource names by suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IronSoftware;

namespace Iron.BarCode.Extensions;

internal class ResourceLocator
{
    /// <summary>
    /// FindFile runs before the try, so a file that cannot be found raises FileNotFoundException;
    /// only a failure while opening or saving returns false.
    /// </summary>
    public static bool TryCopyFile(string path, string destination)
    {
        string filePath = FindFile(path);
        try
        {
            using FileStream input = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            FileUtility.SaveToFile(input, destination);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Search order: the path itself, then its directory (or the current one when it has none), the
    /// current directory, the application base, the assembly CodeBase folder and the assembly
    /// Location folder. Errors in any step are swallowed so the next step still runs. allowCopy
    /// keeps the retry after a copy from copying again.
    /// </summary>
    internal static string FindFile(string path, bool allowCopy = true)
    {
        string fileName = Path.GetFileName(path);
        if (File.Exists(path))
        {
            return path;
        }
        try
        {
            string directory = Path.GetDirectoryName(path);
            // A bare file name such as data.json has an empty directory, which becomes . so the
            // search starts in the working directory.
            directory = string.IsNullOrWhiteSpace(directory) ? "." : directory;
            if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
            {
                IEnumerable<string> found = SearchFiles(Path.GetFullPath(directory), fileName, true);
                if (found.Count() > 0)
                {
                    return found.Select(Path.GetFullPath).First();
                }
            }
        }
        catch
        {
        }
        try
        {
            string directory = Directory.GetCurrentDirectory();
            if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
            {
                IEnumerable<string> found = SearchFiles(Path.GetFullPath(directory), fileName, true);
                if (found.Count() > 0)
                {
                    return found.Select(Path.GetFullPath).First();
                }
            }
        }
        catch
        {
        }
        try
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
            {
                IEnumerable<string> found = SearchFiles(Path.GetFullPath(directory), fileName, true);
                if (found.Count() > 0)
                {
                    return found.Select(Path.GetFullPath).First();
                }
            }
        }
        catch
        {
        }
        try
        {
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
            {
                IEnumerable<string> found = SearchFiles(Path.GetFullPath(directory), fileName, true);
                if (found.Count() > 0)
                {
                    return found.Select(Path.GetFullPath).First();
                }
            }
        }
        catch
        {
        }
        try
        {
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (directory != null && Directory.Exists(Path.GetFullPath(directory)))
            {
                IEnumerable<string> found = SearchFiles(Path.GetFullPath(directory), fileName, true);
                if (found.Count() > 0)
                {
                    return found.Select(Path.GetFullPath).First();
                }
            }
        }
        catch
        {
        }
        // Last resort: climb at most five levels from the application base, searching only in
        // folders that directly hold an .exe file.
        DirectoryInfo directoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        try
        {
            if (directoryInfo != null)
            {
                for (int i = 0; i < 5 && directoryInfo != null; i++)
                {
                    if (directoryInfo.EnumerateFiles("*.exe").Count() > 0)
                    {
                        IEnumerable<string> found = SearchFiles(directoryInfo.FullName, fileName, true);
                        if (found.Count() > 0)
                        {
                            if (allowCopy)
                            {
                                try
                                {
                                    // The hit is copied next to the application and the lookup is
                                    // repeated with copying off. If the copy fails, for example
                                    // because the target already exists, the exception below is
                                    // thrown instead.
                                    File.Copy(found.First(), Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), fileName));
                                    return FindFile(path, false);
                                }
                                catch
                                {
                                }
                            }
                            throw new FileNotFoundException("Unable to recursively find a file " + fileName + " begin with folder containing file: ", fileName);
                        }
                    }
                    directoryInfo = directoryInfo.Parent;
                }
            }
        }
        catch (FileNotFoundException ex2)
        {
            // The not-found exception thrown above carries this file name and is rethrown; any
            // other FileNotFoundException ends in the generic message below.
            if (ex2.FileName == fileName)
            {
                throw ex2;
            }
        }
        throw new FileNotFoundException("Unable to recursively find a file " + fileName + ". Please search for a file path in project and edit references accordingly.", fileName);
    }

    /// <summary>
    /// Searches depth-first: a directory's own matches come first, then each subdirectory in turn.
    /// With firstOnly, a directory that has a match is not descended into, but its siblings are
    /// still searched, so callers take First. A folder that raises UnauthorizedAccessException
    /// keeps whatever was found so far.
    /// </summary>
    private static IEnumerable<string> SearchFiles(string directory, string searchPattern, bool firstOnly)
    {
        List<string> list = new List<string>();
        try
        {
            list.AddRange(Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly));
            if (firstOnly && list.Count > 0)
            {
                return list;
            }
            string[] directories = Directory.GetDirectories(directory);
            foreach (string subDirectory in directories)
            {
                list.AddRange(SearchFiles(subDirectory, searchPattern, firstOnly));
            }
        }
        catch (UnauthorizedAccessException)
        {
        }
        return list;
    }

    /// <summary>
    /// Copies a named embedded resource to a file. A missing name already throws in
    /// GetEmbeddedResourceStream, a null stream returns true without writing, and save errors are
    /// wrapped in ResourceExtractionException.
    /// </summary>
    public static bool ExtractEmbeddedResource(string resourceName, Assembly assembly, string destination)
    {
        using (Stream stream = GetEmbeddedResourceStream(resourceName, assembly))
        {
            if (stream != null)
            {
                try
                {
                    FileUtility.SaveToFile(stream, destination);
                }
                catch (Exception innerException)
                {
                    throw new ResourceExtractionException("Unable to save embedded resource to disk: " + resourceName + " => " + destination, innerException);
                }
            }
            return true;
        }
    }

    public static Stream GetEmbeddedResourceStream(string resourceName, Assembly assembly)
    {
        // Matching is by suffix and takes the first name in manifest order, so data.json would
        // match both Pack.data.json and Pack.extra.data.json.
        string manifestName = assembly.GetManifestResourceNames().FirstOrDefault((string name) => name.EndsWith(resourceName));
        if (string.IsNullOrWhiteSpace(manifestName))
        {
            throw new EmbeddedResourceNotFoundException("Unable to locate embedded resource: " + resourceName + ". First use DrabeRelCode data_pack to build and embed");
        }
        Logger.Log("Extracting embedded resource: " + resourceName + " from " + assembly.FullName, ConsoleColor.DarkYellow);
        return assembly.GetManifestResourceStream(manifestName);
    }
}
