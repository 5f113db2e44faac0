using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport.Services;

namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// Payload of a default-reports export: the reports, their localized strings and a required
/// Version. ObbenixVersion may be left out and then stays null.
/// </summary>
public record DefaultReportsDataDto(
    IReadOnlyList<ReportDataDto> Reports,
    IReadOnlyList<LocalizedStringData> LocalizedStrings,
    string Version,
    string ObbenixVersion = null);
