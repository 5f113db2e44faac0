/*
 * Positional record pairing a VAT code and description with its dated rates.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyVatDto(
    int Id,
    string Code,
    string Description,
    IReadOnlyList<LegacyVatRateDto> Rates);
