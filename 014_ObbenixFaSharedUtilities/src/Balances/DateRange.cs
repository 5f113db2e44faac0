/*
 * Pairs a start and end Date; either may be a fiscal-year marker.
 */
namespace Obbenix.Fa.Shared.Utilities.Balances
{
    public record DateRange(Date DateFrom, Date DateUntil);
}
