/*
 * Exception mapped to gRPC Internal. Inside this namespace its name takes precedence over
 * System.InvalidOperationException.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public class InvalidOperationException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.Internal;

    public InvalidOperationException(string message)
        : base(StatusCode, message) { }
}
