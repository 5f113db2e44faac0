/*
 * Returns a summary of one saved VAT report for an explicitly given tenant. The handler forces the
 * execution context to that tenant, loads the report by id and tenant, and flattens it into a DTO
 * of period bounds, flags and per-group net and VAT amounts.
 */
using System.Collections.Generic;
using System.Linq;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal record GetVatReportSummaryQuery(Guid TenantId, Guid ReportId) : QueryBase<VatReportSummaryDto>;

internal record VatReportSummaryDto(
    DateOnly DateFrom, 
    DateOnly DateUntil, 
    bool PaymentBased,
    bool Simplified,
    IReadOnlyList<VatReportSummaryGroupAmountDto> GroupAmounts);

internal record VatReportSummaryGroupAmountDto(
    string Code,
    decimal Rate,
    decimal NetAmount,
    decimal VatAmount);

internal sealed class GetVatReportSummaryQueryHandler : IRequestHandler<GetVatReportSummaryQuery, VatReportSummaryDto>
{
    private IForcableExecutionContextAccessor _executionContextAccessor;
    private IVatReportFinder _vatReportFinder;
    
    public GetVatReportSummaryQueryHandler(
        IForcableExecutionContextAccessor executionContextAccessor,
        IVatReportFinder vatReportFinder)
    {
        _executionContextAccessor = executionContextAccessor;
        _vatReportFinder = vatReportFinder;
    }
    
    public async Task<VatReportSummaryDto> Handle(GetVatReportSummaryQuery request, CancellationToken cancellationToken)
    {
        // The tenant is forced from the request before the lookup, so the finder runs under the
        // tenant named in the query rather than the ambient one.
        _executionContextAccessor.ForceCurrentTenant(request.TenantId);
        // A null result becomes a NotFoundException naming "VatReport" and the requested id.
        var report = await _vatReportFinder.GetVatReportById(request.ReportId, request.TenantId, cancellationToken) ?? throw new NotFoundException("VatReport", request.ReportId);
        return new VatReportSummaryDto(
            report.VatReportInfo.DateFrom, 
            report.VatReportInfo.DateUntil, 
            report.VatReportInfo.PaymentBased, 
            report.VatReportInfo.Simplified,
            report.GroupAmounts.Select(x => new VatReportSummaryGroupAmountDto(x.Code, x.Rate, x.Amount.NetAmount.Value, x.Amount.VatAmount.Value)).ToList());
    }
}
