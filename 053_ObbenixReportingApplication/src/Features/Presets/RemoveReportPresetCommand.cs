/*
 * Describes a request to delete one preset of a report for a tenant, and validates that both the
 * report id and the preset id are present.
 */
using System;
using FluentValidation;
using MediatR;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Presets;

public record RemoveReportPresetCommand(Guid TenantId, Guid ReportId, Guid PresetId) : TenantCommandBase(TenantId);

public sealed class RemoveReportPresetValidator : AbstractValidator<RemoveReportPresetCommand>
{
    public RemoveReportPresetValidator()
    {
        // For a Guid, NotEmpty rejects Guid.Empty.
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId is required");
        RuleFor(x => x.PresetId).NotEmpty().WithMessage("PresetId is required");
    }
}
