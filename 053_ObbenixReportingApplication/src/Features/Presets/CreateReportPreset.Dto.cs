/*
 * Describes a request to create a preset: an identifier, a localized name, and preset values kept
 * as raw JSON.
 */
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Presets;

public record CreateReportPresetDto(
    Guid PresetInfoId,
    LocalizedStringDto PresetInfoName,
    JsonElement PresetValues);
