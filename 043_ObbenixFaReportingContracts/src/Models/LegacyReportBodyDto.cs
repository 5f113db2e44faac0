/*
 * Bundles a byte array with a read-only list; equality compares both by reference.
 */
using System.Collections.Generic;

namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record LegacyReportBodyDto(
        byte[] Data,
        IReadOnlyList<LegacyLocalizationStringDto> LocalizationStrings
    );
}
