/*
 * Flat-rate method whose per-rate supply lines carry an activity text.
 */
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class FlatTaxRateMethod : TaxRateMethod<ActivityTurnoverTaxRate>
{
    public FlatTaxRateMethod()
    {
    }
}
