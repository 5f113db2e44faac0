/*
 * Fields that BillingInfoParser decodes from a QR bill's billing line; a field stays null when its
 * tag is absent, and a date field also when its date does not parse.
 */
namespace Obbenix.Scan.Parsers.QrBillData;

using System;

public class BillingInformation
{
    public string? BillNumber { get; set; }
    public DateTime? VaucherDate { get; set; }
    public string? CustomerReference { get; set; }
    public string? VatNumber { get; set; }
    public DateTime[]? VatDates { get; set; }
    public Vat[]? VatDetails { get; set; }
    public Vat[]? VatImportTax { get; set; }
    public Condition[]? Conditions { get; set; }
}
