/*
 * Exception mapped to gRPC InvalidArgument, which ExceptionBuilder produces for the null and
 * blank-value guards in Throw.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public sealed class NullValueException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.InvalidArgument;

    public NullValueException(string message)
        : base(StatusCode, message) { }
}
