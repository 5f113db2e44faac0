/*
 * Counts one tenant's stored VAT rows per table for tests, opening its own database context from
 * the connection string and disposing it in the finally block even when a count throws.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure;

internal class VatModuleTestSupport : IVatModuleTestSupport, IModuleTestSupport
{
    public Dictionary<string, int> GetDataCountForTenant(int tenantId, string connectionString)
    {
        var dbContext = VatDbContextFactory.Create(connectionString, true);
        try
        {
            // The integer id is wrapped in the TenantId value object so it compares with the
            // entities' TenantId properties.
            var tenantInternalId = TenantId.Of(tenantId);

            // Each count falls back to 0 if the factory returned null; VatPostings reach the
            // tenant through their summary, counting a posting only when a VatSummary with its
            // VatSummaryId has this tenant's id.
            var countResult = new Dictionary<string, int>();

            // VatReports
            countResult["VatReports"] = dbContext?.VatReports.Count(r => r.TenantId == tenantInternalId) ?? 0;

            // PostingCheckpoints
            countResult["PostingCheckpoints"] = dbContext?.PostingCheckpoints.Count(c => c.TenantId == tenantInternalId) ?? 0;

            // VatPostings
            countResult["VatPostings"] = dbContext?.VatPostings
                .Count(vp => dbContext.VatSummaries
                    .Any(vs => vs.Id == vp.VatSummaryId && vs.TenantId == tenantInternalId)) ?? 0;

            // VatSummaries
            countResult["VatSummaries"] = dbContext?.VatSummaries.Count(vs => vs.TenantId == tenantInternalId) ?? 0;

            return countResult;
        }
        finally
        {
            dbContext?.Dispose();
        }
    }
}
