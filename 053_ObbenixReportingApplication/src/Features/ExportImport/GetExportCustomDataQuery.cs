/*
 * Defines the custom report export query, which is gated by the reporting.reports.export
 * permission. Its validator rejects any request that sets both a report id and a category name.
 */
using System;
using FluentValidation;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport.Services;

namespace Obbenix.Reporting.Application.Features.ExportImport;

[RequirePermission("reporting.reports.export")]
public record GetExportCustomDataQuery(
    Guid? ReportId,
    string CategoryName,
    bool AllTenants = false) : QueryBase<CustomReportsDataDto>;

public sealed class GetExportCustomDataQueryValidator : AbstractValidator<GetExportCustomDataQuery>
{
    public GetExportCustomDataQueryValidator()
    {
        RuleFor(x => x)
            .Must(x => !BothNotNull(x.CategoryName, x.ReportId))
            .WithMessage("Either CategoryName or ReportId can be defined, but not both");    
    }
    
    /// <summary>
    /// Returns true only when the category name is non-null and the report id has a value. An empty
    /// category string still counts as set.
    /// </summary>
    private bool BothNotNull(string categoryId, Guid? reportId) 
        => categoryId != null && reportId.HasValue;
}
