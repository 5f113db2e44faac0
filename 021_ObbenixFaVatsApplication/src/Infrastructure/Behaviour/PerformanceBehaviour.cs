/*
 * MediatR pipeline step that times the rest of the pipeline around each request. For
 * SynchronizeTenantCommand requests it records the elapsed milliseconds to both a histogram and a
 * running counter under the "Obbenix.Modules" meter. For any request that took more than 500 ms it
 * logs a warning with the request type, the user id and the destructured request. The response
 * from the next step is returned unchanged, and an exception from it skips both the metrics and
 * the warning.
 */
using System.Diagnostics;
using System.Diagnostics.Metrics;
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Synchronization;
namespace Obbenix.Fa.Vats.Application.Infrastructure.Behaviour;

public class PerformanceBehaviour<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
{
	private readonly Stopwatch _timer;
	private readonly ILogger _logger;
	private readonly IExecutionContextAccessor _currentUserService;
	private readonly IMeterFactory _meterFactory;

	public PerformanceBehaviour(
		ILogger logger,
		IExecutionContextAccessor currentUserService,
		IMeterFactory meterFactory)
	{
		_timer = new Stopwatch();	
		_logger = logger;
		_currentUserService = currentUserService;
		_meterFactory = meterFactory;
	}

	public async Task<TResponse> Handle(TRequest request, RequestHandlerDelegate<TResponse> next, CancellationToken cancellationToken)
	{
		_timer.Start();

		var response = await next(cancellationToken);

		_timer.Stop();

		var elapsedMilliseconds = _timer.ElapsedMilliseconds;

		if (request is SynchronizeTenantCommand)
		{
			var meter = _meterFactory.Create("Obbenix.Modules");
			var finalPostingExecutionHistogram = meter?.CreateHistogram<double>("obbenix.sync-vat-posting.execution", "ms");
			var totalPostingExeuctionCounter = meter?.CreateCounter<double>("obbenix.sync-vat-posting.total-execution", "ms");
		
			
			finalPostingExecutionHistogram?.Record(elapsedMilliseconds);
			totalPostingExeuctionCounter?.Add(elapsedMilliseconds); 
		}

		// The check is strictly greater than: a request taking exactly 500 ms logs nothing, while
		// one taking 620 ms logs a warning.
		if (elapsedMilliseconds > 500)
		{
			var requestName = typeof(TRequest).Name;
			var userId = _currentUserService.UserId;

			_logger.LogWarning("Long Running VATs Request: {Name} ({ElapsedMilliseconds} milliseconds), userId = {@UserId}, request = {@Request}",
				requestName, elapsedMilliseconds, userId, request);
		}

		return response;
	}
}
