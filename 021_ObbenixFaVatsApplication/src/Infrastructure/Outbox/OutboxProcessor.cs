/*
 * Runs outbox processing for every tenant database in the background. Process starts a run on the
 * thread pool; if a run is already going, it only flags that another pass is wanted, and the
 * running loop repeats while that flag is set. A semaphore keeps passes started this way from
 * overlapping. Each pass sends a ProcessOutboxCommand for every registered database in parallel,
 * each through its own DI scope, and the whole pass is retried on failure.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Retry;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;
using Obbenix.Fa.Vats.Application.Application.Common.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Outbox;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
namespace Obbenix.Fa.Vats.Application.Infrastructure.Outbox;

internal class OutboxProcessor : IOutboxProcessor
{
	private readonly SemaphoreSlim _semaphore = new(1, 1);
	private readonly IServiceScopeFactory _serviceScopeFactory;
	private readonly ITenantDbRegistry _tenantDbRegistry;
	private readonly ILogger _logger;
	private volatile bool _isExecutionQueued = false;
	private volatile bool _isProcessing = false;
	private readonly AsyncRetryPolicy _retryPolicy;
	
	public OutboxProcessor(
		IServiceScopeFactory serviceScopeFactory,
		ITenantDbRegistry tenantDbRegistry,
		ILogger logger)
	{
		_serviceScopeFactory = serviceScopeFactory;
		_tenantDbRegistry = tenantDbRegistry;
		_logger = logger;

		// Three retries follow the first attempt, waiting 2 s, 4 s and then 6 s; a fourth failure
		// ends the background task with that exception.
		_retryPolicy = Policy
			.Handle<Exception>()
			.WaitAndRetryAsync(
				retryCount: 3,
				sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(2 * retryAttempt),
				onRetry: (exception, timeSpan, retryCount, context) =>
				{
					_logger.LogError(exception, $"Retry {retryCount}. Waiting {timeSpan} before next retry.");
				});
	}

	public void Process(CancellationToken cancellationToken = default)
	{
		if (_isProcessing)
		{
			_isExecutionQueued = true;
			return;
		}

		// The caller does not wait for the task. _isProcessing is set only inside the task, so two
		// quick calls can both start tasks, and the semaphore then runs them one after the other.
		_ = Task.Run(async () => { await ProcessOutboxMessages(cancellationToken); });
	}

	private async Task ProcessOutboxMessages(CancellationToken cancellationToken)
	{
		try
		{
		do
		{
			_isProcessing = true;
			await _semaphore.WaitAsync(cancellationToken);
			try
			{
				// Cleared after the semaphore is taken, so a Process call arriving during this
				// pass sets it again and causes one more loop iteration.
				_isExecutionQueued = false;
				await _retryPolicy.ExecuteAsync(async (ct) =>  
				{
					_logger.LogInformation("[VAT] Processing outbox messages...");
					await Execute(ct);	
				}, cancellationToken);
			}
			finally
			{
				_semaphore.Release();
			}

		} while (_isExecutionQueued);
		}
		finally
		{
			_isProcessing = false;
		}
	}
	public async Task Execute(CancellationToken cancellationToken)
	{
		var dbInfos = _tenantDbRegistry.GetAllDbInfos();
		
		await Parallel.ForEachAsync(dbInfos, new ParallelOptions { CancellationToken = cancellationToken }, async (x, ct) =>
		{
			await SendProcessOutboxCommand(x.Id, ct);
		});
	}

	private async Task SendProcessOutboxCommand(string dbId, CancellationToken cancellationToken)
	{
		using var scope = _serviceScopeFactory.CreateScope();
		
		await scope.ServiceProvider.GetRequiredService<IMediator>()
			.Send(new ProcessOutboxCommand(dbId), cancellationToken);
	}
}

/// <summary>
/// Outbox message that also carries the external and internal tenant ids, passing the common fields
/// on to OutboxMessage.
/// </summary>
public record TenantOutboxMessage(
	ExternalTenantId ExternalTenantId,
	TenantId TenantId,
	Guid Id,
	DateTime OccurredOn,
	string Type,
	string Data,
	DateTime? ProcessedDate)
	: OutboxMessage(Id, OccurredOn, Type, Data, ProcessedDate);
