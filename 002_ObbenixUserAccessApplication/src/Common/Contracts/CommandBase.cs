using MediatR;

namespace Obbenix.UserAccess.Application.Common.Contracts;

/// <summary>
/// Base of the module's commands; sent through the module's MediatR pipeline.
/// </summary>
public abstract record CommandBase<TResult> : IRequest<TResult>;
