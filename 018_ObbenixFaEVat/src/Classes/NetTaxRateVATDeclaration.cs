/*
 * Declares a net-rate VAT return by binding NetTaxRateMethod, its validator and plain
 * rate-and-turnover lines to the generic tax-rate base.
 */
using FluentValidation;
using System.Xml.Serialization;
using Obbenix.Fa.EVat.Classes.CommonTypes;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Transformation;
using Obbenix.Fa.EVat.Validator;

namespace Obbenix.Fa.EVat.Classes;

public class
    NetTaxRateVATDeclaration : TaxRateVATDeclaration<NetTaxRateMethod, NetTaxRateVATDeclarationValidator, TurnoverTaxRate>
{
    /// <summary>
    /// The base constructor replaces this initializer's object through SetMethod, so that object
    /// does not survive construction.
    /// </summary>
    [XmlElement(Order = 3)] public NetTaxRateMethod NetTaxRateMethod { get; set; } = new();

    public override NetTaxRateMethod GetMethod()
    {
        return NetTaxRateMethod;
    }

    public override TurnoverTaxRate CreateTurnover(VatGroup group, decimal amount)
    {
        // Drops the group's description, so only the rate and the amount reach the line.
        return new TurnoverTaxRate { TaxRate = group.Rate, Turnover = amount };
    }

    protected override void SetMethod(NetTaxRateMethod method)
    {
        NetTaxRateMethod = method;
    }
}
