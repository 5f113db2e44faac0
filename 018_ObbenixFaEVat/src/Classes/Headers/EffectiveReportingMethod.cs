/*
 * Holds the effective reporting method section. The constructor sets GrossOrNet to 1, the supply
 * and acquisition arrays stay null until they are filled, and the remaining input tax figures
 * default to zero.
 */
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class EffectiveReportingMethod
{
    public EffectiveReportingMethod()
    {
        GrossOrNet = 1;
    }

    public int GrossOrNet { get; set; }

    public decimal Opted { get; set; }

    public TurnoverTaxRate[] SuppliesPerTaxRate { get; set; } = null!;

    public TurnoverTaxRate[] AcquisitionTax { get; set; } = null!;

    public decimal InputTaxMaterialAndServices { get; set; }

    public decimal InputTaxInvestments { get; set; }

    public decimal SubsequentInputTaxDeduction { get; set; }

    public decimal InputTaxCorrections { get; set; }

    public decimal InputTaxReductions { get; set; }
}
