/*
 * Flags whether a report has a data member and is a label.
 */
namespace Obbenix.Fa.ListLabels.PrintItems;

public record ReportTypeInfo(bool HasDatamember, bool IsLabel);
