/*
 * Has the same shape as the deemed deduction entry: a turnover and a margin, each with its rate.
 */
namespace Obbenix.Fa.EVat.Classes.CommonTypes;

public class VerificationMarginTaxation
{
    public TurnoverTaxRate TurnoverAndTaxRate { get; set; } = null!;

    public TurnoverTaxRate MarginAndTaxRate { get; set; } = null!;
}
