/*
 * Net-rate method whose per-rate supply lines hold only a rate and a turnover.
 */
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class NetTaxRateMethod : TaxRateMethod<TurnoverTaxRate>
{
    public NetTaxRateMethod()
    {
    }
}
