/*
 * Link marking a report as hidden for one user group. Create runs the empty-key rule and the
 * report-reference rule before building the object. The setters are private, and within this class
 * only Create assigns the two keys.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.Rules;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Reports;

public class UserGroupHiddenReport
{
    public UserGroupKey UserGroupKey { get; private set; }
    public ReportId ReportId { get; private set; }

    private UserGroupHiddenReport() { }


    public static UserGroupHiddenReport Create(UserGroupKey userGroupKey, ReportId reportId)
    {
        new UserGroupKeyCannotBeEmptyRule(userGroupKey).Check();
        new HiddenReportMustReferenceReportRule(reportId).Check();

        return new UserGroupHiddenReport()
        {
            UserGroupKey = userGroupKey,
            ReportId = reportId
        };
    }
}
