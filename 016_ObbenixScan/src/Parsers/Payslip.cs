/*
 * Payslip fields that PayslipParser copies from a validated PayslipNumber; Amount may be null.
 */
namespace Obbenix.Scan.Parsers;

public class Payslip
{
    public decimal? Amount { get; set; }

    public string Currency { get; set; } = null!;

    public string ReferenceNumber { get; set; } = null!;

    public string PartyNumber { get; set; } = null!;

    public string UniquePartyNumber { get; set; } = null!;
}
