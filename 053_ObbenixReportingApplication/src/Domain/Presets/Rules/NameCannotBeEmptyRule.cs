/*
 * Business rule that is broken when the given name is == to LocalizedString.Empty. It guards
 * preset creation, Rename and RenamePreset.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Domain.Presets.Rules;

public class NameCannotBeEmptyRule : IBusinessRule
{
    private LocalizedString _name;

    public NameCannotBeEmptyRule(LocalizedString name)
    {
        _name = name;
    }

    public string Message => "Name сan not be empty";

    public bool IsBroken()
    {
        return _name == LocalizedString.Empty;
    }
}
