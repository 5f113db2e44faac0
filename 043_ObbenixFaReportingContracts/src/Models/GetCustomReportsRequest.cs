/*
 * Immutable request that carries a tenant Guid and an all-tenants flag.
 */
using System;

namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record GetCustomReportsRequest(Guid TenantId, bool AllTenants);
}
