/*
 * Fills the simple-rate section. Supplies are merged per activity and rate, acquisitions are
 * listed one entry per group, and input-tax corrections are the summed tax amount of code 415.
 */
using System.Linq;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Transformation;

public class SimpleTaxRateVATDeclarationBuilder : VATDeclarationBuilder<SimpleTaxRateVATDeclaration>
{
    protected override void OnFillDeclaration(SimpleTaxRateVATDeclaration declaration, IEnumerable<VatGroup> groups)
    {
        // Zero filtering runs per group before merging, and rounding runs after summing. For
        // example, activity A at one rate with nets 100.004 and 50.004 sums to 150.008 and is
        // reported as 150.01. Members of +10.00 and -10.00 still produce an entry with turnover 0.
        declaration.SimpleTaxRateMethod.SuppliesPerTaxRate = groups
            .Where(g => g.Code >= 300 && g.Code <= 379)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .GroupBy(g => new { g.ActivityId, g.Rate })
            .Select(g => new ActivityIdTurnoverTaxRate()
            {
                ActivityID = g.Key.ActivityId,
                TaxRate = g.Key.Rate,
                Turnover = GetRoundedAmount(g.Sum(x => x.NetAmount))
            })
            .ToArray();

        declaration.SimpleTaxRateMethod.AcquisitionTax = groups
            .Where(g => g.Code >= 380 && g.Code <= 389)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .Select(g => new TurnoverTaxRate()
            {
                TaxRate = g.Rate,
                Turnover = GetRoundedAmount(g.NetAmount)
            })
            .ToArray();

        declaration.SimpleTaxRateMethod.InputTaxCorrections = GetAmount(groups, 415, false);
    }
}
