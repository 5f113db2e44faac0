namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Base record of the commands that act on one tenant.
/// </summary>
public abstract record TenantCommandBase<TResult>(Guid TenantId) : CommandBase<TResult>, ITenantCommand<TResult>;
