namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// A query is sent through MediatR like a command, but changes nothing.
/// </summary>
public interface IQuery<out TResult> : IRequest<TResult>
{
}

/// <summary>
/// A query run for one tenant: ILegacyServerModule links its cancellation to the tenant's
/// registration.
/// </summary>
public interface ITenantQuery<out TResult> : IQuery<TResult>
{
    Guid TenantId { get; }
}
