using Obbenix.Fa.BuildingBlocks.Application.Behaviour;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;

/// <summary>
/// Supplies the log source name to the shared exception logging.
/// </summary>
public class UnhandledExceptionBehaviour<TRequest, TResponse> : UnhandledExceptionBehaviourBase<TRequest, TResponse>
{
    public override string LogSource => "Cockpits";

    public UnhandledExceptionBehaviour(Microsoft.Extensions.Logging.ILogger logger) : base(logger)
    {
    }
}
