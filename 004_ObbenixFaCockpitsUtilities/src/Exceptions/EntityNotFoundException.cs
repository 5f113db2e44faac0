/*
 * Exception mapped to gRPC NotFound. ExceptionBuilder creates it for EntityNotFoundException,
 * which is the case Throw.IfEntityNull uses.
 */
using Grpc.Core;
using System;

namespace Obbenix.Fa.Cockpits.Utilities.Exceptions;

[Serializable]
public sealed class EntityNotFoundException : CockpitException
{
    public new const StatusCode StatusCode = Grpc.Core.StatusCode.NotFound;

    public EntityNotFoundException(string message)
        : base(StatusCode, message) { }
}
