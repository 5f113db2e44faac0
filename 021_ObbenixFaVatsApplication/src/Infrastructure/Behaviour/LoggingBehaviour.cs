/*
 * MediatR pre-processor that writes one Information log entry before each request's handler runs.
 * The entry holds the request type name, the current user id and the request object destructured
 * into structured fields. It does no async work and returns a completed task.
 */
using MediatR.Pipeline;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Behaviour;

public class LoggingBehaviour<TRequest> : IRequestPreProcessor<TRequest>
{
	private readonly ILogger _logger;
	private readonly IExecutionContextAccessor _currentUserService;

	public LoggingBehaviour(ILogger logger, IExecutionContextAccessor currentUserService)
	{
		_logger = logger;
		_currentUserService = currentUserService;
	}

	public Task Process(TRequest request, CancellationToken cancellationToken)
	{
		var requestName = typeof(TRequest).Name;
		var userId = _currentUserService.UserId;

		_logger.LogInformation("Vat Request: {Name} {@_userId} {@Request}",
			requestName, userId, request);

		return Task.CompletedTask;
	}
}
