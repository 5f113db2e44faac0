/*
 * Immutable request that carries a tenant Guid and an all-tenants flag.
 */
using System;

namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record GetAttachmentsRequest(Guid TenantId, bool AllTenants);
}
