/*
 * Defines the create-attachment request with a tenant, a caller-chosen attachment id, localized
 * text fields and an optional template; it answers with an AttachmentDto.
 */
using System.Text.Json.Serialization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

/// <summary>
/// The caller must hold this permission string for the command to be allowed.
/// </summary>
[RequirePermission("reporting.attachments.create")]
public record CreateAttachmentCommand(
    Guid TenantId,
    Guid AttachmentId,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    LocalizedStringDto Category,
    Guid? TemplateId
) : CommandBase<AttachmentDto>;
