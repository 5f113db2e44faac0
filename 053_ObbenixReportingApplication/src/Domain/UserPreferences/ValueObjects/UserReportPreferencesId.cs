/*
 * Guid-backed id for report preferences. Of returns the shared Empty instance for null and wraps
 * any other value in a new instance, while the public constructor wraps a Guid directly.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;

public class UserReportPreferencesId : ValueObject
{
    public static UserReportPreferencesId Empty { get; } = new(Guid.Empty);

    public UserReportPreferencesId(Guid value)
    {
        Value = value;
    }

    public static UserReportPreferencesId Of(Guid? value)
    {
        if (value == null) return Empty;
        return new UserReportPreferencesId(value.Value);
    }

    public Guid Value { get; }
}
