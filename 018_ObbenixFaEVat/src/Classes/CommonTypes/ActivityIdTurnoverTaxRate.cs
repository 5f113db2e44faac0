/*
 * Holds one supply line made of an activity ID, a tax rate and a turnover.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class ActivityIdTurnoverTaxRate
{
    public string ActivityID { get; set; } = null!;

    public decimal TaxRate { get; set; }

    public decimal Turnover { get; set; }
}
