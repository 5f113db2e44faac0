/*
 * Generic base for rate-based declarations that ties a method type, a validator type and a supply
 * line type together.
 */
using FluentValidation;
using Obbenix.Fa.EVat.Classes.Headers;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Transformation;

namespace Obbenix.Fa.EVat.Classes;

public abstract class TaxRateVATDeclaration<TMethod, TValidator, TTurnover> : VATDeclaration
    where TMethod : TaxRateMethod<TTurnover>, new()
    where TValidator : IValidator
{
    public TaxRateVATDeclaration()
    {
        // This virtual call runs inside the base constructor: derived field initializers have
        // already run, but derived constructor bodies have not.
        SetMethod(new TMethod());
    }

    public abstract TMethod GetMethod();

    protected abstract void SetMethod(TMethod method);

    public abstract TTurnover CreateTurnover(VatGroup group, decimal amount);

    protected override IValidator GetValidator(ILocalizer localizer)
    {
        // TValidator needs a public constructor that takes one ILocalizer; otherwise
        // CreateInstance throws at runtime.
        return (IValidator)Activator.CreateInstance(typeof(TValidator), localizer)!;
    }
}
