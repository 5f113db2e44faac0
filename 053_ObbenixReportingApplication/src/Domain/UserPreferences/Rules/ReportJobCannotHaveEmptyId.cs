/*
 * Business rule that is broken when the given report job id equals ReportJobId.Empty;
 * UserReportJobPreferences.Of checks it before the tenant and user rules.
 */
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class ReportJobCannotHaveEmptyId:IBusinessRule
{
    private readonly ReportJobId _value;

    public ReportJobCannotHaveEmptyId(ReportJobId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == ReportJobId.Empty;
    }
}
