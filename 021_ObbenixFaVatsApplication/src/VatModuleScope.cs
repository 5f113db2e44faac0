namespace Obbenix.Fa.Vats.Application;

/// <summary>
/// Marker for the VAT module's scope: host services bridged with it resolve inside the module's
/// own container (see AddVatModule).
/// </summary>
internal sealed class VatModuleScope;
