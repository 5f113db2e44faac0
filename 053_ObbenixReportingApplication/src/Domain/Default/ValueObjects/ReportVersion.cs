/*
 * Version string compared through System.Version.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Default.ValueObjects;

public class ReportVersion : ValueObject
{
    public static ReportVersion Of(string value) => new(value);

    private ReportVersion(string value)
    {
        // Appends .0 to a value with no dot, so "3" becomes "3.0", because System.Version needs at
        // least major and minor parts.
        Value = value.Contains('.') ? value : value + ".0";
    }

    public string Value { get; }

    public bool IsLessThen(ReportVersion version)
    {
        return new Version(Value) < new Version(version.Value);
    }
}
