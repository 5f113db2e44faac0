namespace Obbenix.Fa.Vats.Application.Application.Common.Contracts;

/// <summary>
/// Marks requests that UnitOfWorkBehaviour runs in one database transaction with their domain
/// events and bulk saves.
/// </summary>
public interface ITransactionalCommand
{
}
