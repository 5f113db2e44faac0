namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Marks a tenant command whose handler works through the legacy server's net client: the unit of
/// work behaviour creates the client for the command's tenant before the handler runs and ends its
/// SQL session afterwards.
/// </summary>
public interface INetClientCommand
{
    Guid Id { get; }

    Guid TenantId { get; }
}
