/*
 * Reuses the shared unhandled-exception pipeline behaviour, supplying only the logger and a
 * LogSource of "Reporting".
 */
using Obbenix.Fa.BuildingBlocks.Application.Behaviour;
using Microsoft.Extensions.Logging;

namespace Obbenix.Reporting.Application.Behaviour;

public class UnhandledExceptionBehaviour<TRequest, TResponse> : UnhandledExceptionBehaviourBase<TRequest, TResponse> {
	public override string LogSource => "Reporting";

	public UnhandledExceptionBehaviour(ILogger logger) : base(logger) { }
}
