using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

/// <summary>
/// A value object representing the body of a report
/// </summary>
public class ReportBodyData : ValueObject
{
    /// <summary>
    /// Wraps the given array without copying it, so later changes to that array show through Data.
    /// </summary>
    public static ReportBodyData Of(byte[] data)
    {
        return new ReportBodyData(data);
    }
    
    /// <summary>
    /// The value
    /// </summary>
    public byte[] Data { get; }

    private ReportBodyData(byte[] data)
    {
        Data = data;
    }
}
