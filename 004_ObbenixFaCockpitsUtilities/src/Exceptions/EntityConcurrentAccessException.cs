/*
 * Exception mapped to the gRPC Unavailable status. Its constructors take no message, a message, or
 * a message wrapping an inner exception, and each passes that code to CockpitException.
 */
using System;
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public sealed class EntityConcurrentAccessException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.Unavailable;

    public EntityConcurrentAccessException() : base(StatusCode)
    {
    }
    
    public EntityConcurrentAccessException(string message)
        : base(StatusCode, message) { }

    public EntityConcurrentAccessException(string message, Exception innerException)
        : base(StatusCode, message, innerException) { }
}
