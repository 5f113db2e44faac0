/*
 * Not-found exception with the standard constructors plus one that formats a name and a key, so
 * ("Order", 42) gives "Entity 'Order' (42) was not found.".
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class NotFoundException : ObbenixBaseException
{
    public NotFoundException()
    {
    }

    public NotFoundException(string? message) : base(message)
    {
    }

    public NotFoundException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
    public NotFoundException(string name, object key)
        : base($"Entity '{name}' ({key}) was not found.")
    {
    }
}
