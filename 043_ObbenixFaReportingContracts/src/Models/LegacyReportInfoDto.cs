/*
 * Immutable record of a Guid id, name, integer Type and favorite flag.
 */
using System;

namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record LegacyReportInfoDto(
        Guid Id,
        string Name,
        int Type,
        bool IsFavorite
    );
}
