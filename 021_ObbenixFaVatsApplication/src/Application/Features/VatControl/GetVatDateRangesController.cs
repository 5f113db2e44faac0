/*
 * Exposes an authorized GET endpoint that turns a from/until date pair into the VAT reporting
 * periods lying in that range. The controller wraps the query parameters in a query record and
 * sends it through Module. The validator requires a strictly ordered date pair that avoids the
 * DateOnly extremes. The handler looks up the current tenant's info, asks VatPeriodRangesService
 * for the ranges and projects each one into a VatReportDateRange. The tenant's simplified-VAT flag
 * feeds both the range computation and the reported period type.
 */
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Modules.Balances.Application.Common;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

// ReSharper disable RedundantNameQualifier

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
///     Retrieves all VAT periods (monthly bi-monthly and reconciliation) that are in the requested fiscal year data range.
/// </summary>
[ApiExplorerSettings(GroupName = "VAT Control")]
public class GetVatDateRangesController : ApiControllerBase
{
    /// <summary>
    ///     Retrieves all VAT periods (monthly bi-monthly and reconciliation) that are in the requested fiscal year data range.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/vat/control/ranges")]
    public async Task<IReadOnlyList<VatReportDateRange>> Get([FromQuery] DateOnly from, [FromQuery] DateOnly until,
        CancellationToken cancellationToken) => await Module.Send(new GetVatDateRangesQuery(from, until),
        cancellationToken);

    /// <summary>
    ///     List of possible VAT periods (monthly bi-monthly and reconciliation) that are in the given date range.
    /// </summary>
    public record VatReportDateRange(int Number, int Year, VatPeriodType PeriodType, string Name, string ShortName,
        DateOnly DateFrom, DateOnly DateUntil);

    /// <summary>
    /// Carries only the two bounds; the tenant is resolved later from the execution context.
    /// </summary>
    public record GetVatDateRangesQuery(DateOnly DateFrom, DateOnly DateUntil) : QueryBase<IReadOnlyList<VatReportDateRange>>;

    public sealed class
        GetVatDateRangesQueryValidator : AbstractValidator<GetVatDateRangesQuery>
    {
        public GetVatDateRangesQueryValidator(IStringLocalizer<GetVatDateRangesQuery> localizer)
        {
            // DateOnly's default value equals MinValue, so this rule also rejects a 'from' date
            // left at its default.
            RuleFor(query => query.DateFrom).Must(date => date > DateOnly.MinValue)
                .WithMessage(_ => localizer["The 'from' date must be greater than the minimum possible date."]);

            // The second Must receives the whole query so 'until' can be checked against 'from';
            // the comparison is strict, so equal dates fail.
            RuleFor(query => query.DateUntil).Must(date => date < DateOnly.MaxValue)
                .WithMessage(_ => localizer["The 'until' date must be less than the maximum possible date."]).Must(
                    (query, until) => until > query.DateFrom)
                .WithMessage(_ => localizer["The 'until' date must be greater than the 'from' date."]);
        }
    }

    internal sealed class
        GetVatDateRangesQueryHandler : IRequestHandler<GetVatDateRangesQuery, IReadOnlyList<VatReportDateRange>>
    {
        private readonly IExecutionContextAccessor _executionContextAccessor;
        private readonly IStringLocalizer<GetVatDateRangesQuery> _localizer;
        private readonly ITenantService _tenantService;

        public GetVatDateRangesQueryHandler(IExecutionContextAccessor executionContextAccessor,
            IStringLocalizer<GetVatDateRangesQuery> localizer, ITenantService tenantService)
        {
            _executionContextAccessor = executionContextAccessor;
            _localizer = localizer;
            _tenantService = tenantService;
        }

        public async Task<IReadOnlyList<VatReportDateRange>> Handle(GetVatDateRangesQuery request,
            CancellationToken cancellationToken)
        {
            // The tenant comes from the execution context rather than from the request, so the VAT
            // settings applied are those of the current tenant.
            var currentTenantId = _executionContextAccessor.TenantId;
            var tenantInfo = await _tenantService.GetTenantInfo(currentTenantId, cancellationToken);

            // The service receives the tenant's simplified-VAT flag, both bounds and the
            // localizer, and returns the candidate ranges.
            var ranges = VatPeriodRangesService.GetRangesForFiscalYear(tenantInfo.VatSimplified, request.DateFrom,
                request.DateUntil, _localizer);

            // Each range is flattened into the DTO. Its period type comes from combining its
            // reconciliation flag with the tenant's simplified-VAT flag. ToList materializes the
            // projection before it is returned.
            var result = ranges.Select(x => new VatReportDateRange(x.Number, x.Year,
                VatPeriodTypeMapper.ToDtoPeriodType(x.IsReconciliation, tenantInfo.VatSimplified),
                x.Name, x.ShortName, x.DateRange.DateFrom, x.DateRange.DateUntil)).ToList();

            return result;
        }
    }
}
