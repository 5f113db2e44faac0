/*
 * Links a VAT rate and type to the date it applies from.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record VatDefinitionRate(Date DateFrom, VatRate VatRate, VatType Type);
