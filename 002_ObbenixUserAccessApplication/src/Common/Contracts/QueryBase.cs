using MediatR;

namespace Obbenix.UserAccess.Application.Common.Contracts;

/// <summary>
/// Base of the module's queries; sent through the module's MediatR pipeline.
/// </summary>
public abstract record QueryBase<TResult> : IRequest<TResult>;
