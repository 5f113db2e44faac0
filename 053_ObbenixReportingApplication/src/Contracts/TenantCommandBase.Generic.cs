using MediatR;

namespace Obbenix.Reporting.Application.Contracts;

/// <summary>
/// Base class for tenant-related commands that do not return a specific response.
/// This class simplifies the creation of commands that operate within a tenant context
/// by combining the base command functionality with a <see cref="MediatR.Unit" />
/// response type.
/// </summary>
public abstract record TenantCommandBase(Guid TenantId) : TenantCommandBase<Unit>(TenantId);
