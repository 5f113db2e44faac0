/*
 * Message sent after a report is created, carrying the sender's id.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;

public record ReportCreatedMessage(Guid SenderId) : BaseMessage(SenderId);
