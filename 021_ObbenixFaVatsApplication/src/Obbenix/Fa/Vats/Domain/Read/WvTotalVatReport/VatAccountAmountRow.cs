namespace Obbenix.Fa.Vats.Domain.Read.WvTotalVatReport;

/// <summary>
/// Per-account per-VAT-code amount row for total VAT reports.
/// </summary>
public sealed record VatAccountAmountRow(
    int VatId,
    int AccountId,
    decimal VatRate,
    decimal VatQuote,
    bool IsAcquisitionVat,
    DateTime Date,
    DateTime ModifyDate,
    decimal NetAmount,
    decimal NetFcAmount,
    decimal VatAmount,
    decimal VatFcAmount
);
