/*
 * Message that carries the sender id and a report preset that was changed.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public record ReportPresetChangedMessage(Guid SenderId, ReportPresetModel Preset) : BaseMessage(SenderId);
