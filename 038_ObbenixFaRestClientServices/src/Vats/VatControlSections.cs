using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

// The sections of a VAT control as the server sends them (the client's copies of the server
// contracts); amounts use the client's Amounts record from VatControlDto.cs.

/// <summary>
/// Sales tax section of the VAT return.
/// </summary>
public record SalesTaxSectionDto(
    string Name,
    string TotalCaption,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// Input tax section with its four sub-groups.
/// </summary>
public record InputTaxSectionDto(
    string Name,
    string TotalCaption,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    VatSubGroup MaterialAndServiceCostsSection,
    VatSubGroup OperatingExpensesSection,
    VatSubGroup AdjustmentsAndReductionsSection,
    VatSubGroup NoCategorySection,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// Acquisition tax section.
/// </summary>
public record AcquisitionTaxSectionDto(
    string Name,
    string TotalCaption,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// Accounts with postings that carry no VAT code.
/// </summary>
public record NoVatSectionDto(
    string Name,
    string TotalCaption,
    string ItemCaption,
    Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// A sub-group of the input tax section; only visible ones are shown.
/// </summary>
public record VatSubGroup(
    string Name,
    string TotalCaption,
    VatControlVisibilityState State,
    Amounts TotalAmounts,
    IReadOnlyList<VatSummary> VatAmounts,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// The amounts of one VAT code with the accounts booked on it.
/// </summary>
public record VatSummary(
    int Id,
    string Code,
    string Description,
    Amounts TotalAmounts,
    IReadOnlyList<AccountSummary> AccountSummaries,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);

/// <summary>
/// The amounts of one account under a VAT code, with its control messages.
/// </summary>
public record AccountSummary(
    int id,
    string Code,
    string Name,
    decimal Rate,
    decimal Quote,
    Amounts Amounts,
    IReadOnlyList<VatControlMessage> Messages,
    bool HasHighlightedErrors,
    bool HasHighlightedWarnings);
