/*
 * Builds a LegacyVatReportDto for one tenant's report by sending a summary query through the VAT
 * module, then copying the simplified flag and end date and mapping every group amount, with each
 * VAT amount re-signed by its group code.
 */
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.Vats.Contracts.Models;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Services;

internal class VatReportService : IVatReportService
{
    private readonly IVatModule module;

    public VatReportService(IVatModule module)
    {
        this.module = module;
    }

    public async Task<LegacyVatReportDto> GetVatReport(Guid tenantId, Guid reportId, CancellationToken cancellationToken)
    {
        var vatReport = await module.Send(new GetVatReportSummaryQuery(tenantId, reportId), cancellationToken);
        // ToList runs the mapping once, here, so the DTO carries a finished list rather than a
        // deferred sequence over the summary.
        return new LegacyVatReportDto(vatReport.Simplified, vatReport.DateUntil,
            vatReport.GroupAmounts.Select(x => new VatReportGroupAmountDto(x.Code, Domain.Read.VatReports.VatReportTransactionGroups.ToPostingSignedVatAmount(x.Code, x.VatAmount))).ToList());
    }
}
