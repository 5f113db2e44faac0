/*
 * Message that carries only the sender id, passed unchanged to BaseMessage.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions;

public record ShowDataViewMessage(Guid SenderId): BaseMessage(SenderId)
{
}
