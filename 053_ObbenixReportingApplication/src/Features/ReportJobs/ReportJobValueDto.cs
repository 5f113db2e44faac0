/*
 * Carries one report job item for transfer: the ids it may point at, its item type, plain and
 * localized titles and description, its file name, a numeric report type and status flags.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// IsDefaultReport and IsAutoRefresh are optional and stay null when a caller omits them.
/// </summary>
public record ReportJobValueDto(
    Guid ReportJobItemId,
    Guid? ReportId,
    Guid? PresetId,
    Guid? AttachmentId,
    Guid? TemplateId,
    ReportJobItemType ReportJobItemType,
    string? ReportTitle,
    string? ReportSubTitle,
    string? PresetTitle,
    string? ItemDescription,
    LocalizedStringDto? ReportTitleLoc,
    LocalizedStringDto? ReportSubTitleLoc,
    LocalizedStringDto? PresetTitleLoc,
    LocalizedStringDto? ItemDescriptionLoc,
    string FileName,
    int ReportType,
    bool IsFavorite,
    bool HasBody,
    bool IsMissing,
    bool? IsDefaultReport = null,
    bool? IsAutoRefresh = null);
