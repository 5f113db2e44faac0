/*
 * Declares a simple-rate VAT return. The constructor creates its SimpleTaxRateMethod section,
 * serialized third. GetValidator returns a new SimpleTaxRateVATDeclarationValidator for the given
 * localizer. Unlike the flat and net declarations, it derives directly from VATDeclaration.
 */
using FluentValidation;
using System.Xml.Serialization;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Classes;

public class SimpleTaxRateVATDeclaration : VATDeclaration
{
    public SimpleTaxRateVATDeclaration()
    {
        SimpleTaxRateMethod = new SimpleTaxRateMethod();
    }

    [XmlElement(Order = 3)] public SimpleTaxRateMethod SimpleTaxRateMethod { get; set; }

    protected override IValidator GetValidator(ILocalizer localizer)
    {
        return new SimpleTaxRateVATDeclarationValidator(localizer);
    }
}
