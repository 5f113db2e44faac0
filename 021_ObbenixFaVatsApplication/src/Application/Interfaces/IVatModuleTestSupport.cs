using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

/// <summary>
/// The VAT module's test support, resolved from the module container by AddVatModuleTestSupport.
/// </summary>
public interface IVatModuleTestSupport : IModuleTestSupport
{
}
