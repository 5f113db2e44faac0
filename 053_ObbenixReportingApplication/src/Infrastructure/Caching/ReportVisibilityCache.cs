/*
 * Keeps an in-memory, two-way index between report ids and tenant external ids.
 * ReportVisibilityCache stores each pair in both directions, and each public method holds one lock
 * so the two dictionaries change together; Link and Unlink expect the caller to hold that lock.
 * ReportVisibilityCacheWarmer reads one tenant's visible report ids with Dapper and replaces that
 * tenant's whole entry.
 */
using System.Collections.Concurrent;
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Infrastructure.Caching;
/// <inheritdoc cref="IReportVisibilityCache"/>
public sealed class ReportVisibilityCache : IReportVisibilityCache
{
    /// <summary>
    /// This single lock guards both dictionaries, which must mirror each other.
    /// </summary>
    private readonly object _gate = new();
    private readonly Dictionary<Guid, HashSet<Guid>> _tenantsByReport = new();
    private readonly Dictionary<Guid, HashSet<Guid>> _reportsByTenant = new();

    public IReadOnlyCollection<Guid> GetVisibleTenants(Guid reportId)
    {
        lock (_gate)
        {
            // Returns a copy, so callers can enumerate it after the lock is released; an unknown
            // report gives an empty array.
            return _tenantsByReport.TryGetValue(reportId, out var tenants) ? tenants.ToArray() : [];
        }
    }

    public void AddVisibility(Guid reportId, Guid tenantExternalId)
    {
        lock (_gate)
        {
            Link(reportId, tenantExternalId);
        }
    }

    public void RemoveVisibility(Guid reportId, Guid tenantExternalId)
    {
        lock (_gate)
        {
            Unlink(reportId, tenantExternalId);
        }
    }

    public void RemoveTenant(Guid tenantExternalId)
    {
        lock (_gate)
        {
            if (!_reportsByTenant.TryGetValue(tenantExternalId, out var reports))
            {
                return;
            }

            foreach (var reportId in reports)
            {
                if (_tenantsByReport.TryGetValue(reportId, out var tenants) && tenants.Remove(tenantExternalId)
                    && tenants.Count == 0)
                {
                    _tenantsByReport.Remove(reportId);
                }
            }

            _reportsByTenant.Remove(tenantExternalId);
        }
    }

    public void SetTenantVisibility(Guid tenantExternalId, IReadOnlyCollection<Guid> reportIds)
    {
        lock (_gate)
        {
            if (_reportsByTenant.TryGetValue(tenantExternalId, out var existing))
            {
                // Copies the set first because Unlink removes from this same set, and changing a
                // HashSet while enumerating it throws.
                foreach (var reportId in existing.ToArray())
                {
                    Unlink(reportId, tenantExternalId);
                }
            }

            // Replaces rather than merges: existing {A,B} with new {B,C} leaves B and C, and an
            // empty reportIds leaves the tenant with no entry.
            foreach (var reportId in reportIds)
            {
                Link(reportId, tenantExternalId);
            }
        }
    }

    /// <summary>
    /// HashSet.Add ignores duplicates, so linking the same pair twice is harmless.
    /// </summary>
    private void Link(Guid reportId, Guid tenantExternalId)
    {
        if (!_tenantsByReport.TryGetValue(reportId, out var tenants))
        {
            _tenantsByReport[reportId] = tenants = [];
        }

        tenants.Add(tenantExternalId);

        if (!_reportsByTenant.TryGetValue(tenantExternalId, out var reports))
        {
            _reportsByTenant[tenantExternalId] = reports = [];
        }

        reports.Add(reportId);
    }

    private void Unlink(Guid reportId, Guid tenantExternalId)
    {
        // Removes a key once its set becomes empty, so lookups never find empty sets; unlinking a
        // pair that is absent changes nothing.
        if (_tenantsByReport.TryGetValue(reportId, out var tenants) && tenants.Remove(tenantExternalId)
            && tenants.Count == 0)
        {
            _tenantsByReport.Remove(reportId);
        }

        if (_reportsByTenant.TryGetValue(tenantExternalId, out var reports) && reports.Remove(reportId)
            && reports.Count == 0)
        {
            _reportsByTenant.Remove(tenantExternalId);
        }
    }
}

/// <inheritdoc cref="IReportVisibilityCacheWarmer"/>
internal sealed class ReportVisibilityCacheWarmer(IReportVisibilityCache cache) : IReportVisibilityCacheWarmer
{
    public async Task WarmTenantAsync(TenantIdentity identity, string connectionString,
        CancellationToken cancellationToken)
    {
        await using var connection = new SqlConnection(connectionString);

        // The whole result is read into a list before the cache is touched, so the cache lock
        // covers only the in-memory swap.
        var reportIds = (await connection.QueryAsync<Guid>(
            new CommandDefinition(
                commandText:
                """
                SELECT ReportId
                FROM [tenant_reporting].[VisibleReports]
                WHERE TenantId = @tenantId
                """,
                parameters: new { tenantId = identity.InternalId },
                flags: CommandFlags.Buffered,
                cancellationToken: cancellationToken)))
            .ToList();

        // The cache is keyed by the external id, while the query filters on the internal id.
        cache.SetTenantVisibility(identity.ExternalId, reportIds);
    }
}
