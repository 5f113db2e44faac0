/*
 * Conflict exception in the ObbenixBaseException family; its three standard constructors pass
 * straight to the base.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class ConflictException : ObbenixBaseException
{
    public ConflictException()
    {
    }

    public ConflictException(string? message) : base(message)
    {
    }

    public ConflictException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
}
