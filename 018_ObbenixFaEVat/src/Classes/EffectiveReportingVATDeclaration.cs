/*
 * Declares a VAT return under the effective reporting method. The constructor creates its method
 * section, which is serialized as the third XML element. Validation uses an
 * EffectiveReportingVATDeclarationValidator, and a new one is built for each Validate call.
 */
using FluentValidation;
using System.Xml.Serialization;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Classes;

public class EffectiveReportingVATDeclaration : VATDeclaration
{
    public EffectiveReportingVATDeclaration()
    {
        EffectiveReportingMethod = new EffectiveReportingMethod();
    }

    [XmlElement(Order = 3)] public EffectiveReportingMethod EffectiveReportingMethod { get; set; }

    protected override IValidator GetValidator(ILocalizer localizer)
    {
        return new EffectiveReportingVATDeclarationValidator(localizer);
    }
}
