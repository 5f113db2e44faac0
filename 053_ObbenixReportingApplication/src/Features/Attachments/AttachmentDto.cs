/*
 * Immutable positional record holding an attachment's texts, category, optional template id, flags
 * and file name.
 */
namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// As a record, two instances are equal when every field matches, including a null TemplateId.
/// </summary>
public record AttachmentDto(
    Guid Id,
    string Title,
    string SubTitle,
    string Description,
    string Category,
    Guid? TemplateId,
    bool IsEmpty,
    bool IsFavorite,
    bool AutoRefresh,
    string FileName
);
