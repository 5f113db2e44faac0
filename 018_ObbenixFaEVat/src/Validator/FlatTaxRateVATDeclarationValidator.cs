using FluentValidation;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Validator;

/// <summary> A flat tax rate vat declaration validator. </summary>
/// <remarks> </remarks>
public class FlatTaxRateVATDeclarationValidator : VATDeclarationValidator<FlatTaxRateVATDeclaration>
{
    /// <summary> Initializes a new instance of the <see cref="FlatTaxRateVATDeclarationValidator"/> class. </summary>
    /// <remarks> </remarks>
    /// <param name="localizer"> The localizer.</param>
    public FlatTaxRateVATDeclarationValidator(ILocalizer localizer) : base(localizer)
    {
        // The nested rules run only when the method block is present, which keeps their lambdas
        // from reading a null.
        RuleFor(x => x.FlatTaxRateMethod).NotNull().DependentRules(() =>
        {
            // A null or empty supplies list is allowed; only supplied entries are checked.
            When(x => x.FlatTaxRateMethod.SuppliesPerTaxRate != null && x.FlatTaxRateMethod.SuppliesPerTaxRate.Length > 0, () =>
            {
                // Every entry needs an activity that is not just whitespace; one blank entry fails
                // the whole list.
                RuleFor(x => x.FlatTaxRateMethod.SuppliesPerTaxRate).Must(x => (x ?? [])
                     .All(s => !string.IsNullOrWhiteSpace(s.Activity)));
            });

        });
    }
}
