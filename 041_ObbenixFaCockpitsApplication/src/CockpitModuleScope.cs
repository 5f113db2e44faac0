namespace Obbenix.Fa.Cockpits.Application;

/// <summary>
/// Marker for the cockpit module's scope: host services bridged with it resolve inside the module's
/// own container (see AddCockpitModule).
/// </summary>
internal sealed class CockpitModuleScope;
