/*
 * Immutable records for VAT rates and for VAT groups, which collect integer VAT ids under a code
 * and are grouped by start date.
 */
namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public record VatRate(DateOnly DateFrom, decimal Rate, decimal Quote, bool InputTax)
{
    public static VatRate Unknown { get; } = new(DateOnly.MinValue, 0, 0, false);
}

public record VatGroup(string Code, string Description, IReadOnlyList<int> VatIds, string ActivityId = "");

public record VatGroupPeriod(DateOnly DateFrom, IReadOnlyList<VatGroup> VatGroups);
