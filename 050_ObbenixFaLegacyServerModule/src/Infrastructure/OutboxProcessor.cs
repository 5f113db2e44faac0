/*
 * Runs the outbox for every tenant database in the background. Process starts a pass on the thread
 * pool, and each pass sends one ProcessOutboxCommand per database in parallel, each in its own DI
 * scope. A call that arrives while a pass runs only sets a queued flag, which makes the running
 * loop do one more pass instead of starting another task. A semaphore keeps passes from
 * overlapping, and a retry policy repeats a failed pass.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Polly;
using Polly.Retry;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Outbox;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class OutboxProcessor : IOutboxProcessor
{
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ILogger _logger;
    private readonly SemaphoreSlim _semaphore = new(1, 1);
    private volatile bool _isExecutionQueued;
    private volatile bool _isProcessing;
    private readonly AsyncRetryPolicy _retryPolicy;

    public OutboxProcessor(
        IServiceScopeFactory serviceScopeFactory,
        ITenantDbRegistry tenantDbRegistry,
        ILogger logger)
    {
        _serviceScopeFactory = serviceScopeFactory;
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
        // Any exception triggers up to three retries, waiting 2, 4 and then 6 seconds (2 × attempt
        // number). A pass is therefore tried at most four times before the exception escapes.
        _retryPolicy = Policy
            .Handle<Exception>()
            .WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromSeconds(2 * retryAttempt),
                (exception, timeSpan, retryCount, context) =>
                {
                    _logger.LogError(exception, $"Retry {retryCount}. Waiting {timeSpan} before next retry.");
                });
    }

    /// <summary>
    /// Returns at once without waiting for the pass. Several requests made during one pass collapse
    /// into a single extra pass.
    /// </summary>
    public void Process(CancellationToken cancellationToken = default)
    {
        if (_isProcessing)
        {
            _isExecutionQueued = true;
            return;
        }

        Task.Run(async () => await ProcessOutboxMessages(cancellationToken));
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
                    // Cleared before the work runs, so a request arriving during this pass sets it
                    // again and the do-while loop repeats.
                    _isExecutionQueued = false;

                    await _retryPolicy.ExecuteAsync(
                        async ct =>
                        {
                            _logger.LogInformation($"[LegacyServer] Processing outbox messages...");
                            await Execute(ct);
                        },
                        cancellationToken);
                }
                finally
                {
                    _semaphore.Release();
                }
            } while (_isExecutionQueued);
        }
        finally
        {
            // Reset even when retries are exhausted or the wait is cancelled, so a later Process
            // call can start a new task.
            _isProcessing = false;
        }
    }

    public async Task Execute(CancellationToken cancellationToken)
    {
        var allDbInfos = _tenantDbRegistry.GetAllDbInfos();
        await Parallel.ForEachAsync(allDbInfos, new ParallelOptions() { CancellationToken = cancellationToken },
            async (dbInfo, ct) => await SendProcessOutboxCommand(dbInfo.Id, ct));
    }


    private async Task SendProcessOutboxCommand(string dbId, CancellationToken cancellationToken)
    {
        // "A scope is required to dispose services if necessary"
        using var scope = _serviceScopeFactory.CreateScope();
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
        await mediator.Send(new ProcessOutboxCommand(dbId), cancellationToken);
    }
}
