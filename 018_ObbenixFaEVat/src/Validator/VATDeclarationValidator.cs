/*
 * FluentValidation rules shared by declaration validators, pairing each localized UID message with
 * its key as error code. They mirror what the builders produce, so the UID pattern and the
 * submission and reporting ranges match the base builder's output.
 */
using FluentValidation;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;

namespace Obbenix.Fa.EVat.Validator;

public abstract class VATDeclarationValidator<T> : AbstractValidator<T> where T : VATDeclaration
{
    public VATDeclarationValidator(ILocalizer localizer)
    {
        RuleFor(x => x.GeneralInformation).NotNull();
        // Uses the same pattern as UidNormalizer, so a UID set by the builder passes unless it was
        // changed afterwards.
        RuleFor(x => x.GeneralInformation.Uid).NotEmpty().WithMessage(_ => localizer.Localize("Xml.Export.Uid.Empty")).WithErrorCode("Xml.Export.Uid.Empty").Matches("^CHE[1-9][0-9]{8}$").WithMessage(_ => localizer.Localize("Xml.Export.Uid.Invalid")).WithErrorCode("Xml.Export.Uid.Invalid");
        RuleFor(x => x.GeneralInformation.OrganisationName).Token(255);
        RuleFor(x => x.GeneralInformation.TypeOfSubmission).InclusiveBetween(1, 3);
        RuleFor(x => x.GeneralInformation.FormOfReporting).InclusiveBetween(1, 2);
        RuleFor(x => x.GeneralInformation.BusinessReferenceId).Token(50);
        RuleFor(x => x.TurnoverComputation).NotNull();
        // Applies whenever a VariousDeduction object exists, so its description must be non-blank
        // even when the deduction amount is zero.
        RuleFor(x => x.TurnoverComputation.VariousDeduction).Must(x => !string.IsNullOrWhiteSpace(x.DescriptionVariousDeduction)).When(x => x.TurnoverComputation.VariousDeduction != null);
    }
}
