/*
 * Result of a clone: the new entity's id, its display title and its type.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportingItemAdapters;

public record CloneResult(Guid Id, string Title, CloneType CloneType);
