/*
 * Wraps a Guid as a report job identifier. Of turns a null Guid into the shared Empty instance,
 * which holds Guid.Empty.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

public class ReportJobId : ValueObject
{
    public ReportJobId(Guid value)
    {
        Value = value;
    }

    public static ReportJobId Empty { get; } = new ReportJobId(Guid.Empty);

    public static ReportJobId Of(Guid? value) => value == null ? ReportJobId.Empty : new ReportJobId(value.Value);

    public Guid Value { get; }
}
