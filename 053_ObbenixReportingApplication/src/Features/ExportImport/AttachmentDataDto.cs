/*
 * One attachment in export/import data, with its localized texts, optional template link, file
 * name and raw content bytes.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public record AttachmentDataDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    Guid? TemplateId,
    string FileName,
    byte[] Body);
