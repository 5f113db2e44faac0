/*
 * Request body for creating an attachment, with a client-supplied id, four localized texts and an
 * optional template id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Attachments;
public record CreateAttachmentDto(
        Guid Id,
        LocalizedStringDto Title,
        LocalizedStringDto SubTitle,
        LocalizedStringDto Description,
        LocalizedStringDto Category,
        Guid? TemplateId);
