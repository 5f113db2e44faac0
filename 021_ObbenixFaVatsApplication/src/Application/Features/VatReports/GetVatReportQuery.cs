/*
 * Immutable records carrying a generated VAT report: its period, calculation flags, per-group net
 * and VAT totals, rendered HTML with CSS, and which actions are permitted.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

public record VatReportDto(
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool PaymentBased,
    bool Simplified,
    IReadOnlyList<VatGroupAmount> GroupAmounts,
    PageContent PageContent,
    Guid? TransactionId,
    bool IsLocked,
    bool CanLock,
    bool CanUnlock,
    bool CanExport,
    bool CanDelete,
    bool SubtractPreviousVatReports = false,
    bool IsReconciliation = false,
    bool IsEmpty = false,
    DateTime? GenerationDate = null);

/// <summary>
/// One VAT group's totals: its code, rate, and the net and VAT amounts.
/// </summary>
public record VatGroupAmount(string Code, decimal Rate, decimal NetAmount, decimal VatAmount);

public record PageContent(string Html, string Css);
