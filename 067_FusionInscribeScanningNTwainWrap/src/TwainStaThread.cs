using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Fusion.Inscribe.Scanning.NTwainWrapper {

    /// <summary>
    /// One STA thread that runs the queued TWAIN calls in order. On that thread it is also the
    /// SynchronizationContext, so a session created there delivers its events back to it.
    /// </summary>
    public class TwainStaThread : IDisposable {

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private Thread _thread;

        public void Start() {
            _thread = new Thread(Run) { IsBackground = true, Name = "TWAIN STA" };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        private void Run() {
            SynchronizationContext.SetSynchronizationContext(new StaSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable()) {
                action();
            }
        }

        /// <summary>
        /// Runs the action on the thread and waits for it; its exception is thrown to the caller.
        /// </summary>
        public void Invoke(Action action) {
            if (Thread.CurrentThread == _thread) {
                action();
                return;
            }
            InvokeAsync(action).GetAwaiter().GetResult();
        }

        public Task InvokeAsync(Action action) => InvokeAsync(() => { action(); return true; });

        /// <summary>
        /// Queues the function; the task completes with its result or exception, and the caller's
        /// continuation does not run on the STA thread.
        /// </summary>
        public Task<T> InvokeAsync<T>(Func<T> func) {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            _queue.Add(() => {
                try {
                    tcs.SetResult(func());
                }
                catch (Exception ex) {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        /// <summary>
        /// Lets the calls already queued finish, then ends the thread.
        /// </summary>
        public void Dispose() {
            _queue.CompleteAdding();
            if (_thread != null && Thread.CurrentThread != _thread) {
                _thread.Join();
            }
        }

        private sealed class StaSynchronizationContext : SynchronizationContext {

            private readonly TwainStaThread _owner;

            public StaSynchronizationContext(TwainStaThread owner) {
                _owner = owner;
            }

            public override void Post(SendOrPostCallback d, object state) => _owner._queue.Add(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => _owner.Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
