/*
 * Plain exception that carries only a message and no gRPC status code.
 */
namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

public class CockpitColumnException(string message) : Exception(message);
