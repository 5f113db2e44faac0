namespace Obbenix.Fa.BuildingBlocks.Application.Import;

/// <summary>
/// Identifies the module that provides the data.
/// </summary>
public interface IModuleDataInfo
{
    // name der/des Module
    string ModuleName { get; }
}
