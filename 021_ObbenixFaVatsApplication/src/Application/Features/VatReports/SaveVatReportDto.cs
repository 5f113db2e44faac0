/*
 * Request body for the save endpoint; SubtractPreviousVatReports may be omitted, giving null.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

public record SaveVatReportDto(
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool? SubtractPreviousVatReports = null);
