/*
 * Wraps a free-form invoice number, and Of maps null or blank input to Empty.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record FreeInvoiceNumber
{
    public static FreeInvoiceNumber Empty => new(string.Empty);

    public string Value { get; init; }

    /// <summary>
    /// Compares by value with Empty, so new("") is empty but new("  ") is not, because only Of
    /// trims blank input.
    /// </summary>
    public bool IsEmpty => this == Empty;

    public FreeInvoiceNumber(string Value)
    {
        this.Value = Value;
    }

    public static FreeInvoiceNumber Of(string value)
    {
        if(!string.IsNullOrWhiteSpace(value))
            return new(value);
        else
            return Empty;
    }

    public void Deconstruct(out string Value) => Value = this.Value;
}
