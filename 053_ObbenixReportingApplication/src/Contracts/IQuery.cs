using MediatR;

namespace Obbenix.Reporting.Application.Contracts;

/// <summary>
/// Marker of every query of the module.
/// </summary>
public interface IQuery
{
}

/// <summary>
/// A query is sent through MediatR like a command, but changes nothing.
/// </summary>
public interface IQuery<out TResult> : IRequest<TResult>, IQuery
{
}

/// <summary>
/// A query run for one tenant and user; IReportingModule forces both before sending it.
/// </summary>
public interface ITenantQuery<out TResult> : IQuery<TResult>, ITenantQuery
{
}
