/*
 * Business rule that is broken when the given tenant id equals TenantId.Empty; the attachment and
 * report job preference factories both check it.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class ReportCannotHaveEmptyTenantId:IBusinessRule
{
    private readonly TenantId _value;

    public ReportCannotHaveEmptyTenantId(TenantId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == TenantId.Empty;
    }
}
