/*
 * Pairs a string Id with one LegacyLocalizationValueDto in an immutable record.
 */
namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record LegacyLocalizationStringDto(
        string Id,
        LegacyLocalizationValueDto Value
    );
}
