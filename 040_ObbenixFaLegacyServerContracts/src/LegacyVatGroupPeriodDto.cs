/*
 * An immutable record that pairs a period start date with the VAT groups for that period.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyVatGroupPeriodDto(
    DateOnly DateFrom,
    IReadOnlyList<LegacyVatGroupDto> VatGroups
);
