/*
 * Deletion flag record like ConfirmationState: Of(true) yields Deleted and Of(false) yields
 * NotDeleted.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;

public record DeletionState(bool Value)
{
    public static DeletionState Deleted => new DeletionState(true);

    public static DeletionState NotDeleted => new DeletionState(false);

    public static DeletionState Of(bool isDeleted) => isDeleted ? Deleted : NotDeleted;
}
