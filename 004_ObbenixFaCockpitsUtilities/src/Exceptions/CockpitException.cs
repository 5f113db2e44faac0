/*
 * Abstract base for exceptions that carry a gRPC status in Code. Each constructor sets Code after
 * the message and inner exception are handed to Exception.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public abstract class CockpitException : Exception
{
    public StatusCode Code { get; set; }

    protected CockpitException(StatusCode code) { Code = code; }

    protected CockpitException(StatusCode code, string message)
        : base(message) { Code = code; }

    protected CockpitException(StatusCode code, string message, Exception innerException)
        : base(message, innerException) { Code = code; }
}
