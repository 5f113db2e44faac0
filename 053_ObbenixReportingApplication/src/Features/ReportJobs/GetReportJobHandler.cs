/*
 * Returns the full detail of one report job. It reads the job row from the system database, looks
 * up the job's tenant and data source, and checks the caller's claim. It adds variant metadata
 * when the execution context holds a parseable system id, then reads the job's log entries from
 * that tenant's own database. Handle drives the whole path, while LoadReportMetadataAsync and
 * TryGetGuid only supply the optional variant details. The tenant is set on the identity accessor
 * before the claim check and before the tenant connection is opened.
 */
using System.Data;
using Dapper;
using MediatR;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Exceptions;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed partial class GetReportJobHandler : IRequestHandler<GetReportJobQuery, ReportJobDetailDto>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetReportJobHandler"/> class.
    /// </summary>
    /// <param name="sqlConnectionFactory">
    /// Provides access to System-DB and report database connections for resolving tenant context and report metadata.
    /// </param>
    /// <param name="tenantSqlConnectionFactory">
    /// Provides tenant-scoped SQL connections for reading job logs from the tenant database.
    /// </param>
    /// <param name="localizationService">
    /// Resolves localized variant title and description for the current request language.
    /// </param>
    /// <param name="executionContextAccessor">
    /// Provides access to the current execution context, including the system id resolved during tenant lookup.
    /// </param>
    /// <param name="accessor">
    /// Provides tenant identity information used to validate tenant management permissions.
    /// </param>
    public GetReportJobHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ILocalizationService localizationService,
        IExecutionContextAccessor executionContextAccessor,
        ICurrentTenantIdentityAccessor accessor)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _localizationService = localizationService;
        _executionContextAccessor = executionContextAccessor;
        _accessor = accessor;
    }

    /// <summary>
    /// Handles the <see cref="GetReportJobQuery"/> request and returns detailed report job information,
    /// including log entries and, when available, the attached file name.
    /// </summary>
    /// <param name="request">The query containing the job id.</param>
    /// <param name="cancellationToken">A token to cancel the asynchronous operation.</param>
    /// <returns>A <see cref="ReportJobDetailDto"/> representing the requested report job detail.</returns>
    /// <exception cref="ReportNotFoundException">Thrown when the tenant, report job, or tenant registry is not found.</exception>
    /// <exception cref="Obbenix.Fa.BuildingBlocks.Application.Exceptions.ForbiddenAccessException">Thrown when the current user does not have tenant.manage claim.</exception>
    public async Task<ReportJobDetailDto> Handle(GetReportJobQuery request, CancellationToken cancellationToken)
    {
        // The job row is read first because every later step keys off its TenantId, ReportId,
        // VariantKey and resource keys.
        using var sourceConnection = _sqlConnectionFactory.CreateSystemDbConnection();

        // AttachmentFileName is always NULL in this query; the real name is read later from
        // AttachmentId through the file name lookup.
        string jobSql = """
            SELECT TOP (1)
                Id AS ReportId,
                TenantId,
                Title,
                SubTitle,
                Description,
                VariantKey,
                VariantTitleResourceKey,
                VariantDescriptionResourceKey,
                Parameters AS ParametersJson,
                Status,
                ErrorMessage,
                AttachmentId,
                CreatedOnUtc,
                InProcessOnUtc,
                CompletedOnUtc,
                NULL AS AttachmentFileName
            FROM [dbo].[Reports]
            WHERE Id = @Id;
            """;

        // The result is a dynamic row, so every column used below is cast explicitly; TOP (1)
        // keeps QuerySingleOrDefaultAsync to zero or one row, and zero rows yields null.
        var job = await sourceConnection.QuerySingleOrDefaultAsync<dynamic>(jobSql, new { Id = request.Id });

        if (job is null)
        {
            throw new ReportNotFoundException();
        }

        // This second system database connection is reused for the variant metadata query and the
        // attachment file name lookup.
        using var systemDbConnection = _sqlConnectionFactory.CreateSystemDbConnection();

        // The cast turns the dynamic TenantId into a Guid so the anonymous parameter object gets a
        // concrete property type.
        var tenant = await systemDbConnection.QuerySingleOrDefaultAsync<dynamic>(
            """
            SELECT TOP (1)
                TenantIdentifier,
                ProductionDataSourceKey,
                DataSourceKey
            FROM [dbo].[Tenants]
            WHERE Id = @TenantId;
            """,
            new { TenantId = (Guid)job.TenantId });

        if (tenant is null)
        {
            throw new ReportNotFoundException();
        }

        // A tenant-specific DataSourceKey wins; when it is NULL the production key is used, so a
        // tenant with only ProductionDataSourceKey set still resolves.
        string dataSourceKey = tenant.DataSourceKey ?? tenant.ProductionDataSourceKey;

        // The tenant identity is set here, before the claim check and before the tenant database
        // connection is created below.
        _accessor.SetTenant(tenant.TenantIdentifier, dataSourceKey);

        // A missing or malformed system id does not fail the request; it only skips the variant
        // metadata lookup.
        bool hasSystemId = TryGetGuid(_executionContextAccessor.SystemId, out var systemId);

        // The claim check and the metadata query are started together, so the metadata query runs
        // even when the claim later turns out to be missing.
        var claimTask = _executionContextAccessor.HasLocalSupportClaimAsync();
        var metadataTask = hasSystemId
            ? LoadReportMetadataAsync(
                systemDbConnection,
                (Guid)job.TenantId,
                (Guid)job.ReportId,
                (string)job.VariantKey,
                systemId,
                (string)job.VariantTitleResourceKey ?? string.Empty,
                (string)job.VariantDescriptionResourceKey ?? string.Empty,
                cancellationToken)
            : Task.FromResult<((string Name, string DownloadFileName)? Variant, string? CustomName, string LocalizedVariantTitle, string LocalizedVariantDescription, string Tables, string Horizon, bool AllowsMultipleReports)?>(null);

        // Both tasks finish before the claim is inspected, so an exception from either one
        // propagates out of this await.
        await Task.WhenAll(claimTask, metadataTask);

        // Awaiting the already completed claim task only reads its result.
        if (!await claimTask)
        {
            throw new Obbenix.Fa.BuildingBlocks.Application.Exceptions.ForbiddenAccessException();
        }

        // A null metadata result, which only happens without a system id, falls back to
        // translating the job's own variant resource keys, with empty tables and horizon and
        // AllowsMultipleReports false.
        var (variant, customName, localizedVariantTitle, localizedVariantDescription, tables, horizon, allowsMultipleReports) = await metadataTask ?? (null, null, _localizationService.Translate((string)job.VariantTitleResourceKey), _localizationService.Translate((string)job.VariantDescriptionResourceKey), string.Empty, string.Empty, false);

        // The tenant identifier plus the data source key chosen above select which tenant database
        // holds the job logs.
        using var tenantDbConnection = await _tenantSqlConnectionFactory.CreateTenantDbConnectionAsync(
            (string)tenant.TenantIdentifier,
            dataSourceKey);

        // Logs are ordered by TimestampUtc ascending so the returned list reads oldest entry
        // first.
        string logsSql = """
            SELECT
                Id,
                ReportId,
                [Level],
                Message,
                TimestampUtc
            FROM [dbo].[ReportJobLogs]
            WHERE ReportId = @ReportId
            ORDER BY TimestampUtc ASC;
            """;

        // The job's title, subtitle and description columns are passed through Translate for the
        // current language before being placed in the result.
        string localizedTitle = _localizationService.Translate((string)job.Title);
        string localizedSubTitle = _localizationService.Translate((string)job.SubTitle);
        string localizedDescription = _localizationService.Translate((string)job.Description);

        var logs = await tenantDbConnection.QueryAsync<ReportJobLogDto>(logsSql, new { ReportId = (Guid)job.ReportId });

        // The file name is only looked up when the job has an attachment id; otherwise the detail
        // carries a null name.
        string? attachmentFileName = job.AttachmentId != null
            ? await _sqlConnectionFactory.ReadFileNameAsync(systemDbConnection, (Guid)job.AttachmentId)
            : null;

        // Arguments are positional, so their order must match the ReportJobDetailDto constructor
        // exactly; the final argument is always null here.
        var detail = new ReportJobDetailDto(
            (Guid)job.ReportId,
            (Guid)job.TenantId,
            (string)tenant.TenantIdentifier,
            (string?)tenant.ProductionDataSourceKey,
            (string?)tenant.DataSourceKey,
            localizedTitle,
            localizedSubTitle,
            localizedDescription,
            localizedVariantTitle,
            localizedVariantDescription,
            (string)job.VariantKey,
            variant?.Name,
            (string)job.ParametersJson,
            customName,
            variant?.DownloadFileName,
            (int)job.Status,
            (string)job.ErrorMessage,
            (Guid?)job.AttachmentId,
            attachmentFileName,
            (DateTime)job.CreatedOnUtc,
            (DateTime?)job.InProcessOnUtc,
            (DateTime?)job.CompletedOnUtc,
            [.. logs],
            tables,
            horizon,
            allowsMultipleReports,
            null);

        return detail;
    }

    /// <summary>
    /// The returned tuple is never null from this method; the nullable type only lets Handle share
    /// one task type with its null fallback.
    /// </summary>
    private async Task<((string Name, string DownloadFileName)? Variant, string? CustomName, string LocalizedVariantTitle, string LocalizedVariantDescription, string Tables, string Horizon, bool AllowsMultipleReports)?> LoadReportMetadataAsync(
        IDbConnection systemDbConnection,
        Guid tenantId,
        Guid reportId,
        string variantKey,
        Guid systemId,
        string variantTitleResourceKey,
        string variantDescriptionResourceKey,
        CancellationToken cancellationToken)
    {
        // The join to Reports ties the variant to that report's VariantKey and keeps only active
        // variants of the given system; the LEFT JOIN supplies CustomName only when an override
        // exists for the same system and key.
        const string variantSql = """
            SELECT TOP (1)
                v.Name,
                v.DownloadFileName,
                v.TitleResourceKey,
                v.DescriptionResourceKey,
                v.Tables,
                v.Horizon,
                v.AllowsMultipleReports,
                o.Name AS CustomName
            FROM [dbo].[Variants] v
            INNER JOIN [dbo].[Reports] r ON r.VariantKey = v.[Key]
            LEFT JOIN [dbo].[ReportVariantOverrides] o
                ON o.SystemId = @SystemId AND o.VariantKey = v.[Key]
            WHERE v.SystemId = @SystemId
              AND v.IsActive = 1
              AND r.Id = @ReportId
              AND v.[Key] = @VariantKey;
            """;

        // The cancellation token reaches Dapper through CommandDefinition, so this query can be
        // cancelled.
        var variantRow = await systemDbConnection.QuerySingleOrDefaultAsync<dynamic>(
            new CommandDefinition(
                variantSql, new { SystemId = systemId, VariantKey = variantKey, ReportId = reportId },
                cancellationToken: cancellationToken));

        // When no active matching variant exists, Variant and CustomName are null, the titles come
        // from the job's resource keys, tables and horizon are empty, and AllowsMultipleReports is
        // false.
        if (variantRow is null)
        {
            return (null, null, _localizationService.Translate(variantTitleResourceKey), _localizationService.Translate(variantDescriptionResourceKey), string.Empty, string.Empty, false);
        }

        // The variant's own resource keys are used here instead of the job's, and a NULL key is
        // translated as an empty string.
        string localizedTitle = _localizationService.Translate(variantRow.TitleResourceKey ?? string.Empty);
        string localizedDescription = _localizationService.Translate(variantRow.DescriptionResourceKey ?? string.Empty);
        string tables = variantRow.Tables ?? string.Empty;
        string horizon = variantRow.Horizon ?? string.Empty;

        // DownloadFileName falls back to Name, so Name "Summary" with a NULL DownloadFileName
        // yields ("Summary", "Summary"); a NULL AllowsMultipleReports compares unequal to true and
        // becomes false.
        return (((string)variantRow.Name, (string)(variantRow.DownloadFileName ?? variantRow.Name)), (string?)variantRow.CustomName, localizedTitle, localizedDescription, tables, horizon, (bool?)variantRow.AllowsMultipleReports == true);
    }

    /// <summary>
    /// A null, empty or malformed string returns false and leaves value as Guid.Empty.
    /// </summary>
    private static bool TryGetGuid(string? raw, out Guid value)
    {
        if (Guid.TryParse(raw, out value))
            return true;

        // Guid.TryParse already leaves value at default on failure, so this assignment only makes
        // the failure result explicit.
        value = default;
        return false;
    }

    /// <summary>
    /// These dependencies are assigned once in the constructor and shared by Handle and
    /// LoadReportMetadataAsync.
    /// </summary>
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ICurrentTenantIdentityAccessor _accessor;
}
