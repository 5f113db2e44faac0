/*
 * Not-found exception whose only constructor passes a message to the base.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class EntityNotFoundException : ObbenixBaseException
{
    public EntityNotFoundException(string message) : base(message)
    {
    }
}
