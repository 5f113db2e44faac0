using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// The detail of one report job as GetReportJobHandler.Handle.cs builds it: the job's texts and its items.
/// </summary>
public record ReportJobDetailDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    List<ReportJobValueDto> Values);

/// <summary>
/// The connections and services that the handler's Handle (GetReportJobHandler.Handle.cs) reads from.
/// </summary>
internal sealed partial class GetReportJobHandler
{
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ILocalizationService _localizationService;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ICurrentTenantIdentityAccessor _accessor;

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
}
