/*
 * Positional record giving one VAT rate's start date, rate, quote and input-tax flag.
 */
using System;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyVatRateDto(
    DateOnly DateFrom,
    decimal Rate,
    decimal Quote,
    bool InputTax);
