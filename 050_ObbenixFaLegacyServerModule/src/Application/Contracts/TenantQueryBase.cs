namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Base record of the queries that read one tenant's data.
/// </summary>
public abstract record TenantQueryBase<TResult>(Guid TenantId) : QueryBase<TResult>, ITenantQuery<TResult>;
