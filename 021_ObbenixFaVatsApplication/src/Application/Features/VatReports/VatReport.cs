/*
 * Pairs saved VAT report info with a list of VAT group amounts.
 */
using OldDomain = Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

public record VatReport(
    OldDomain.SavedVatReportInfo VatReportInfo,
    List<Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount> GroupAmounts
);
