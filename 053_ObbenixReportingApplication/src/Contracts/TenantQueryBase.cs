using MediatR;

namespace Obbenix.Reporting.Application.Contracts;

/// <summary>
/// Base record type for queries that operate within the context of a specific tenant.
/// </summary>
/// <param name="TenantId">The unique identifier of the tenant the query operates on.</param>
/// <param name="UserId">The user identifier performing the operation.</param>
public abstract record TenantQueryBase<TResult>(Guid TenantId, string UserId) : QueryBase<TResult>, ITenantQuery<TResult>;
