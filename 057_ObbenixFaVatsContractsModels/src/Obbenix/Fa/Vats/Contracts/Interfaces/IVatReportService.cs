/*
 * Looks up a legacy VAT report by tenant and report id; the result may be null.
 */
using Obbenix.Fa.Vats.Contracts.Models;

namespace Obbenix.Fa.Vats.Contracts.Interfaces;

public interface IVatReportService
{
    Task<LegacyVatReportDto?> GetVatReport(Guid tenantId, Guid reportId, CancellationToken cancellationToken);
}
