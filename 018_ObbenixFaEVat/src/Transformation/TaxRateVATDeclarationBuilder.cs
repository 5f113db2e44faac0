/*
 * Shared filler for the rate-based methods, parameterised by declaration, method section,
 * validator and turnover entry types. It gets the method section from the declaration and has the
 * declaration build each supply entry from a group and its rounded net. Acquisitions are listed as
 * rate and turnover pairs, and codes 470 and 471 are summed from net amounts.
 */
using System.Linq;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Classes.CommonTypes;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Transformation;

public class TaxRateVATDeclarationBuilder<TDeclaration, TMethod, TValidator, TTurnover> : VATDeclarationBuilder<TDeclaration>
    where TDeclaration : TaxRateVATDeclaration<TMethod, TValidator, TTurnover>, new()
    where TMethod : TaxRateMethod<TTurnover>, new()
    where TValidator : FluentValidation.IValidator
{
    protected override void OnFillDeclaration(TDeclaration declaration, IEnumerable<VatGroup> groups)
    {
        var method = declaration.GetMethod();

        // As in the other builders, codes 300 to 379 are supplies and groups whose net rounds to
        // zero are dropped; the declaration's CreateTurnover decides the TTurnover entry built for
        // each group.
        method.SuppliesPerTaxRate = groups
            .Where(g => g.Code >= 300 && g.Code <= 379)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .Select(g => declaration.CreateTurnover(g, GetRoundedAmount(g.NetAmount)))
            .ToArray();

        method.AcquisitionTax = groups
            .Where(g => g.Code >= 380 && g.Code <= 389)
            .Where(g => GetRoundedAmount(g.NetAmount) != decimal.Zero)
            .Select(g => new TurnoverTaxRate()
                {
                    TaxRate = g.Rate,
                    Turnover = GetRoundedAmount(g.NetAmount)
                })
            .ToArray();

        method.CompensationExport = GetAmount(groups, 470);
        method.DeemedInputTaxDeduction = GetAmount(groups, 471);
        method.MarginTaxation = GetAmount(groups, 471);
    }
}
