/*
 * Immutable record pairing five boolean invoice switches with a read-only list of ReportTitle
 * entries.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

public record SingleInvoicePresets(
    bool IsLeftPositionIR,
    bool UseTotalRow1IR,
    bool InclSenderAddressIR,
    bool IsVATIncludedIR,
    bool UseVATIR,
    IReadOnlyList<ReportTitle> ReportTitles
);
