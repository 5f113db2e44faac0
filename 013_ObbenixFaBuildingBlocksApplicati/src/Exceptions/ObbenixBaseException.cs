/*
 * Common base for this library's exceptions, so callers can catch them as one type; every
 * constructor passes straight to Exception.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class ObbenixBaseException : Exception
{
    public ObbenixBaseException()
    {
    }

    public ObbenixBaseException(string? message) : base(message)
    {
    }

    public ObbenixBaseException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
}
