/*
 * Unpacks a platform-specific zip embedded in an assembly into a directory on disk. The
 * constructor checks its inputs, and Deploy picks the archive for the running OS version and
 * architecture, extracts it into Path and marks the deployment done. Cleanup removes nothing, so
 * extracted files stay in place.
 */
namespace IronSoftware.Deployment;
using System;
using System.IO;
using System.Reflection;
using Iron.BarCode.Extensions;
class EmbeddedResourceDeployment : IResourceDeployment
{
    private readonly string _assemblyName;

    /// <summary>
    /// Returns Path itself, with nothing added to it.
    /// </summary>
    public string ActualPath => this.Path;
    public Assembly Assembly { get; }
    public bool IsDeployed { get; private set; }
    public string Name { get; }
    public string Path { get; private set; }

    /// <summary>
    /// A blank or whitespace path, name or assembly name, or a null assembly, throws
    /// ArgumentException before any property is set.
    /// </summary>
    public EmbeddedResourceDeployment(string path, Assembly assembly, string name, string assemblyName)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            throw new ArgumentException("Invalid embedded resource deployment path", nameof(path));
        }

        if (string.IsNullOrWhiteSpace(name))
        {
            throw new ArgumentException("Invalid embedded resource name", nameof(name));
        }

        if (string.IsNullOrWhiteSpace(assemblyName))
        {
            throw new ArgumentException("Invalid embedded resource assembly name", nameof(assemblyName));
        }

        this.Assembly = assembly ?? throw new ArgumentException("Invalid embedded resource assembly", nameof(assembly));

        this.Name = name;
        this._assemblyName = assemblyName;

        this.Path = path;
    }

    public void Cleanup()
    {
    }

    public void Deploy()
    {
        if (string.IsNullOrWhiteSpace(this.Path))
        {
            throw new NullReferenceException("Invalid embedded resource deployment path");
        }

        // Creates the target folder and any missing parent folders; a folder that already exists
        // is left as it is.
        Directory.CreateDirectory(this.Path);

        var OsArchitecture = ArchitectureDetector.GetSystemArchitecture();
        var OsVersion = ArchitectureDetector.GetOsVersion();

        // For a name of "tools" this gives "tools.<os version>-<architecture>.zip", so each
        // platform needs its own embedded archive under exactly that name.
        string compressedNativeToolsName = this.Name + "." + OsVersion + "-" + OsArchitecture + ".zip";

        ZipResources.ExtractResourceStream(compressedNativeToolsName, this.Assembly, this.Path);

        // Reached only if extraction did not throw, so a failed extraction leaves IsDeployed
        // unchanged; nothing here sets it back to false.
        this.IsDeployed = true;
        Logger.Log("Successfully deployed embedded resource '" + this.Name + "' to '" + this.Path + "'", ConsoleColor.DarkYellow);
    }

    public override string ToString()
    {
        return "Embedded resource (" + this.Assembly.FullName + ": " + this.Name + ") to path '" + this.Path + "'";
    }
}
