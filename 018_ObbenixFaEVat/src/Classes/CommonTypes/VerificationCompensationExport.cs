/*
 * Records one invoice behind an export compensation: its number, date, service type, tax rate and
 * turnover.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class VerificationCompensationExport
{
    public string InvoiceNumber { get; set; } = null!;

    public DateTime InvoiceDate { get; set; }

    public string TypeOfService { get; set; } = null!;

    public decimal TaxRate { get; set; }

    public decimal Turnover { get; set; }
}
