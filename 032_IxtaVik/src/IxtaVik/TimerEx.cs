/*
 * Wraps a threading timer so that each tick stops it, runs the callback directly or through the
 * given ISynchronizeInvoke with Invoke or BeginInvoke when a thread switch is needed, swallows the
 * callback's exceptions, then re-arms it or, without a positive period, disposes it. Dispose and
 * Change lock on the instance, so a tick after Dispose does nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;

namespace IxtaVik;

public class TimerEx : IDisposable
{
    private Timer timer;
    private readonly int dueTime = -1;
    private readonly int period = -1;
    private readonly TimerCallback callback;
    /// <summary>
    /// Read at each tick, so a new value reaches the next callback.
    /// </summary>
    public object state;
    private readonly ISynchronizeInvoke syncContext;
    private readonly bool async;
    public bool isDisposed { get; private set; }
    public object SyncRoot { get; private set; }

    public TimerEx(TimerCallback callback, int dueTime, int period, object state = null,
        ISynchronizeInvoke syncContext = null, bool async = false)
    {
        isDisposed = false;
        SyncRoot = new object();
        this.callback = callback;
        this.dueTime = dueTime;
        this.period = period;
        this.state = state;
        this.syncContext = syncContext;
        this.async = async;
        // With a zero due time the callback runs at once on the constructing thread. A stopped
        // timer is created first, so Change succeeds and OnTimer runs the callback.
        if (dueTime == 0)
        {
            timer = new Timer(OnTimer, this, -1, -1);
            OnTimer(this);
        }
        else
            timer = new Timer(OnTimer, this, dueTime, period);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void Dispose()
    {
        isDisposed = true;
        if (timer != null)
        {
            timer.Dispose();
            timer = null;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool Change(int dueTime, int period)
    {
        if (isDisposed || timer == null)
            return false;
        timer.Change(dueTime, period);
        return true;
    }

    private void OnTimer(object state)
    {
        // Stopping the timer first keeps ticks from stacking while a synchronous callback runs;
        // false means the wrapper is disposed.
        if (!Change(-1, -1))
            return;
        try
        {
            if (syncContext != null && syncContext.InvokeRequired)
            {
                if (async)
                    syncContext.BeginInvoke(callback, new object[1] { this.state });
                else
                    syncContext.Invoke(callback, new object[1] { this.state });
            }
            else
            {
                callback(this.state);
            }
        }
        catch
        {
        }
        finally
        {
            // Each re-arm waits dueTime when positive, else period: dueTime 500 and period 1000
            // give 500 ms after each tick's call, while dueTime 0 and period 1000 give 1000.
            if (period > 0)
                Change(dueTime > 0 ? dueTime : period, period);
            else
                Dispose();
        }
    }
}
