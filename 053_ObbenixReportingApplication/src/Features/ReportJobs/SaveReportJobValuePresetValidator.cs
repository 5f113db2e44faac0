/*
 * Rejects save-preset commands whose JSON value is missing or whose date string cannot be parsed.
 */
using FluentValidation;
using System.Text.Json;
using Obbenix.Reporting.Application.Domain.Presets;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public sealed class SaveReportJobValuePresetValidator : AbstractValidator<SaveReportJobValuePresetCommand> {
    public SaveReportJobValuePresetValidator() {
        // A default JsonElement has ValueKind Undefined, so this rule catches a value that was
        // never set.
        RuleFor(x => x.PresetValue.ValueKind)
            .NotEqual(JsonValueKind.Undefined)
            .WithMessage("Value can't be empty");

        RuleFor(x => x.Date)
            .Must(DateMappingService.CanParse)
            .WithMessage("Date must convert to DateTime");
    }
}
