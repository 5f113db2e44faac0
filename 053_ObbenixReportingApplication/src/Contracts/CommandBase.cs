/*
 * Base records for commands: each command gets a fresh Guid id unless one is given, and the
 * non-generic form returns MediatR Unit.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Contracts;

public abstract record CommandBase<TResult>(Guid Id) : ICommand<TResult>
{
    public CommandBase() : this(Guid.NewGuid())
    {
    }
}

public abstract record CommandBase : CommandBase<Unit>
{
    protected CommandBase()
    {
    }
}
