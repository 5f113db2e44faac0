/*
 * One numbered VAT period with its DateRange, last submission date, year, names and reconciliation
 * flag.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatDateRange(
    int Number,
    DateRange DateRange,
    DateOnly LastSubmissionDate,
    bool IsReconciliation,
    int Year,
    string Name,
    string ShortName);
