/*
 * Defines the shape of one report job item in a replace request: its identifiers, item type and
 * optional settings.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

/// <summary>
/// The last two parameters default to null, so callers may omit them.
/// </summary>
public record ReplaceItemsDto(
    Guid ReportJobItemId,
    Guid? ReportId,
    Guid? PresetId,
    Guid? AttachmentId,
    ReportJobItemType ReportJobItemType,
    Guid? ClonedItemPresetId = null,
    bool? AutoRefresh = null
);
