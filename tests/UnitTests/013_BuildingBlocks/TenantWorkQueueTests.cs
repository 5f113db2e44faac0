using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

namespace UnitTests.BuildingBlocks;

public class TenantWorkQueueTests
{
    [Fact]
    public async Task A_tenant_handed_back_to_a_full_ready_queue_does_not_stop_the_other_tenants_work()
    {
        using var services = new ServiceCollection()
            .AddSingleton<ILogger>(NullLogger.Instance)
            .AddTenantWorkQueue(o => { o.MaxParallelTenants = 1; o.ReadyTenantsQueueCapacity = 1; })
            .BuildServiceProvider();
        var queue = services.GetRequiredService<ITenantWorkQueue>();
        // The scheduler is the only hosted service registered.
        var scheduler = services.GetServices<IHostedService>().Single();
        await scheduler.StartAsync(CancellationToken.None);
        var (a, b, c) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
        var firstRuns = new TaskCompletionSource();
        var gate = new TaskCompletionSource();
        // Counts the three quick items: A's second, B and C.
        var remaining = 3;
        var allDone = new TaskCompletionSource();
        Func<CancellationToken, Task> work = _ =>
        {
            if (Interlocked.Decrement(ref remaining) == 0)
                allDone.SetResult();
            return Task.CompletedTask;
        };

        // A's first item holds the only slot until the gate opens, while A still has work queued
        // behind it.
        await queue.EnqueueAsync(a, "first", async _ => { firstRuns.SetResult(); await gate.Task; }, CancellationToken.None);
        await queue.EnqueueAsync(a, "second", work, CancellationToken.None);
        await firstRuns.Task;
        await queue.EnqueueAsync(b, "only", work, CancellationToken.None);
        // Written once the scheduler has taken B, which then waits for A's slot.
        await queue.EnqueueAsync(c, "only", work, CancellationToken.None);
        // Releasing the gate hands A back while the ready queue is full. The test passes only if
        // A, B and C all still run.
        gate.SetResult();

        // The timeout turns a stalled scheduler into a failure and not a hung test run.
        await allDone.Task.WaitAsync(TimeSpan.FromSeconds(10));
        await scheduler.StopAsync(CancellationToken.None);
    }
}
