/*
 * Record wrapping a confirmation flag. Each static property builds a new instance, and record
 * equality compares the flag.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

public record ConfirmationState(bool Value)
{
    public static ConfirmationState Confitrmed => new ConfirmationState(true);

    public static ConfirmationState NotConfirmed => new ConfirmationState(false);

    public static ConfirmationState Of(bool isConfirmed) => isConfirmed ? Confitrmed : NotConfirmed;
}
