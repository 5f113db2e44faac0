/*
 * Carries the new order of a report job's items, requires the reporting.reportjobs.moveitem
 * permission and is scoped to a tenant.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;
namespace Obbenix.Reporting.Application.Features.ReportJobs;
[RequirePermission("reporting.reportjobs.moveitem")]
public record SetReportJobItemsOrderCommand(
    Guid TenantId,
    Guid ReportJobId,
    List<ReportJobItemsOrderDto> Items) : TenantCommandBase(TenantId);
