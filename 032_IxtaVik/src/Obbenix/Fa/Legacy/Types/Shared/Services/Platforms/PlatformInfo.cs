/*
 * Immutable record of seven descriptive strings about the running system, each set once by the
 * constructor and exposed read-only. Bit counts are stored as strings, and NullRuntimePlatform
 * fills every field with Undefined.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

public class PlatformInfo
{
    public PlatformInfo(string name, string edition, string servicePack, string versionString, string processorBits, string oSBits, string programBits)
    {
        Name = name;
        Edition = edition;
        ServicePack = servicePack;
        VersionString = versionString;
        ProcessorBits = processorBits;
        OSBits = oSBits;
        ProgramBits = programBits;
    }

    public string Name { get; }
    public string Edition { get; }
    public string ServicePack { get; }
    public string VersionString { get; }
    public string ProcessorBits { get; }
    public string OSBits { get; }
    public string ProgramBits { get; }
}
