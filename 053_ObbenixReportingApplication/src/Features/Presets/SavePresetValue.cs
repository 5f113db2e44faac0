using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets;

namespace Obbenix.Reporting.Application.Features.Presets;

[Authorize]
[ApiExplorerSettings(GroupName = "Report Presets")]
public class SavePresetValueController : ApiControllerBase
{
    /// <summary>
    /// Saves a preset value for a specific period (with forecasts)
    /// </summary>
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/{presetId}/value/date/{date}")]
    public async Task<ActionResult> SavePresetValue(
        Guid reportId,
        Guid presetId,
        string date,
        [FromBody] JsonElement presetValue,
        CancellationToken cancellationToken = default)
    {
        // The format is detected once here from the raw JSON and passed along, so the command
        // never has to re-inspect the body to choose between dictionary and structured handling.
        var isStructured = JsonFormatDetector.IsStructuredFormat(presetValue);

        await Module.Send(new SavePresetValueCommand(
            ExecutionContext.TenantId,
            reportId,
            presetId,
            date,
            presetValue,
            isStructured),
            cancellationToken);

        return Ok();
    }

    /// <summary>
    /// Saves a preset value for a specific period (with forecasts) for default preset
    /// </summary>
    [HttpPost("/api/finance/v1/reporting/reports/{reportId}/presets/value/date/{date}")]
    public async Task<ActionResult> SaveDefaultPresetValue(
        Guid reportId,
        string date,
        [FromBody] JsonElement presetValue,
        CancellationToken cancellationToken = default)
    {
        var isStructured = JsonFormatDetector.IsStructuredFormat(presetValue);

        await Module.Send(new SavePresetValueCommand(
            ExecutionContext.TenantId,
            reportId,
            null, // No PresetId = Default preset
            date,
            presetValue,
            isStructured),
            cancellationToken);

        return Ok();
    }
}

/// <summary>
/// Command to save or update a preset value for a specific period.
/// Supports both legacy (Dictionary) and new structured (Nested Set) formats.
/// </summary>
public record SavePresetValueCommand(
    Guid TenantId,
    Guid ReportId,
    Guid? PresetId,
    string Date,
    JsonElement PresetValue,
    bool IsStructured = false) : TenantCommandBase(TenantId);

/// <summary>
/// Validator for SavePresetValueCommand
/// </summary>
public sealed class SavePresetValueValidator : AbstractValidator<SavePresetValueCommand>
{
    public SavePresetValueValidator()
    {
        // Validate that we have something (either dictionary or structured)
        RuleFor(x => x.PresetValue.ValueKind)
            .NotEqual(JsonValueKind.Undefined)
            .WithMessage("Value can't be empty");

        // Validate date format
        RuleFor(x => x.Date)
            .Must(DateMappingService.CanParse)
            .WithMessage("Date must convert to DateTime");
    }
}
