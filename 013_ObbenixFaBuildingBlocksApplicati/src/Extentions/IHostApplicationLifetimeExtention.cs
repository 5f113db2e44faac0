/*
 * Lets a background task wait until the host reaches a lifecycle point or its own stopping token
 * is cancelled, whichever comes first. Each method returns true only when the lifecycle event
 * fired first.
 */
using Microsoft.Extensions.Hosting;

namespace Obbenix.Fa.BuildingBlocks.Application.Extentions;

public static class IHostApplicationLifetimeExtention
{
    public static async Task<bool> WaitForAppStartup(this IHostApplicationLifetime host,
        CancellationToken stoppingToken)
    {
        var startedSource = new TaskCompletionSource();
        var cancelledSource = new TaskCompletionSource();
        
        // Register runs the callback at once if the token has already fired, so a wait that starts
        // after startup or cancellation still completes; the using declarations remove both
        // callbacks on return.
        using var startedRegistration = host.ApplicationStarted.Register(() => startedSource.SetResult());
        using var cancelledRegistration = stoppingToken.Register(() => cancelledSource.SetResult());
        var completedTask = await Task.WhenAny(startedSource.Task, cancelledSource.Task).ConfigureAwait(false);
        return completedTask == startedSource.Task;
    }
    /// <summary>
    /// Runs the same race as WaitForAppStartup, but against ApplicationStopping, and returns true
    /// when shutdown began before stoppingToken fired.
    /// </summary>
    public static async Task<bool> WaitForAppShutdown(
        this IHostApplicationLifetime host, CancellationToken stoppingToken)
    {
        var stoppingSource = new TaskCompletionSource();
        var cancelledSource = new TaskCompletionSource();
        
        using var stoppingRegistration = host.ApplicationStopping.Register(() => stoppingSource.SetResult());
        using var cancelledRegistration = stoppingToken.Register(() => cancelledSource.SetResult());
        var completedTask = await Task.WhenAny(stoppingSource.Task, cancelledSource.Task).ConfigureAwait(false);
        return completedTask == stoppingSource.Task;
    }
}
