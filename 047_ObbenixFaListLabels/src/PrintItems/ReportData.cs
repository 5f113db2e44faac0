/*
 * Carries a report's title, project file, optional dataset, options and localization strings.
 */
using System.Data;

namespace Obbenix.Fa.ListLabels.PrintItems;

internal record ReportData(string Title, string ProjectFile, DataSet? ReportDataset, IDictionary<string, object?> ReportOptions, IReadOnlyList<LocalizationString>? LocalizationStrings);
