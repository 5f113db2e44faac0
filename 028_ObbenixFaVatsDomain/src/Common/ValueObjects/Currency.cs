/*
 * Wraps a currency code as a value-equal record, and Of maps a null, empty or whitespace code to
 * the shared Undefined instance.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record Currency
{
    public static readonly Currency Undefined = new("");

    public string Code { get; init; }

    public Currency(string Code) => this.Code = Code;

    public static Currency Of(string code)
    {
        if(!string.IsNullOrWhiteSpace(code))
            return new(code);
        else
            return Undefined;
    }

    public void Deconstruct(out string Code) => Code = this.Code;
}
