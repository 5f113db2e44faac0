/*
 * Record that keeps EntityId as its own property and passes only SenderId to BaseMessage.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record ReportJobCreatedMessage(Guid SenderId, Guid EntityId) : BaseMessage(SenderId);
