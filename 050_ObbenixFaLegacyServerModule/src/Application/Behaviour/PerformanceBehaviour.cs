using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Behaviour;

/// <summary>
/// Logs a warning when a request takes more than 500 ms, measured around the rest of the pipeline
/// including the handler.
/// </summary>
public class PerformanceBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
    private readonly Stopwatch _timer = new();
    private readonly ILogger _logger;
    private readonly IExecutionContextAccessor _executionContextAccessor;

    public PerformanceBehaviour(ILogger logger, IExecutionContextAccessor executionContextAccessor)
    {
        _logger = logger;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        _timer.Start();
        // The time covers the later behaviours and the handler. If next throws, nothing is logged.
        var response = await next(cancellationToken);
        _timer.Stop();

        var elapsedMilliseconds = _timer.ElapsedMilliseconds;
        // The limit is strictly above 500 ms. {@Request} destructures the request, so its
        // properties appear in the structured log.
        if (elapsedMilliseconds > 500)
        {
            _logger.LogWarning("Long Running LegacyServer Request: {Name} ({ElapsedMilliseconds} milliseconds), userId = {@UserId}, request = {@Request}",
                typeof(TRequest).Name, elapsedMilliseconds, _executionContextAccessor.UserId, request);
        }
        return response;
    }
}
