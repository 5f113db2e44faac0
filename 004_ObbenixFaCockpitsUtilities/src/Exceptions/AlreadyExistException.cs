/*
 * Exception that carries the gRPC AlreadyExists status code into the shared CockpitException base.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public sealed class AlreadyExistException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.AlreadyExists;
    
    public AlreadyExistException(string message)
        : base(StatusCode, message) { }
}
