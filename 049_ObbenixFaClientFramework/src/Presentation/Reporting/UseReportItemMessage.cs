using System;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting;

/// <summary>
/// Message to use a report item
/// </summary>
/// <param name="SenderId">Id of the sender</param>
/// <param name="Report">Reference to the report item</param>
public record UseReportItemMessage(Guid SenderId, ReportItemViewModel Report) : BaseMessage(SenderId);
