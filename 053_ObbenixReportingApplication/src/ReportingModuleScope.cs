namespace Obbenix.Reporting.Application;

/// <summary>
/// Marker of the reporting module's private scope; the host resolves bridged module services
/// through ModuleScopeAccessor&lt;ReportingModuleScope&gt;.
/// </summary>
internal sealed class ReportingModuleScope
{
}
