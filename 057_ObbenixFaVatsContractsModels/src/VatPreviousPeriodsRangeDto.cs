/*
 * Record holding just a start and an end date; two instances are equal when both dates match.
 */
namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatPreviousPeriodsRangeDto(
    DateOnly DateFrom,
    DateOnly DateUntil);
