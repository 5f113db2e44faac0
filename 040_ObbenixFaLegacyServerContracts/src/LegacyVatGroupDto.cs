/*
 * An immutable record for one VAT group, which refers to VAT entries by integer id.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.LegacyServer.Contracts;

public record LegacyVatGroupDto(
    string Code,
    string Description,
    IReadOnlyList<int> VatIds,
    string ActivityId
);
