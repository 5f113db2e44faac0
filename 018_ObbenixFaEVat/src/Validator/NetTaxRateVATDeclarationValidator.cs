using FluentValidation;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Validator;

/// <summary> A net tax rate vat declaration validator. </summary>
/// <remarks> </remarks>
public class NetTaxRateVATDeclarationValidator : VATDeclarationValidator<NetTaxRateVATDeclaration>
{
    /// <summary> Initializes a new instance of the <see cref="NetTaxRateVATDeclarationValidator"/> class. </summary>
    /// <remarks> </remarks>
    /// <param name="localizer"> The localizer.</param>
    public NetTaxRateVATDeclarationValidator(ILocalizer localizer) : base(localizer)
    {
        // Only the presence of the method block is checked for this kind of return.
        RuleFor(x => x.NetTaxRateMethod).NotNull();
    }
}
