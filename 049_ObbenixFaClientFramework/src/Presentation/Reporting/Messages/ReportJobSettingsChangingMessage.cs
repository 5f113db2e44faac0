/*
 * Carries a sender id and a report job settings DTO; the sender id is handed to the base message.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;

public record ReportJobSettingsChangingMessage(
    Guid SenderId,
    ReportJobSettingsDto Settings
) : BaseMessage(SenderId);
