using System.Diagnostics;
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Behaviours;

/// <summary>
/// Warns about requests that take longer than 500 ms.
/// </summary>
public class PerformanceBehaviour<TRequest, TResponse>(ILogger logger, IExecutionContextAccessor currentUserService) : IPipelineBehavior<TRequest, TResponse>
{
    public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
    {
        // The time covers everything after this behaviour, including the handler. A request that
        // throws is never logged.
        var timer = Stopwatch.StartNew();
        var response = await next(cancellationToken);
        var elapsedMilliseconds = timer.ElapsedMilliseconds;

        // The check is strictly above 500 ms, so exactly 500 ms is not logged.
        if (elapsedMilliseconds > 500)
        {
            // {@Request} logs the request's whole structure.
            logger.LogWarning("Long Running Cockpits Request: {Name} ({ElapsedMilliseconds} milliseconds), userId = {@UserId}, request = {@Request}",
                typeof(TRequest).Name, elapsedMilliseconds, currentUserService.UserId, request);
        }

        return response;
    }
}
