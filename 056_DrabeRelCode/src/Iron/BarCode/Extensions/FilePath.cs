/*
 * Wraps a folder already on disk as an IDeployment: Deploy and Cleanup do nothing, Assembly is
 * null, and Path, Name, ActualPath and DirectoryPath all return the constructor's path. IsDeployed
 * only checks that the folder exists, so a null path reports false.
 */
using System;
using System.IO;
using System.Reflection;
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions;

internal class FilePath : IDeployment
{
    readonly string _directoryPath;
    readonly string _path;

    public Assembly Assembly => null;

    public string DirectoryPath => _directoryPath;

    public virtual string ActualPath => Path;

    public bool IsDeployed => Directory.Exists(Path);

    public string Name => Path;

    public string Path => _path;

    public FilePath(string path)
    {
        _directoryPath = path;
        _path = path;
    }

    public void Cleanup()
    {
    }

    public void Deploy()
    {
    }

    public string GetErrorMessage(Exception exception)
    {
        var message = "Unable to load native libraries from " + Path + ": " + exception.Message + ".";
        var title = "Native libraries could not be loaded";
        var solution = "Make sure the native runtime files are deployed with the application.";
        return ErrorMessages.Format(message, title, solution, null);
    }

    public override string ToString()
    {
        // A null path, as offered on Linux and macOS by AssemblyFinderByType, prints as "(none)".
        if (Path == null) return "(none)";
        return Path;
    }
}
