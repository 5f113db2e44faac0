/*
 * Abstract root of the declaration variants. It builds the general, turnover and other-funds
 * sections and fixes their XML element order at 1, 2, 4 and 5. A subclass's method section at
 * order 3 therefore falls between turnover and payable tax. Validation runs through a
 * FluentValidation validator that the subclass supplies.
 */
using FluentValidation;
using System.Xml.Serialization;
using Obbenix.Fa.EVat.Classes.CommonTypes;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Validator;
using Obbenix.Fa.EVat.XML;

namespace Obbenix.Fa.EVat.Classes;

[VatXml(Namespace = "http://www.ech.ch/xmlns/eCH-0217/2", Prefix = "eCH-0217")]
public abstract class VATDeclaration
{
    public VATDeclaration()
    {
        GeneralInformation = new GeneralInformation();
        TurnoverComputation = new TurnoverComputation();
        OtherFlowsOfFunds = new OtherFlowsOfFunds();
    }

    [XmlElement(Order = 1)] public GeneralInformation GeneralInformation { get; set; }

    [XmlElement(Order = 2)] public TurnoverComputation TurnoverComputation { get; set; }

    [XmlElement(Order = 4)] public decimal PayableTax { get; set; }

    [XmlElement(Order = 5)] public OtherFlowsOfFunds OtherFlowsOfFunds { get; set; }

    public FluentValidation.Results.ValidationResult Validate(ILocalizer localizer)
    {
        var context = new ValidationContext<object>(this);
        // The validator is non-generic, so the declaration is wrapped in an object-typed context;
        // GetValidator is called anew on every Validate.
        return GetValidator(localizer).Validate(context);
    }

    protected abstract IValidator GetValidator(ILocalizer localizer);
}
