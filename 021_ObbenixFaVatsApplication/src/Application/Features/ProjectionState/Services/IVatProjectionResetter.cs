using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Application.Application.Features.ProjectionState.Services;

/// <summary>
/// Rebuilds all Vats projections for a single tenant after a projection-shape or prediction-rule
/// change. The projector owns the rebuild mechanics: it writes the durable per-tenant reset marker,
/// disposes cached projection contexts, replaces the checkpoint for <see cref="VatPostingsProjection"/>,
/// and deletes every table in the projection checkpoint <see cref="SchemaInfo.Name"/> schema.
/// </summary>
internal interface IVatProjectionResetter
{
    /// <summary>
    /// Affects only the given tenant; other tenants' projections are untouched.
    /// </summary>
    public Task ResetTenant(Guid tenantId, CancellationToken cancellationToken);
}
