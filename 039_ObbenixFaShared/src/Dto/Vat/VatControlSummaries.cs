namespace Obbenix.Fa.Shared.Dto.Vat;

/// <summary>
/// Net, VAT and calculated VAT amounts of a VAT control row, with the difference to be settled.
/// </summary>
public record Amounts(decimal NetAmount, decimal VatAmount, decimal CalculatedVatAmount, decimal VatAmountDifference);

/// <summary>
/// Net and VAT amounts of a VAT control total.
/// </summary>
public record TotalAmounts(decimal NetAmount, decimal VatAmount);

/// <summary>
/// One account under a VAT code in the VAT control, with its rate, quote, amounts and messages.
/// </summary>
public record AccountSummary(int id,
    string Code,
    string Name,
    decimal Rate,
    decimal Quote,
    Amounts Amounts,
    IReadOnlyList<VatControlMessage> Messages,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// One VAT code in the VAT control with its total and its accounts.
/// </summary>
public record VatSummary(int Id,
    string Code,
    string Description,
    Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// A subgroup of a VAT control section (e.g. the input tax categories) with its VAT codes.
/// </summary>
public record VatSubGroup(string Name,
    string TotalCaption,
    VatControlVisibilityState State,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
