using MediatR;

namespace Obbenix.Fa.Cockpits.Application.Contracts;

/// <summary>
/// Marker of every command of the module; UnitOfWorkBehaviour saves the changes of these.
/// </summary>
public interface IBaseCommandRequest
{
}

/// <summary>
/// A command without a result, sent through ICockpitModule.
/// </summary>
public interface ICommandRequest : IRequest, IBaseCommandRequest
{
}

/// <summary>
/// A command with a result, sent through ICockpitModule.
/// </summary>
public interface ICommandRequest<out TResult> : IRequest<TResult>, IBaseCommandRequest
{
}

/// <summary>
/// A query, sent through ICockpitModule; it changes nothing.
/// </summary>
public interface IQueryRequest<out TResult> : IRequest<TResult>
{
}

/// <summary>
/// Marks commands that set a tenant or the module up; TenantAvailabilityBehaviour lets them through
/// without waiting for the tenant's database.
/// </summary>
public interface IInitializationCommand : ICommandRequest
{
}
