/*
 * Business rule that is broken when the given external tenant id equals ExternalTenantId.Empty;
 * UserReportPreferences.Of checks it for its tenant argument.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class ReportCannotHaveEmptyExternalTenantId:IBusinessRule
{
    private readonly ExternalTenantId _value;

    public ReportCannotHaveEmptyExternalTenantId(ExternalTenantId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == ExternalTenantId.Empty;
    }
}
