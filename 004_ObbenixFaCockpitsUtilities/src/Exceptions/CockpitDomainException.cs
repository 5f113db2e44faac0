/*
 * Exception mapped to the gRPC Internal status. It offers three constructors: no message, a
 * message, or a message with an inner exception.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public sealed class CockpitDomainException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.Internal;

    public CockpitDomainException() : base(StatusCode) { }

    public CockpitDomainException(string message)
        : base(StatusCode, message) { }

    public CockpitDomainException(string message, Exception innerException)
        : base(StatusCode, message, innerException) { }
}
