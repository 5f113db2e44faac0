/*
 * Admin-facing report summary with a default flag and an assigned tenant count.
 */
namespace Obbenix.Reporting.Application.Features.Reports;

public record AdminReportDto(
    Guid Id,
    string Title,
    string Category,
    bool IsDefault,
    int AssignedTenantCount);
