using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting;

/// <summary>
/// Message to use an attachment item
/// </summary>
/// <param name="SenderId">Sender of the message</param>
/// <param name="Attachment">The attachment item</param>
public record UseAttachmentItemMessage(Guid SenderId, AttachmentItemViewModel Attachment) : BaseMessage(SenderId);
