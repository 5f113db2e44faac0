/*
 * Pairs a turnover with a tax rate; several methods use it for their per-rate arrays.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class TurnoverTaxRate
{
    public decimal TaxRate { get; set; }

    public decimal Turnover { get; set; }
}
