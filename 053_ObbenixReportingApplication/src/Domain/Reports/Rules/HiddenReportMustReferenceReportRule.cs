/*
 * A business rule that is broken when the given report id holds Guid.Empty. The default Of(null)
 * result of such ids therefore fails this rule.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Reports.Rules;

public class HiddenReportMustReferenceReportRule : IBusinessRule
{
    private readonly ReportId _reportId;

    public HiddenReportMustReferenceReportRule(ReportId reportId)
    {
        _reportId = reportId;
    }
    public string Message { get => "A hidden report must reference a report"; }

    public bool IsBroken()
    {
        return _reportId.Value == Guid.Empty;
    }
}
