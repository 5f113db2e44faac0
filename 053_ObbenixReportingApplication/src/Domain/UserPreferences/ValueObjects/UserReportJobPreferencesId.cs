/*
 * Guid-backed id for report job preferences. Of returns the shared Empty instance for null and
 * wraps any other value in a new instance, while the public constructor wraps a Guid directly.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;

public class UserReportJobPreferencesId : ValueObject
{
    public static UserReportJobPreferencesId Empty { get; } = new(Guid.Empty);

    public UserReportJobPreferencesId(Guid value)
    {
        Value = value;
    }

    public static UserReportJobPreferencesId Of(Guid? value)
    {
        if (value == null) return Empty;
        return new UserReportJobPreferencesId(value.Value);
    }

    public Guid Value { get; }
}
