/*
 * Wraps a modification DateTime, and MinValue gives an instance holding DateTime.MinValue.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record ModifyDate
{
    public DateTime Value { get; init; }

    public static ModifyDate MinValue => new(DateTime.MinValue);

    public ModifyDate(DateTime Value) => this.Value = Value;

    public void Deconstruct(out DateTime Value) => Value = this.Value;
}
