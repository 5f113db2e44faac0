/*
 * Disposes a wrapped object once a full interval passes without another Live call. Each Live call
 * restarts the countdown, and the object is disposed at most once.
 */
using System;
using System.Threading;
using JalraRex;
using IxtaVik;

namespace RenvaVex
{
    public class LiveObject
    {
        public bool IsDisposed { get; private set; }
        public IDisposable DisposableObject { get; protected set; }
        private readonly object _syncRoot = new object();
        public LiveObject(IDisposable disposable)
        {
            DisposableObject = disposable ?? throw new ArgumentNullException("disposable");
        }

        private TimerEx _timer = null;

        /// <summary>
        /// The first call creates the timer, with lifeInterval as both the due time and the period.
        /// Later calls restart it.
        /// </summary>
        public void Live(int lifeInterval)
        {
            lock (_syncRoot)
            {
                if (_timer == null)
                {
                    _timer = new TimerEx((object state) =>
                    {
                        // When Live holds the lock, this tick is skipped, and the period brings
                        // another try one interval later.
                        if (!Monitor.TryEnter(_syncRoot))
                            return;
                        try
                        {
                            if (_timer != null)
                            {
                                // The timer is stopped before disposing the object. IsDisposed
                                // stops a later timer, created by another Live call, from
                                // disposing it twice.
                                _timer.Dispose();
                                _timer = null;
                            }
                            if (!IsDisposed)
                            {
                                DisposableObject.Dispose();
                                IsDisposed = true;
                            }
                        }
                        finally
                        {
                            Monitor.Exit(_syncRoot);
                        }
                    }, lifeInterval, lifeInterval);
                }
                else
                    _timer.Change(lifeInterval, lifeInterval);
            }
        }
    }
}
