/*
 * Immutable record holding four strings as positional properties De, En, Fr, It.
 */
namespace Obbenix.Fa.Reporting.Contracts.Models
{
    public record LegacyLocalizationValueDto(
        string De,
        string En,
        string Fr,
        string It
    );
}
