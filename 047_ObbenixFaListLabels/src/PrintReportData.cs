/*
 * Bundles the inputs of one print job: title, file name, data set, options, localized texts,
 * template-kind flags, attachment file name and locale ID.
 */
using System.Data;

namespace Obbenix.Fa.ListLabels;

public record PrintReportData(
    string ReportTitle,
    string FileName,
    DataSet DataSet,
    IDictionary<string, object> ReportOptions,
    IReadOnlyList<LocalizationString> LocalizationStrings,
    bool HasDataMember,
    bool IsLabel,
    bool IsDocumentTemplate,
    bool IsPdfTemplate,
    string AtatchmentFileName,
    int LcId
);
