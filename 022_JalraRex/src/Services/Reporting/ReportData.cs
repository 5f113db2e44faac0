using System.Collections.Generic;
using System.Data;

namespace JalraRex.Services.Reporting;

/// <summary>
///     Represents the data required to generate a report.
/// </summary>
/// <param name="Title">The title of the report.</param>
/// <param name="FileName">The file name for the report (optional). If empty, a name will be generated.</param>
/// <param name="DataSet">The dataset containing the report data.</param>
/// <param name="ReportOptions">Additional options for report generation.</param>
/// <param name="LocalizationStrings">Localization strings for the report.</param>
/// <param name="HasDataMember">Indicates whether the report has a data member.</param>
/// <param name="IsLabel">Indicates whether the report is a label.</param>
/// <param name="IsDocumentTemplate">Indicates whether the report is a document template.</param>
/// <param name="IsPdsTemaplate">Indicates whether the report is a PDS template.</param>
/// <param name="AttachmentFileName">The attachment file name.</param>
/// <param name="LcId">The locale identifier.</param>
public record ReportData(
    string Title,
    string FileName,
    DataSet DataSet,
    IDictionary<string, object> ReportOptions,
    IReadOnlyList<LocalizationString> LocalizationStrings,
    bool HasDataMember,
    bool IsLabel,
    bool IsDocumentTemplate,
    bool IsPdsTemaplate,
    string AttachmentFileName,
    int LcId);

/// <summary>
///     Represents a localization string with a unique identifier and its localized values.
/// </summary>
/// <param name="Id">The unique identifier for the localization string.</param>
/// <param name="Value">The localized values for different languages.</param>
public record LocalizationString(string Id, LocalizationValue Value);

/// <summary>
///     Represents the localized values for a string in different languages.
/// </summary>
/// <param name="De">German localization.</param>
/// <param name="En">English localization.</param>
/// <param name="Fr">French localization.</param>
/// <param name="It">Italian localization.</param>
public record LocalizationValue(
    string De,
    string En,
    string Fr,
    string It);
