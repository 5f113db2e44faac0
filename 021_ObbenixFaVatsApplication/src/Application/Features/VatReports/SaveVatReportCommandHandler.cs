/*
 * Locks a VAT report for a requested date range and returns the new report's id. The handler
 * resolves the current tenant and its VAT settings, and converts the two dates. It derives the VAT
 * year and range from those dates and checks that the range is a period the tenant's report list
 * lets lock. It then loads the whole year's account amounts, saved reports and VAT groups and
 * computes a snapshot of per-group amounts. That snapshot goes into a new VatReport entity, which
 * carries a saved domain event and is added to the context.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Services;
using Obbenix.Fa.Vats.Application.Application.Common;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.DomainEvents;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using Obbenix.Fa.Vats.Domain.Read.VatReports;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

internal sealed class SaveVatReportCommandHandler : IRequestHandler<SaveVatReportCommand, Guid>
{
    /// <summary>
    /// Thrown as a conflict when the requested range matches no period in the report list, or
    /// matches one whose CanLock is false.
    /// </summary>
    private const string VatReportLockSequenceViolationMessage = "Only the first unlocked VAT period can be locked.";

    private readonly ICurrentTenantIdentityAccessor _currentTenantIdentityAccessor;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILogger _logger;
    private readonly VatDbContext _context;
    private readonly ITenantService _tenantService;
    private readonly IVatFinder _vatFinder;
    private readonly IVatReportFinder _vatReportFinder;
    private readonly IVatReportListFactory _vatReportListFactory;

    public SaveVatReportCommandHandler(ICurrentTenantIdentityAccessor currentTenantIdentityAccessor, IExecutionContextAccessor executionContextAccessor, ILogger logger, VatDbContext context, ITenantService tenantService, IVatFinder vatFinder, IVatReportFinder vatReportFinder, IVatReportListFactory vatReportListFactory)
    {
        _currentTenantIdentityAccessor = currentTenantIdentityAccessor;
        _executionContextAccessor = executionContextAccessor;
        _logger = logger;
        _context = context;
        _tenantService = tenantService;
        _vatFinder = vatFinder;
        _vatReportFinder = vatReportFinder;
        _vatReportListFactory = vatReportListFactory;
    }

    public async Task<Guid> Handle(SaveVatReportCommand request, CancellationToken cancellationToken)
    {
        // The external id is used for every service and finder lookup, while the internal id
        // becomes the TenantId stored on the new entity.
        var extrenalTenantId = _currentTenantIdentityAccessor.TenantIdentity.ExternalId;
        var tenantId = TenantId.Of(_currentTenantIdentityAccessor.TenantIdentity.InternalId);
        var tenant = await _tenantService.GetTenantInfo(extrenalTenantId, cancellationToken);
        // Both bounds pass through ToSqlSafeDateTime before anything else, so the year, range and
        // stored dates all use the converted values.
        var dateFrom = request.DateFrom.ToSqlSafeDateTime();
        var dateUntil = request.DateUntil.ToSqlSafeDateTime();
        // The VAT year comes from the year of dateUntil alone, so a range of 2023-12-01 to
        // 2024-01-31 belongs to 2024.
        var vatYear = VatYear.Of(dateUntil.Year, tenant.VatSimplified);
        var vatRange = vatYear.CreateVatRange(dateFrom, dateUntil);
        // Amounts, saved reports, VAT groups and the fiscal year are all queried for the full
        // calendar year, Jan 1 to Dec 31, not just the requested range.
        var vatYearDateFrom = new DateOnly(vatYear.Year, 1, 1);
        var vatYearDateUntil = new DateOnly(vatYear.Year, 12, 31);

        // The lock check runs before the heavier amount and report queries, so a rejected request
        // stops early.
        var vatReportList = await _vatReportListFactory.Create(tenant, vatRange.DateRange, cancellationToken);
        var vatReportPeriod = vatReportList.FindPeriod(vatRange.DateRange);
        if (vatReportPeriod is null || !vatReportPeriod.CanLock)
        {
            throw new ConflictException(VatReportLockSequenceViolationMessage);
        }

        var vats = await _vatFinder.GetVats(extrenalTenantId, cancellationToken);
        var fiscalYearAmounts = await _vatReportFinder.GetVatAccountAmounts(extrenalTenantId, vatYearDateFrom, vatYearDateUntil,
                                                                                                                      tenant.VatPaymentBased, cancellationToken);
        var savedReports = await _vatReportFinder.GetSavedVatReportsBetweenDates(vatYearDateFrom, vatYearDateUntil, extrenalTenantId, cancellationToken);
        var fiscalYear = FiscalYear.Of(new DateRange(vatYearDateFrom, vatYearDateUntil), tenant.VatSimplified);
        // A non-null value on the request overrides the tenant's default for this report only, and
        // that choice is stored on the entity.
        bool subtractPreviousVatReports = request.SubtractPreviousVatReports ?? tenant.SubtractPreviousVatReports;

        var fiscalYearGroups = await _vatFinder.GetVatGroups(extrenalTenantId, vatYearDateFrom, vatYearDateUntil, cancellationToken);
        // The resolver pairs the tenant's VAT definitions with the groups valid in this year.
        var vatDefinitionResolver = vats.ToVatDefinitionResolver(fiscalYearGroups);

        // The snapshot is calculated with Validate set to false. Only its VatGroupAmounts are
        // kept, each projected into a domain VatGroupAmount holding code, rate and amount.
        var vatSnapshot = VatSnapshot.Calculate(new VatSettings(tenant.VatPaymentBased, tenant.VatSimplified, tenant.VatSwissRounded,
                                                        subtractPreviousVatReports, Currency.Of(tenant.CurrencyCode), Validate: false), vatDefinitionResolver,
                                                        fiscalYearAmounts, savedReports, fiscalYear, vatRange)
                                            .VatGroupAmounts
                                            .Select(x => new Domain.Common.ValueObjects.VatGroupAmount(x.Code, x.Rate, x.Amount));
        // IsReconciliation comes from the VAT range built from the requested dates.
        var vatReport = Domain.Write.Entities.VatReport.Create(new Date(dateFrom), new Date(dateUntil), tenant.VatPaymentBased, tenant.VatSimplified,
                                                             subtractPreviousVatReports, vatRange.IsReconciliation, tenantId, vatSnapshot);
        // The event carries the external tenant id, not the internal TenantId passed to Create.
        vatReport.AddDomainEvent(new VatReportSavedDomainEvent(extrenalTenantId, vatReport.Id.Value));

        // Add only starts tracking the entity in the context. The returned id is read from the
        // entity itself.
        _context.VatReports.Add(vatReport);
        _logger.LogInformation("User {UserId} locked VAT report {VatReportId}.", _executionContextAccessor.UserId,
                                                                                                         vatReport.Id.Value);

        return vatReport.Id.Value;
    }
}
