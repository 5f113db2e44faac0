using FluentValidation;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Validator;

/// <summary> A simple tax rate vat declaration validator. </summary>
/// <remarks> </remarks>
public class SimpleTaxRateVATDeclarationValidator : VATDeclarationValidator<SimpleTaxRateVATDeclaration>
{
    /// <summary> Initializes a new instance of the <see cref="SimpleTaxRateVATDeclarationValidator"/> class. </summary>
    /// <remarks> </remarks>
    /// <param name="localizer"> The localizer.</param>
    public SimpleTaxRateVATDeclarationValidator(ILocalizer localizer) : base(localizer)
    {
        // The supplies check runs only when the method block exists, so it never reads through a
        // null method.
        RuleFor(x => x.SimpleTaxRateMethod).NotNull().DependentRules(() =>
        {
            // An empty or missing supplies list passes; rules apply only to entries that exist.
            When(x => x.SimpleTaxRateMethod.SuppliesPerTaxRate != null && x.SimpleTaxRateMethod.SuppliesPerTaxRate.Length > 0, () =>
            {
                // Each activity ID must be exactly five digits, "01234" passing and "1234" or
                // "0123A" failing; any bad entry yields the single localized error.
                RuleFor(x => x.SimpleTaxRateMethod.SuppliesPerTaxRate)
              .Must(x => (x ?? [])
                  .All(s => !string.IsNullOrWhiteSpace(s.ActivityID) && s.ActivityID.All(char.IsDigit) && s.ActivityID.Length == 5))
              .WithMessage(x => localizer.Localize("Xml.Export.ActivityId.Empty"))
              .WithErrorCode("Xml.Export.ActivityId.Empty");
            });
        });
    }
}
