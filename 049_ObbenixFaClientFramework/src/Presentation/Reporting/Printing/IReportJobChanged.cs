/*
 * Three message records, named for imports of reports, report jobs and attachments, each carrying
 * only a sender Guid passed to BaseMessage.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;

public record ImportReportsMessage(Guid SenderId) : BaseMessage(SenderId);

public record ImportReportJobMessage(Guid SenderId) : BaseMessage(SenderId);

public record ImportAttachmentsMessage(Guid SenderId) : BaseMessage(SenderId);
