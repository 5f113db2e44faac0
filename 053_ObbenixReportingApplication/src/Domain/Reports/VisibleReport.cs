/*
 * Per-tenant flat copy of a report's titles as plain strings. Create and UpdateTitles assign the
 * given values directly with no checks. The string properties default to empty strings, so an
 * instance built through the private constructor has no null titles.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports;

public class VisibleReport
{
    public ReportId ReportId { get; private set; }
    public TenantId TenantId { get; private set; }
    public string Title { get; private set; } = string.Empty;
    public string SubTitle { get; private set; } = string.Empty;
    public string Description { get; private set; } = string.Empty;


    private VisibleReport(){ }

    public static VisibleReport Create(ReportId reportId, TenantId tenantId, string title, string subTitle, string description)
    {
        return new VisibleReport
        {
            ReportId = reportId,
            TenantId = tenantId,
            Title = title,
            SubTitle = subTitle,
            Description = description
        };
    }

    public void UpdateTitles(string title, string subTitle, string description)
    {
        Title = title;
        SubTitle = subTitle;
        Description = description;
    }
}
