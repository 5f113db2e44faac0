using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <param name="Format">
/// The output format of the generated file. A typed constructor argument, not a loosely
/// typed content-negotiation request object: the HTTP <c>Accept</c> header value is
/// resolved into this value at the Presentation boundary.
/// </param>
public record ExportVatControlQuery(
    DateOnly FiscalYearDateFrom,
    DateOnly FiscalYearDateUntil,
    DateOnly? SelectedPeriodDateFrom,
    DateOnly? SelectedPeriodDateUntil,
    VatControlExportFormat Format,
    string CurrencyCode = null,
    IReadOnlyList<VatControlMessageEnum>? HighlightedMessages = null,
    VatPeriodType? SelectedPeriodType = null) : QueryBase<VatControlExportFileDto>;
