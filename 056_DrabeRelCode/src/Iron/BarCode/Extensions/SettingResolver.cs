/*
 * Looks up a setting value by key through one reader, from the assembly itself, settings files
 * beside the assembly, a configured file or an environment variable. Every lookup treats null or
 * empty as not found, so callers can chain the Try methods and stop at the first non-empty value.
 */
using System;
using System.IO;
using System.Reflection;
namespace Iron.BarCode.Extensions;
class SettingResolver
{
    readonly dobtvy reader;
    readonly string filePath;
    readonly dobtvx? fileFormat;
    /// <summary>
    /// Both constructors create the reader; the second chains to this one and sets fileFormat,
    /// which enables the configured-file lookup.
    /// </summary>
    public SettingResolver() => reader = new dobtvv();
    public SettingResolver(string filePath, dobtvx fileFormat) : this()
    {
        this.filePath   = filePath;
        this.fileFormat = fileFormat;
    }
    /// <summary>
    /// Searches every candidate file name in the assembly's parent directory before any in its own
    /// directory. The first non-empty value wins, and an empty string is returned when nothing
    /// matches.
    /// </summary>
    public string ResolveFromAssemblyDirectory(string key, Assembly assembly)
    {
        DirectoryInfo assemblyDirectory = new(Path.GetDirectoryName(assembly.Location));
        string parentDirectory          = assemblyDirectory.Parent.FullName;
        string value                    = "";
        foreach (string fileName in dobtvw.weskjz)
            if (TryReadFromFile(key, parentDirectory, fileName, out value))
                return value;
        foreach (string fileName in dobtvw.weskjz)
            if (TryReadFromFile(key, assemblyDirectory.FullName, fileName, out value))
                return value;
        return value;
    }
    private bool TryReadFromFile(string key, string directory, string fileName, out string value)
    {
        value = "";
        // Files found here are read with one fixed format, whatever format the instance was
        // constructed with.
        if (File.Exists(Path.Combine(directory, fileName)))
            value = reader.vlnjys(key, Path.Combine(directory, fileName), dobtvx.burlvo);
        return !string.IsNullOrEmpty(value);
    }
    private bool TryResolveFromAssembly(string key, Assembly assembly, out string value)
    {
        // The reader's assembly lookup is preferred; the directory search runs only when it yields
        // nothing.
        value = reader.vlnjyt(key, assembly);
        if (string.IsNullOrEmpty(value))
            value = ResolveFromAssemblyDirectory(key, assembly);
        return !string.IsNullOrEmpty(value);
    }
    private bool TryResolveFromConfiguredFile(string key, out string value)
    {
        value = "";
        // Skipped unless the instance was built with both a path and a format.
        if (filePath is not null && fileFormat is not null)
            value = reader.vlnjys(key, filePath, fileFormat.Value);
        return !string.IsNullOrEmpty(value);
    }
    private bool TryResolveFromEnvironment(string key, out string value)
    {
        value = "";
        if (string.IsNullOrWhiteSpace(value))
            value = Environment.GetEnvironmentVariable(key);
        return !string.IsNullOrEmpty(value);
    }
}
