using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

/// <summary>
/// Id for a localization string in a report. 
/// This id references the given string in the localization tables.
/// </summary>
/// <remarks>
/// The id is a unique identifier for a localization string. The type is not restricted. However, ids should
/// only be unique within the context of a report type, otherwise different entries might reference the same
/// value and result in unwanted overwriting.
/// </remarks>
public class ReportLocalizationStringId : ValueObject
{
    private ReportLocalizationStringId(string value)
    {
        Value = value;
    }

    /// <summary>
    /// Accepts any string without checks; uniqueness is only expected within one report type.
    /// </summary>
    public static ReportLocalizationStringId Of(string value) =>
        new(value);
    
    /// <summary>
    /// The localization value.
    /// </summary>
    public string Value { get; }
}
