/*
 * Holds a supply line with activity text, tax rate and turnover, which flat-rate declarations use.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class ActivityTurnoverTaxRate
{
    public string Activity { get; set; } = null!;

    public decimal TaxRate { get; set; }

    public decimal Turnover { get; set; }
}
