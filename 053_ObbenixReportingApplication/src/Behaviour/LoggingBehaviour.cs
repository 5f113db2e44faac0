/*
 * MediatR pre-processor that logs requests at Information level before the handler runs. It
 * records the request type's name, the current user id and the request object as structured
 * properties. The log call runs on a thread-pool task, so a token cancelled before that task
 * starts skips the log entry.
 */
using MediatR.Pipeline;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Behaviour;

public class LoggingBehaviour<TRequest> : IRequestPreProcessor<TRequest> {
	private readonly ILogger _logger;
	private readonly IExecutionContextAccessor _currentUserService;

	public LoggingBehaviour(ILogger logger, IExecutionContextAccessor currentUserService) {
		_logger = logger;
		_currentUserService = currentUserService;
	}

	public Task Process(TRequest request, CancellationToken cancellationToken) {
		string? requestName = typeof(TRequest).Name;
		string userId = _currentUserService.UserId;

		return Task.Run(() => {
			_logger.LogInformation("Reporting Request: {Name} {@_userId} {@Request}", requestName, userId, request);
		}, cancellationToken);
	}
}
