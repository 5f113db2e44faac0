/*
 * Runs actions on a task scheduler and keeps actions that share a name in order: each new task
 * waits for the previous one of that name, then for its delay, then runs. The exit handler is
 * checked before and between these steps and ends the task early when it returns true; exceptions
 * go to the exception handler. Dispose cancels the shared token and makes later AddTask calls
 * throw.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik;

public class TaskManager : IDisposable
{
    private CancellationTokenSource _cts;
    private readonly Func<bool> _exitHandler;
    private readonly Action<Exception> _exceptionHandler;
    private readonly ConcurrentDictionary<string, Task> _mainTasks = new();
    private readonly object _syncObj = new();

    public TaskScheduler Scheduler { get; set; }
    public CancellationToken CancellationToken { get; }

    public TaskManager(Func<bool> exitHandler, Action<Exception> exceptionHandler)
    {
        if (exitHandler == null)
            throw new ArgumentNullException(nameof(exitHandler));
        if (exceptionHandler == null)
            throw new ArgumentNullException(nameof(exceptionHandler));
        _exitHandler = exitHandler;
        _exceptionHandler = exceptionHandler;
        _cts = new CancellationTokenSource();
        CancellationToken = _cts.Token;
        // FromCurrentSynchronizationContext throws when the constructing thread has no
        // synchronization context.
        Scheduler = TaskScheduler.FromCurrentSynchronizationContext();
    }

    public Task AddTask(Action action, int delay = 0, string taskName = null)
    {
        if (_cts == null)
            throw new ObjectDisposedException("MainTaskManager");
        if (_exitHandler())
            return Task.CompletedTask;
        if (taskName == null)
            taskName = string.Empty;
        var tcs = new TaskCompletionSource<object>();
        Task previousTask = null;
        // Reading the previous task and storing the new one under one lock makes two adds of the
        // same name chain one after the other instead of both waiting on one predecessor.
        lock (_syncObj)
        {
            if (_mainTasks.ContainsKey(taskName))
                previousTask = _mainTasks[taskName];
            _mainTasks[taskName] = tcs.Task;
        }
        // The async lambda makes StartNew return a Task<Task>, so the returned task may complete
        // at the lambda's first await, before the action has run.
        return Task.Factory.StartNew(async () =>
        {
            try
            {
                if (_exitHandler())
                    return;
                if (previousTask != null)
                    await previousTask;
                if (_exitHandler())
                    return;
                if (delay > 0)
                    await Task.Delay(delay);
                if (_exitHandler())
                    return;
                action?.Invoke();
            }
            catch (Exception ex)
            {
                _exceptionHandler(ex);
            }
            finally
            {
                // Completing in finally releases the next task of the same name even after an
                // early exit or an exception.
                tcs.TrySetResult(null);
            }
        }, CancellationToken, TaskCreationOptions.None, Scheduler);
    }

    public void Dispose()
    {
        if (_cts != null)
        {
            _cts.Cancel();
            _cts.Dispose();
            _cts = null;
        }
    }
}
