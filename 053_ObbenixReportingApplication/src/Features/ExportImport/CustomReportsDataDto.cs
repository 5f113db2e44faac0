using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport.Services;

namespace Obbenix.Reporting.Application.Features.ExportImport;

/// <summary>
/// Payload of a custom-reports export. Unlike the default-reports payload it has no required
/// Version, and ObbenixVersion defaults to null when not given.
/// </summary>
public record CustomReportsDataDto(
    IReadOnlyList<ReportDataDto> Reports,
    IReadOnlyList<LocalizedStringData> LocalizedStrings,
    string ObbenixVersion = null);
