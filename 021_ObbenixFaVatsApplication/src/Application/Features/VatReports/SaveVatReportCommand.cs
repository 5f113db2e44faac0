/*
 * Command carrying the period of a VAT report to save and returning a Guid; sending it requires
 * the vat.report.lock permission.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

[RequirePermission("vat.report.lock")]
public record SaveVatReportCommand(
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool? SubtractPreviousVatReports = null) : CommandBase<Guid>;
