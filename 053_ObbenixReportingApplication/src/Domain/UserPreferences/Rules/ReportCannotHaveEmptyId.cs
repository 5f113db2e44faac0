/*
 * Business rule that is broken when the given report id equals ReportId.Empty;
 * UserReportPreferences.Of runs it first among its checks.
 */
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class ReportCannotHaveEmptyId:IBusinessRule
{
    private readonly ReportId _value;

    public ReportCannotHaveEmptyId(ReportId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == ReportId.Empty;
    }
}
