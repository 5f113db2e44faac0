/*
 * Simple-rate method section with its own shape, separate from the TaxRateMethod family; its
 * supply lines carry activity IDs.
 */
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class SimpleTaxRateMethod
{
    public ActivityIdTurnoverTaxRate[] SuppliesPerTaxRate { get; set; } = null!;

    public TurnoverTaxRate[] AcquisitionTax { get; set; } = null!;

    public decimal InputTaxCorrections { get; set; }
}
