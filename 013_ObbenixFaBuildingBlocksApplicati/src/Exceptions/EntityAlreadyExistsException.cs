/*
 * Thrown when an entity already exists; the message goes straight to the base.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class EntityAlreadyExistsException(string message) : ObbenixBaseException(message) 
{
}
