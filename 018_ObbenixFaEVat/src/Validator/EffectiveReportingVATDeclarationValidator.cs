using FluentValidation;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Validator;

/// <summary> An effective reporting vat declaration validator. </summary>
/// <remarks> </remarks>
public class EffectiveReportingVATDeclarationValidator : VATDeclarationValidator<EffectiveReportingVATDeclaration>
{
    /// <summary> Initializes a new instance of the <see cref="EffectiveReportingVATDeclarationValidator"/> class. </summary>
    /// <remarks> </remarks>
    /// <param name="localizer"> The localizer.</param>
    public EffectiveReportingVATDeclarationValidator(ILocalizer localizer) : base(localizer)
    {
        // The method block must be present; a missing one fails validation here.
        RuleFor(x => x.EffectiveReportingMethod).NotNull();
        // Only 1 and 2 are accepted; 0 or 3 fail.
        RuleFor(x => x.EffectiveReportingMethod.GrossOrNet).InclusiveBetween(1, 2);
    }
}
