/*
 * Queries are MediatR requests. QueryBase gives each one a new Guid Id, unless a subclass passes
 * its own Id through the protected constructor.
 */
using System;
using MediatR;

namespace Obbenix.Fa.Vats.Application.Application.Common.Contracts;

public interface IQuery<out TResult> : IRequest<TResult>
{
}

public abstract record QueryBase<TResult>() : IQuery<TResult>
{
    public Guid Id { get; } = Guid.NewGuid();

    protected QueryBase(Guid id) : this()
    {
        Id = id;
    }
}
