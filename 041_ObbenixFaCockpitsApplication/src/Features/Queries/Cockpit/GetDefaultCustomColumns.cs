/*
 * Builds the default custom columns for a cockpit from factory defaults rather than from stored
 * data. The handler fetches the current tenant's info and returns an empty list if the info or its
 * fiscal years are missing. Otherwise it takes the fiscal year with the highest Id and asks
 * DefaultCustomColumnFactory for columns for the requested id and that year. Each column is copied
 * into a CustomColumnDto, and columns whose English titles repeat are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Helpers;
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Queries.Cockpit;

/// <summary>
/// Id is passed to the factory as its first argument and ends up as CockpitId on the produced
/// columns.
/// </summary>
public sealed record GetDefaultCustomColumns(Guid Id) : IQueryRequest<IReadOnlyList<CustomColumnDto>>;

public class GetDefaultCustomColumnsHandler : IRequestHandler<GetDefaultCustomColumns, IReadOnlyList<CustomColumnDto>>
{
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ITenantService _tenantService;

    public GetDefaultCustomColumnsHandler(IExecutionContextAccessor executionContextAccessor, ITenantService tenantService)
    {
        _executionContextAccessor = executionContextAccessor;
        _tenantService = tenantService;
    }

    public async Task<IReadOnlyList<CustomColumnDto>> Handle(GetDefaultCustomColumns request, CancellationToken cancellationToken)
    {
        var tenantId = _executionContextAccessor.TenantId;
        var tenantInfo = await _tenantService.GetTenantInfo(tenantId, cancellationToken);

        // A missing tenant and a tenant without fiscal years both yield an empty list instead of
        // an error.
        if (tenantInfo == null)
        {
            return [];
        }
        if (tenantInfo.FiscalYears == null || tenantInfo.FiscalYears.Count == 0)
        {
            return [];
        }
        // Picks the highest Id, not the latest date. For example, Ids 3, 7 and 5 give 7. The guard
        // above ensures the list is not empty, so Last cannot throw.
        var fiscalYear = tenantInfo.FiscalYears.OrderBy(x => x.Id).Last();
        var cockpits = DefaultCustomColumnFactory.CreateDefaultColumns(request.Id, fiscalYear);

        // DistinctBy keeps the first column for each English title, so the factory's order decides
        // which one survives. Columns that share an English name but differ in other fields
        // collapse into one.
        return cockpits
            .Select(x => new CustomColumnDto
            {
                Id = x.Id,
                CockpitId = x.CockpitId,
                Title = x.Name.EnValue,
                Name = LocalizedStringDto.Of(x.Name),
                ColumnType = x.ColumnType,
                IsDefault = x.IsDefault,
                DisplayOrder = x.DisplayOrder,
                FiscalYear = x.FiscalYear,
                IsStatic = x.IsStatic,
                FromDate = x.FromDate,
                ToDate = x.ToDate,
                Formula = x.Formula,
                BudgetId = x.BudgetId,
                CostCenterId = x.CostCenterId,
                IsSelected = x.IsSelected,
                ColumnId = x.ColumnId
            })
            .DistinctBy(s => s.Title)
            .ToList();

    }
}
