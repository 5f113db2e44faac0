/*
 * Immutable record holding one account's rate, quote, amounts and control messages; VatSummary
 * lists these per code.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public record AccountSummary(int id,
    string Code,
    string Name,
    decimal Rate,
    decimal Quote,
    Amounts Amounts,
    IReadOnlyList<VatControlMessage> Messages,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings
);
