/*
 * Times the remaining pipeline for each request. If it took more than 500 milliseconds, it logs a
 * warning with the request type name, the elapsed time, the user id and the request. Faster
 * requests produce no log entry.
 */
using System.Diagnostics;
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Behaviour;

public class PerformanceBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse> {
	private readonly Stopwatch _timer;
	private readonly ILogger _logger;
	private readonly IExecutionContextAccessor _currentUserService;

	public PerformanceBehaviour(ILogger logger, IExecutionContextAccessor currentUserService) {
		_timer = new Stopwatch();

		_logger = logger;
		_currentUserService = currentUserService;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken) {
		_timer.Start();

		// If the handler throws, the exception propagates past the timing code and nothing is
		// logged.
		var response = await next.Invoke(cancellationToken);

		_timer.Stop();

		var elapsedMilliseconds = _timer.ElapsedMilliseconds;

		// The check is strictly greater than 500. A request taking exactly 500 ms is not logged,
		// and the user id is read only in this branch.
		if(elapsedMilliseconds > 500) {
			string requestName = typeof(TRequest).Name;
			string userId = _currentUserService.UserId;

			_logger.LogWarning("Reporting Long Running Request: {Name} ({ElapsedMilliseconds} milliseconds) {@userId} {@Request}",
			                   requestName, elapsedMilliseconds, userId, request);
		}

		return response;
	}
}
