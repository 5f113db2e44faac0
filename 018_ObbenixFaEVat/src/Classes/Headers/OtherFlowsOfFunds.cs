/*
 * Holds subsidies and donations amounts, both zero on a new instance.
 */
namespace Obbenix.Fa.EVat.Classes.Headers;

public class OtherFlowsOfFunds
{
    public decimal Subsidies { get; set; }

    public decimal Donations { get; set; }
}
