/*
 * Immutable data for one saved VAT report (its id, date bounds and flags), from which
 * VatFilingPeriod.CreateSaved copies the id, linked transaction, paid flag and empty flag.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public record SavedVatReportInfo(
    Guid VatReportId,
    DateOnly DateFrom,
    DateOnly DateUntil,
    bool IsReconciliation,
    bool PaymentBased,
    bool Simplified,
    bool IsEmpty = false,
    bool IsLinkedInvoicePaid = false,
    Guid? LinkedTransactionId = null,
    bool SubtractPreviousVatReports = false,
    DateTime GenerationDate = default);
