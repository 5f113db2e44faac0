/*
 * Holds one attachment's localized title, subtitle, description and category, an optional template
 * id, a file name and raw bytes; record equality compares Body by array reference.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;

public record AttachmentDataDto(
    Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    Guid? TemplateId,
    string FileName,
    byte[] Body);
