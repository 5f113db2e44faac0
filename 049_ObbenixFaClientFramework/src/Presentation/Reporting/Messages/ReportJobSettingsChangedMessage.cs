/*
 * Carries a sender id and the id of a report job whose settings changed.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record ReportJobSettingsChangedMessage(Guid SenderId, Guid ReportJobId)
    : BaseMessage(SenderId);
