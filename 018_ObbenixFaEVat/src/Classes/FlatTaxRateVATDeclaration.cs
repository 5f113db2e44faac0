/*
 * Declares a flat-rate VAT return by plugging FlatTaxRateMethod, its validator and activity supply
 * lines into the generic tax-rate base. The base constructor installs a fresh method section
 * through SetMethod, and that section is serialized as the third XML element.
 */
using FluentValidation;
using System.Xml.Serialization;
using Obbenix.Fa.EVat.Classes.CommonTypes;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Transformation;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Classes;

public class
    FlatTaxRateVATDeclaration : TaxRateVATDeclaration<FlatTaxRateMethod, FlatTaxRateVATDeclarationValidator,
    ActivityTurnoverTaxRate>
{
    /// <summary>
    /// This initializer runs first, but the base constructor then replaces the value through
    /// SetMethod, so the object kept after construction is the one the base created.
    /// </summary>
    [XmlElement(Order = 3)] public FlatTaxRateMethod FlatTaxRateMethod { get; set; } = new();

    public override ActivityTurnoverTaxRate CreateTurnover(VatGroup group, decimal amount)
    {
        // Activity is taken from the group's description, so each call turns one group and amount
        // into one activity line.
        return new ActivityTurnoverTaxRate { TaxRate = group.Rate, Turnover = amount, Activity = group.Description };
    }

    public override FlatTaxRateMethod GetMethod()
    {
        return FlatTaxRateMethod;
    }

    protected override void SetMethod(FlatTaxRateMethod method)
    {
        FlatTaxRateMethod = method;
    }
}
