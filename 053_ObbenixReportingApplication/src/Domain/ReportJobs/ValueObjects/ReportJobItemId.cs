/*
 * Wraps a Guid as a report job item identifier. Of maps null to the shared Empty instance, which
 * holds Guid.Empty, and item constructors fill it with Guid.NewGuid.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

public class ReportJobItemId : ValueObject
{
    public ReportJobItemId(Guid value)
    {
        Value = value;
    }

    public static ReportJobItemId Empty { get; } = new ReportJobItemId(Guid.Empty);

    public static ReportJobItemId Of(Guid? value) => value == null ? ReportJobItemId.Empty : new ReportJobItemId(value.Value);

    public Guid Value { get; }

}
