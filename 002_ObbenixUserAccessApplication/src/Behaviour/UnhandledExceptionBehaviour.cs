using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Behaviour;

namespace Obbenix.UserAccess.Application.Behaviour;

/// <summary>
/// Shared exception logging, tagged with the "UserAccess" source.
/// </summary>
public class UnhandledExceptionBehaviour<TRequest, TResponse> : UnhandledExceptionBehaviourBase<TRequest, TResponse>
{
    public override string LogSource => "UserAccess";

    public UnhandledExceptionBehaviour(ILogger logger) : base(logger) { }
}
