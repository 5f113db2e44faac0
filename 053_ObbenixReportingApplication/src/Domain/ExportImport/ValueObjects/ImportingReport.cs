/*
 * Immutable bundle for one report being imported: its id, type, localized title, subtitle,
 * description and category, plus the raw body bytes. The byte array is kept by reference, so later
 * changes to the caller's array show through Body.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.ExportImport.ValueObjects;

public class ImportingReport(ReportId reportId, ReportType reportType, LocalizedString title, LocalizedString subTitle, LocalizedString description, LocalizedString category, byte[] body) : ValueObject
{
    public ReportId ReportId { get; } = reportId;
    public LocalizedString Title { get; } = title;

    public LocalizedString SubTitle { get; } = subTitle;

    public LocalizedString Description { get;  } = description;

    public LocalizedString Category { get; } = category;

    public ReportType ReportType { get; } = reportType;

    public byte[] Body { get; } = body;
}
