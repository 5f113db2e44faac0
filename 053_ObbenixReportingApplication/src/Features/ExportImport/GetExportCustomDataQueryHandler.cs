/*
 * Builds the export of custom reports for the calling user. It first checks that the user holds a
 * report designer licence. Unless the request asks for all tenants, it reads the current tenant's
 * visible report ids from the tenant database. It then hands the reporting connection, report id,
 * category name and that id list to ExportHelper.GetData. The handler returns the reports and
 * localized strings from GetData, stamped with the assembly file version.
 */
using System.Data;
using MediatR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Helpers;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.ExportImport.Services;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.ExportImport;
internal sealed class GetExportCustomDataQueryHandler : IRequestHandler<GetExportCustomDataQuery, CustomReportsDataDto>
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ICurrentTenantIdentityAccessor _tenantIdentityAccessor;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILicenseService _licenseService;

    public GetExportCustomDataQueryHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ICurrentTenantIdentityAccessor tenantIdentityAccessor,
        ILocalizationService localizationService,
        IExecutionContextAccessor executionContextAccessor,
        ILicenseService licenseService)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _tenantIdentityAccessor = tenantIdentityAccessor;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
        _licenseService = licenseService;
    }

    public async Task<CustomReportsDataDto> Handle(GetExportCustomDataQuery request, CancellationToken cancellationToken)
    {
        // The reporting connection is what ExportHelper.GetData reads reports from. The tenant
        // database connection below is used only to build the visibility list.
        var connection = _sqlConnectionFactory.GetOpenConnection();

        var reportId = ReportId.Of(request.ReportId);
        var categoryName = request.CategoryName;

        // The check runs before any report data is read, so an unlicensed user gets the localized
        // Report_designer_not_licensed error and nothing is exported.
        if (!_licenseService.IsReportDesignerLicensed(_executionContextAccessor.UserId))
        {
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);
        }

        // This stays null when AllTenants is true, so GetData receives no id list and is given no
        // tenant restriction by this handler.
        IReadOnlyCollection<Guid>? visibleIds = null;
        if (!request.AllTenants)
        {
            // The visible-id list lives in the database reached through the tenant connection
            // factory, not in the reporting database used for the export itself.
            var masterConnection = _tenantSqlConnectionFactory.GetOpenConnection();
            // The reader is given the table "VisibleReports", the column "ReportId" and the
            // current tenant's internal id. It returns the report ids recorded for that tenant.
            visibleIds = await TenantVisibleIdsReader.GetAsync(
                masterConnection,
                "VisibleReports",
                "ReportId",
                _tenantIdentityAccessor.TenantIdentity.InternalId,
                cancellationToken);
        }

        // IsDefault.Custom selects custom reports. The categories value is part of what GetData
        // returns, but the DTO below is built only from reports and localized strings.
        var (reports, localizedStrings, categories) = await ExportHelper.GetData(
            IsDefault.Custom,
            reportId,
            categoryName,
            _localizationService,
            connection,
            visibleIds,
            cancellationToken);
        // Utils.GetFileVersion records the version of the build that produced the export.
        return new CustomReportsDataDto(
            reports,
            localizedStrings,
            Utils.GetFileVersion()
        );
    }

}
