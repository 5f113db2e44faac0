namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// A command of the module, sent through ILegacyServerModule and MediatR.
/// </summary>
public interface ICommand<out TResult> : IRequest<TResult>
{
    /// <summary>
    /// Identifies the command instance; a net client created for it carries this id.
    /// </summary>
    Guid Id { get; }
}

/// <summary>
/// A command run for one tenant: ILegacyServerModule links its cancellation to the tenant's
/// registration.
/// </summary>
public interface ITenantCommand<out TResult> : ICommand<TResult>
{
    Guid TenantId { get; }
}
