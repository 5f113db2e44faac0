/*
 * Inputs for a preset reset: the current fiscal year sets default dates, and the full fiscal year
 * list bounds the date clamping.
 */
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Common;
using Obbenix.Reporting.Application.Domain.Reports.Services;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

public record PresetsContext(
    IDateTime DateTime,
    FiscalYear CurrentFiscalYear,
    IEnumerable<FiscalYear> FiscalYears,
    IJsonLocalizationService LocalizationService);
