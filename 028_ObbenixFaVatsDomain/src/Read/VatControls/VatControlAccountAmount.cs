/*
 * Immutable record holding one account's VAT control amount, dates, VAT rate, messages and
 * highlight flags.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.VatControls;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

/// <summary>
/// Record equality compares Messages by list reference, not element by element.
/// </summary>
public record VatControlAccountAmount(
    Account Account,
    Date Date,
    Date ModifyDate,
    VatRate VatRate,
    VatControlAmount Amount,
    IReadOnlyList<VatControlMessageType> Messages,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings
);
