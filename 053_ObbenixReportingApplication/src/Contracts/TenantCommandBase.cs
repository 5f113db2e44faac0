/*
 * Base record for tenant-scoped commands, carrying a command id, generated when omitted, and a
 * tenant id.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Contracts;

public abstract record TenantCommandBase<TResult>(Guid Id, Guid TenantId) : ICommand<TResult>, ITenantCommand
{
    public TenantCommandBase(Guid TenantId) : this(Guid.NewGuid(), TenantId) { }
}
