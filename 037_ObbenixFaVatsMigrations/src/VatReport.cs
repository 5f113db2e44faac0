using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Vats.Migrations
{
    /// <summary>
    /// Migration-side projection of a legacy VAT report covering one period;
    /// multi-VAT-rate reports surface separate <see cref="VatGroup"/> entries
    /// on the same record.
    /// </summary>
    public record VatReport(
        Guid LegacyReportId,
        DateOnly DateFrom,
        DateOnly DateUntil,
        DateTime GenerationDate,
        bool VatSimplified,
        bool VatPaymentBased,
        bool Reconciliation,
        IReadOnlyList<VatGroup> VatGroups);

    /// <summary>
    /// Per-VAT-rate aggregate row inside a <see cref="VatReport"/>.
    /// </summary>
    public record VatGroup(
        string Code,
        decimal Rate,
        decimal NetAmount,
        decimal VatAmount);
}
