/*
 * Immutable records for VAT report data: a full report with per-group amounts, HTML/CSS page
 * content and flags for allowed actions, plus request and XML payload shapes.
 */
namespace Obbenix.Fa.Rest.Client.Services.Vats;

public record VatReportDto(
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool SubtractPreviousVatReports,
    IReadOnlyList<VatGroupAmount> GroupAmounts,
    PageContent PageContent,
    Guid? TransactionId,
    bool IsLocked,
    bool IsCustom,
    bool CanLock,
    bool CanUnlock,
    bool CanExport,
    bool CanDelete,
    bool IsReconciliation,
    bool IsEmpty);

/// <summary>
/// Net and VAT amounts are held separately per group, alongside the group's rate.
/// </summary>
public record VatGroupAmount(
    string Name,
    string Code,
    decimal Rate,
    decimal NetAmount,
    decimal VatAmount);

public record PageContent(
    string Html,
    string Css);

/// <summary>
/// Unlike VatReportDto, SubtractPreviousVatReports is nullable here, so a request may leave it
/// unset.
/// </summary>
public record SaveVatReportDto(
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool? SubtractPreviousVatReports);

public record ExportVatReportDto(
    string XmlValue);

public record VatReporXmltDto(
    DateOnly DateFrom,
    DateOnly DateUntil,
    string Xml);
