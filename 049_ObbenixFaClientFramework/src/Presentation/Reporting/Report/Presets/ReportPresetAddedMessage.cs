/*
 * Message that carries the sender id and a report preset that was added.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public record ReportPresetAddedMessage(Guid SenderId, ReportPresetModel Preset) : BaseMessage(SenderId);
