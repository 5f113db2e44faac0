/*
 * Result of QrBillParser: the header fields, parties, amount, reference and optional trailing data
 * of one QR bill text.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

public class QrBill
{
    public string? QrType { get; set; }
    public string? Version { get; set; }
    public string? CodingType { get; set; }

    public string? Account { get; set; }

    public Party? Creditor { get; set; }
    public Party? UltimateCreditor { get; set; }

    public decimal? Amount { get; set; }
    public string? Currency { get; set; }

    public Party? UltimateDebtor { get; set; }

    public ReferenceType ReferenceType { get; set; }
    public string? Reference { get; set; }
    public string? UnstructuredMessage { get; set; }

    /// <summary>
    /// The raw billing line is kept next to its parsed form, which stays null when parsing fails or
    /// returns nothing.
    /// </summary>
    public string? BillingInformationString { get; set; }
    public BillingInformation? BillingInformation { get; set; }

    public string[]? AlternativeSchemes { get; set; }
}
