/*
 * Carries the tenant, report, optional preset id and date string for resetting a report's default
 * preset values.
 */
namespace Obbenix.Reporting.Application.Features.Presets;

using Contracts;

public record ApplyPresetsToDefaultCommand(Guid TenantId, Guid ReportId, Guid? PresetId, string ValidFromDate) : TenantCommandBase(TenantId);
