using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Runs what a screen's awaits post on the test's own thread while the test waits. Mono's WinForms
/// context hands posts to the thread that first used it, which may be an earlier test's thread, so
/// a test waiting for them could wait for ever.
/// </summary>
internal sealed class UiThread : SynchronizationContext, IDisposable
{
    private readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> _posted = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
    private readonly SynchronizationContext _previous = Current;
    private readonly bool _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;

    public UiThread()
    {
        // Mono's controls would otherwise put their own context in place of this one.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SetSynchronizationContext(this);
    }

    public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));

    /// <summary>Runs the posts and the message loop until the task ends (at most ten seconds).</summary>
    public void WaitFor(Task task)
    {
        Until(() => task.IsCompleted);
        Assert.True(task.IsCompleted, "the screen's task did not end");
        task.GetAwaiter().GetResult();
    }

    /// <summary>Runs the posts and the message loop until done says so (at most ten seconds).</summary>
    public void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            while (_posted.TryDequeue(out var post))
                post.Key(post.Value);
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public void Dispose()
    {
        SetSynchronizationContext(_previous);
        WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
    }
}
