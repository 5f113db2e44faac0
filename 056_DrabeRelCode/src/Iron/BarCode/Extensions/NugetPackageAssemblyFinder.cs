/*
 * Offers two NuGetDeployment candidates for a library, logging before each. The first uses the
 * plain name, and the second uses the name with the platform suffix from PlatformInfo appended
 * after a dot. As an iterator, the name check runs when enumeration starts, and the second
 * candidate is built only if the caller asks for more after the first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using IronSoftware.Deployment;
using static IronSoftware.Logger;

namespace Iron.BarCode.Extensions;

internal class NugetPackageAssemblyFinder : AssemblyFinder
{
    readonly string _name;
    readonly string _nugetPackageName;

    public NugetPackageAssemblyFinder(string name, string nugetPackageName)
    {
        _name = name;
        _nugetPackageName = nugetPackageName;
    }

    public IEnumerable<IDeployment> GetPotentialFolders(string libraryName, Assembly callingAssembly)
    {
        if (string.IsNullOrWhiteSpace(libraryName))
        {
            throw new ArgumentException("Library name is not valid input", nameof(libraryName));
        }

        var platformSuffix = PlatformInfo.GetPlatformSuffix();
        Log($"{nameof(NugetPackageAssemblyFinder)}: Unpacking {_name}", ConsoleColor.DarkYellow);
        yield return new NuGetDeployment(libraryName, _name, _nugetPackageName);

        Log($"{nameof(NugetPackageAssemblyFinder)}: Unpacking {_name}.{platformSuffix}", ConsoleColor.DarkYellow);
        yield return new NuGetDeployment(libraryName, _name + "." + platformSuffix, _nugetPackageName);
    }
}
