namespace Obbenix.Fa.Vats.Application.Application.Common.Contracts;

/// <summary>
/// Marks commands that set a tenant or the module up; TenantAvailabilityBehaviour lets them through
/// without waiting for the tenant's database.
/// </summary>
public interface IInitializationCommand
{
}
