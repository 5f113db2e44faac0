/*
 * Commands are MediatR requests that carry an Id. CommandBase gives each instance a new Guid and
 * marks it as an ITransactionalCommand.
 */
using System;
using MediatR;

namespace Obbenix.Fa.Vats.Application.Application.Common.Contracts;

public interface ICommand<out TResult> : IRequest<TResult>
{
    Guid Id { get; }
}

public abstract record CommandBase<TResult> : ICommand<TResult>, ITransactionalCommand
{
    public Guid Id { get; } = Guid.NewGuid();
}
