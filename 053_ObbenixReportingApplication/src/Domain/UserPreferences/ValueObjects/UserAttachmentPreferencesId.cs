/*
 * Guid-backed id for attachment preferences. Of returns the shared Empty instance for null and
 * wraps any other value in a new instance, while the public constructor wraps a Guid directly.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;

public class UserAttachmentPreferencesId : ValueObject
{
    public static UserAttachmentPreferencesId Empty { get; } = new(Guid.Empty);

    public UserAttachmentPreferencesId(Guid value)
    {
        Value = value;
    }

    public static UserAttachmentPreferencesId Of(Guid? value)
    {
        if (value == null) return Empty;
        return new UserAttachmentPreferencesId(value.Value);
    }

    public Guid Value { get; }
}
