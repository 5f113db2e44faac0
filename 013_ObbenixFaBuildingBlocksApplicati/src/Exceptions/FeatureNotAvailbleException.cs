/*
 * Signals an unavailable feature and carries only the given message.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Exceptions;

public class FeatureNotAvailbleException(string message) : ObbenixBaseException(message)
{
}
