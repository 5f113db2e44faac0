/*
 * Gives rate-based methods a shared shape: T is the per-rate supply line type, acquisition tax
 * uses plain pairs, and three totals follow.
 */
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public abstract class TaxRateMethod<T>
{
    protected TaxRateMethod()
    {
    }

    public T[] SuppliesPerTaxRate { get; set; } = null!;

    public TurnoverTaxRate[] AcquisitionTax { get; set; } = null!;

    public decimal CompensationExport { get; set; }

    public decimal DeemedInputTaxDeduction { get; set; }

    public decimal MarginTaxation { get; set; }
}
