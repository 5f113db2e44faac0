/*
 * Fills the effective-reporting section of a declaration from VAT groups after the base builder
 * has filled the shared sections. Supply and acquisition groups each become one entry with their
 * rate and rounded net amount. Code 205 is summed from net amounts, and the input-tax codes are
 * summed from tax amounts.
 */
using System.Linq;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Transformation;

public class EffectiveReportingVATDeclarationBuilder : VATDeclarationBuilder<EffectiveReportingVATDeclaration>
{
    protected override void OnFillDeclaration(EffectiveReportingVATDeclaration declaration, IEnumerable<VatGroup> groups)
    {
        declaration.EffectiveReportingMethod.Opted = GetAmount(groups, 205);
        // Each group in codes 300 to 379 gives its own entry, even when two groups share a rate; a
        // net of 0.004 rounds to zero and is dropped, while 0.005 rounds to 0.01 and is kept.
        declaration.EffectiveReportingMethod.SuppliesPerTaxRate = groups
            .Where(g => g.Code >= 300 && g.Code <= 379)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .Select(g => new TurnoverTaxRate()
            {
                TaxRate = g.Rate,
                Turnover = GetRoundedAmount(g.NetAmount)
            })
            .ToArray();

        declaration.EffectiveReportingMethod.AcquisitionTax = groups
            .Where(g => g.Code >= 380 && g.Code <= 389)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .Select(g => new TurnoverTaxRate()
            {
                TaxRate = g.Rate,
                Turnover = GetRoundedAmount(g.NetAmount)
            })
            .ToArray();

        // Passing false makes these lines sum Amount instead of NetAmount, so they carry tax
        // rather than turnover.
        declaration.EffectiveReportingMethod.InputTaxMaterialAndServices = GetAmount(groups, 400, false);
        declaration.EffectiveReportingMethod.InputTaxInvestments = GetAmount(groups, 405, false);
        declaration.EffectiveReportingMethod.SubsequentInputTaxDeduction = GetAmount(groups, 410, false);
        declaration.EffectiveReportingMethod.InputTaxCorrections = GetAmount(groups, 415, false);
        declaration.EffectiveReportingMethod.InputTaxReductions = GetAmount(groups, 420, false);
    }
}
