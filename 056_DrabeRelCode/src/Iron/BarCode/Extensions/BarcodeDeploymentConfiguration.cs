/*
 * Exposes read-only deployment settings on top of BaseConfiguration without keeping any state. The
 * product assembly is the one that defines BarcodeReader. The build time comes from a new
 * DrabeRelCodeLicenseHelper. Every name, version and runtime string is looked up by a fixed number
 * through cntiij.hvdwhf. Each getter recomputes its value on every read.
 */
using System.Reflection;
using DrabeRelCode;
#nullable enable
namespace Iron.BarCode.Extensions;
internal class BarcodeDeploymentConfiguration : BaseConfiguration
{
    public Assembly ProductAssembly
    {
        get
        {
            return typeof(BarcodeReader).Assembly;
        }
    }
    public System.DateTime BuildDate
    {
        get
        {
            // A new helper is built on each read, so the build time is never cached between calls.
            return new DrabeRelCodeLicenseHelper().GetBuildTime();
        }
    }
    public string ProductName
    {
        get
        {
            return cntiij.hvdwhf(41867);
        }
    }
    public string PackageName
    {
        get
        {
            return cntiij.hvdwhf(41879);
        }
    }
    public string NativeLibraryName
    {
        get
        {
            return cntiij.hvdwhf(41544);
        }
    }
    public string NativePackageName
    {
        get
        {
            return cntiij.hvdwhf(41489);
        }
    }
    public string NativePackageVersion
    {
        get
        {
            return cntiij.hvdwhf(41638);
        }
    }
    public string DeploymentFolderName
    {
        get
        {
            return cntiij.hvdwhf(42360);
        }
    }
    public string WindowsRuntimeName
    {
        get
        {
            return cntiij.hvdwhf(42303);
        }
    }
    public string LinuxRuntimeName
    {
        get
        {
            return cntiij.hvdwhf(42440);
        }
    }
    public string MacRuntimeName
    {
        get
        {
            return cntiij.hvdwhf(42419);
        }
    }
    public string LogPrefix
    {
        get
        {
            return cntiij.hvdwhf(42081);
        }
    }
}
