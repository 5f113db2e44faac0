using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;

/// <summary>
/// Creates the right kind of VatReportList for a request. Month-range requests stay calendar aligned
/// so the month page doesn't drift off bokföringsperiod boundaries. Year-range requests still use a
/// calendar-aligned custom report so monthly rows do not become overlapping VAT declarations.
/// </summary>
public interface IVatReportListFactory
{
    /// <summary>
    /// The same range can yield different list kinds depending on whether it spans a month or a
    /// year.
    /// </summary>
    public Task<VatReportList> Create(TenantInfo tenantInfo, DateRange range, CancellationToken cancellationToken);
}
