using Obbenix.Fa.BuildingBlocks.Application.Behaviour;

namespace Obbenix.Fa.LegacyServer.Module.Application.Behaviour;

/// <summary>
/// Supplies the log source name to the shared exception logging.
/// </summary>
public class UnhandledExceptionBehaviour<TRequest, TResponse> : UnhandledExceptionBehaviourBase<TRequest, TResponse>
{
    public override string LogSource => "LegacyServer";

    public UnhandledExceptionBehaviour(Microsoft.Extensions.Logging.ILogger logger) : base(logger)
    {
    }
}
