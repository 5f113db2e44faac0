/*
 * Declares immutable reporting messages, each carrying the sender's id and the affected entity's
 * id. The two settings-changing records also carry the new settings DTO. The two deletion records
 * derive from DeleteMessage<Guid>, and the rest derive from BaseMessage, which receives only the
 * sender id.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.Attachments;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record ReportSettingsChangingMessage(Guid SenderId,
    Guid EntityId,
    ReportSettingsDto Settings) : BaseMessage(SenderId);

public record AttachmentSettingsChangedMessage(Guid SenderId,
    Guid EntityId) : BaseMessage(SenderId);

public record AttachmentSettingsChangingMessage(Guid SenderId,
    Guid EntityId,
    AttachmentSettingsDto Settings) : BaseMessage(SenderId);

public record AttachmentBodyUploadedMessage(Guid SenderId,
    Guid EntityId) : BaseMessage(SenderId);

public record AttachmentTemplateChangedMessage(Guid SenderId,
    Guid EntityId) : BaseMessage(SenderId);

public record AttachmentCreatedMessage(Guid SenderId,
    Guid EntityId) : BaseMessage(SenderId);

/// <summary>
/// EntityId is forwarded to DeleteMessage as its second argument, so the same Guid also reaches the
/// generic base type.
/// </summary>
public record ReportDeletedMessage(Guid SenderId,
    Guid EntityId) : DeleteMessage<Guid>(SenderId, EntityId);

public record ReportJobDeletedMessage(Guid SenderId,
    Guid EntityId) : DeleteMessage<Guid>(SenderId, EntityId);
