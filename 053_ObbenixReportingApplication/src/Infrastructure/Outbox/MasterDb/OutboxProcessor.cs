/*
 * Process starts a background run unless one is already in progress, in which case it only sets a
 * flag asking the running loop for another pass. Each pass takes a one-slot semaphore, clears that
 * flag, and sends ProcessOutboxCommand in a new DI scope under a Polly retry policy. The loop
 * repeats while the flag was set again during a pass, and _isProcessing is reset however the loop
 * exits.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Outbox.MasterDb;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using Polly.Retry;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Features.Outbox;
using MediatR;

internal class OutboxProcessor : IOutboxProcessor
{
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly ILogger _logger;
    private readonly SemaphoreSlim _semaphore = new(1, 1);
    private volatile bool _isExecutionQueued;
    private volatile bool _isProcessing;
    private readonly AsyncRetryPolicy _retryPolicy;

    public OutboxProcessor(IServiceScopeFactory serviceScopeFactory, ILogger logger)
    {
        _serviceScopeFactory = serviceScopeFactory;
        _logger = logger;

        // After a failed attempt it retries up to 3 times, waiting 2, 4 and 6 seconds (2 ×
        // attempt), for at most 4 attempts. If the last attempt fails, the exception ends the
        // loop.
        _retryPolicy = Policy
            .Handle<Exception>()
            .WaitAndRetryAsync(
                3,
                retryAttempt => TimeSpan.FromSeconds(2 * retryAttempt),
                (exception, timeSpan, retryCount, context) =>
                {
                    _logger.LogError(exception, $"Retry {retryCount}. Waiting {timeSpan} before next retry.");
                });
    }

    public void Process(CancellationToken cancellationToken = default)
    {
        // _isProcessing is set inside the background task, not here, so two calls close together
        // can both start tasks; the semaphore then runs their passes one at a time.
        if (_isProcessing)
        {
            _isExecutionQueued = true;

            return;
        }

        // Process returns at once without awaiting the task.
        Task.Run(async () => { await ProcessOutboxMessages(cancellationToken); });
    }

    private async Task ProcessOutboxMessages(CancellationToken cancellationToken)
    {
        try
        {
        do
        {
            _isProcessing = true;

            // If the token is canceled while waiting, OperationCanceledException leaves the loop
            // and the outer finally still clears _isProcessing.
            await _semaphore.WaitAsync(cancellationToken);

            try
            {
                // The flag is cleared before Execute runs, so a Process call that arrives mid-pass
                // sets it again and the while condition runs one more pass.
                _isExecutionQueued = false;

                await _retryPolicy.ExecuteAsync(async (ct) =>
                {
                    _logger.LogInformation("[Reporting] Processing outbox messages...");

                    await Execute(ct);
                }, cancellationToken);
            }
            finally
            {
                _semaphore.Release();
            }
        } while (_isExecutionQueued == true);
        }
        finally
        {
            _isProcessing = false;
        }
    }

    public async Task Execute(CancellationToken cancellationToken)
    {
        // Every call gets its own scope, so the mediator and its scoped dependencies are fresh for
        // each attempt, including retries.
        using var scope = _serviceScopeFactory.CreateScope();

        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

        await mediator.Send(new ProcessOutboxCommand(), cancellationToken);
    }
}
