/*
 * Retry contract for commands. The record constructor fixes RetryCount and SleepDurationMs, while
 * CurrentRetryAttempt starts at 0 and is advanced by whoever retries.
 */
namespace Obbenix.Fa.Vats.Application.Application.Common.Contracts;

public interface IRetriableCommand
{
    int RetryCount { get; }
    int SleepDurationMs { get; }
    int CurrentRetryAttempt { get; set; }

    /// <summary>
    /// With RetryCount 3, attempts 0 to 2 return false and attempt 3 returns true.
    /// </summary>
    public bool IsLastRetry() => CurrentRetryAttempt >= RetryCount;
}

public abstract record RetriableCommandBase<TResult>(int RetryCount, int SleepDurationMs)
    : CommandBase<TResult>, IRetriableCommand
{
    public int CurrentRetryAttempt { get; set; } = 0;
}
