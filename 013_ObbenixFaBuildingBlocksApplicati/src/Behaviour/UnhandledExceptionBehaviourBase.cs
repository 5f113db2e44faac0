/*
 * MediatR pipeline step that logs any exception thrown further down the pipeline and rethrows it.
 * Subclasses override LogSource to prefix the messages.
 */
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace Obbenix.Fa.BuildingBlocks.Application.Behaviour;

/// <summary>
/// Base-Behaviour für Pipelines.
/// </summary>
public class UnhandledExceptionBehaviourBase<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
    private readonly ILogger _logger;
    public virtual string LogSource => "[BaseModule]";

    public UnhandledExceptionBehaviourBase(ILogger logger)
    {
        _logger = logger;
    }

    public virtual async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        try
        {
            return await next.Invoke(cancellationToken);
        }
        catch (Exception e)
        {
            var rName = typeof(TRequest).Name;
            // The request is written through its ToString.
            var message = $"{this.LogSource} Request: {e.GetType().Name} for request {rName} '{request}'";
            var innerLogTraceNeeded = _logger.IsEnabled(LogLevel.Trace);
            // An ObbenixBaseException with Trace logging off is logged as two plain messages
            // without a stack trace. Anything else is logged with the exception object.
            if (e is ObbenixBaseException obbenixException && !innerLogTraceNeeded)
            {
                _logger.LogError(message);
                _logger.LogError(obbenixException.Message);
            }
            else
            {
                _logger.LogError(e, message);   
            }

            // A bare throw keeps the original stack trace for callers.
            throw;
        }
    }
}
