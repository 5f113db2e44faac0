/*
 * Unsealed exception that reports the gRPC AlreadyExists status, the same code
 * AlreadyExistException uses.
 */
using Grpc.Core;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public class FavoritesContainsCockpitException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.AlreadyExists;
    
    public FavoritesContainsCockpitException(string message)
        : base(StatusCode, message) { }
}
