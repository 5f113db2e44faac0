/*
 * Business rule that is broken when the given attachment id equals AttachmentId.Empty, reporting
 * the same message as the other empty-value rules in this folder.
 */
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.Rules;

public class AttachmentCannotHaveEmptyId:IBusinessRule
{
    private readonly AttachmentId _value;

    public AttachmentCannotHaveEmptyId(AttachmentId value)
    {
        _value = value;
    }

    public string Message => "Value сan not be empty";

    public bool IsBroken()
    {
        return _value == AttachmentId.Empty;
    }
}
