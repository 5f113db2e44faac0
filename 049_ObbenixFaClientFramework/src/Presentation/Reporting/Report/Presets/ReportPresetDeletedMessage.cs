/*
 * Message that carries the sender id and a report preset that was deleted.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public record ReportPresetDeletedMessage(Guid SenderId, ReportPresetModel Preset) : BaseMessage(SenderId);
