/*
 * A business rule that is broken when the name equals LocalizedString.Empty, judged by that type's
 * == operator.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Domain.Reports.Rules;

public class ReportCannotHaveEmptyNameRule : IBusinessRule
{
    private LocalizedString _name;

    public ReportCannotHaveEmptyNameRule(LocalizedString name)
    {
        _name = name;
    }
    public string Message { get => "Report must have a name"; }

    public bool IsBroken()
    {
        return _name == LocalizedString.Empty;
    }
}
