/*
 * Tenant-scoped request to store a preset's JSON value for a date string, marked as structured or
 * not.
 */
using MediatR;
using System.Text.Json;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Presets;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public record SaveReportJobValuePresetCommand(Guid TenantId, Guid PresetId, string Date, JsonElement PresetValue, bool IsStructured) : TenantCommandBase(TenantId);
