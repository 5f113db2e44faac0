/*
 * Tracks one outstanding client command until its response arrives or a timeout ends the wait. The
 * constructor gives the state a new Guid and registers it in a shared dictionary. CreateTask arms
 * a completion source and a delayed timeout; HandleResponse completes it with the response data.
 * Both completion paths run under the same lock, and whichever runs first removes the dictionary
 * entry and completes the task, so the other sees a completed task and does nothing. CreateTask
 * must run before HandleResponse; otherwise _tcs is null and the response is ignored.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;

namespace JalraRex.Net
{
    public class ClientCommandState
    {
        /// <summary>
        /// Completes with true when a response is handled and false when the delay ends or is
        /// cancelled first.
        /// </summary>
        private TaskCompletionSource<bool> _tcs;
        private DataTable _resultTable;
        private System.Action _handler;
        private System.Collections.Generic.IDictionary<Guid, ClientCommandState> _clientCommmands;
        private readonly object _lock = new object();

        public ClientCommandState(TzCommand interactiveCommand, System.Collections.Generic.IDictionary<Guid, ClientCommandState> clientCommmands)
        {
            Id = Guid.NewGuid();
            Command = interactiveCommand;
            _clientCommmands = clientCommmands;

            // The entry is removed again only by HandleResponse or by the timeout continuation in
            // CreateTask.
            _clientCommmands.Add(Id, this);
        }

        public void HandleResponse(DataSet ds)
        {
            lock (_lock)
            {
                if (_tcs != null && !_tcs.Task.IsCompleted)
                {
                    _clientCommmands.Remove(Id);

                    // The objects table is detached from its DataSet before being kept, because a
                    // DataTable can belong to only one DataSet at a time.
                    var tbl = ds.GetObjectsTable();
                    ds.Tables.Remove(tbl);

                    _resultTable = tbl;
                    // The result handler runs inside the lock and before the task completes, so it
                    // has seen the data before any awaiter resumes. Because of
                    // RunContinuationsAsynchronously, those awaiters do not run on this thread
                    // while the lock is held.
                    _handler?.Invoke();
                    _tcs.TrySetResult(true);
                }
            }
        }

        public Task<bool> CreateTask<TResult>(Action<TResult> resultHandler, int timeout, CancellationToken cancellationToken)
        {
            _handler = () => resultHandler?.Invoke(_resultTable.GetObject<TResult>());

            lock(_lock)
            {
                _tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            }

            // Timeout is in seconds, so 30 gives a 30-second wait. The continuation also runs when
            // the token cancels the delay, and in that case the result is false too.
            Task.Delay(TimeSpan.FromSeconds(timeout), cancellationToken).ContinueWith(_ =>
            {
                lock (_lock)
                {
                    if (!_tcs.Task.IsCompleted)
                    {
                        _clientCommmands.Remove(Id);

                        _tcs.TrySetResult(false);
                    }
                }
            });

            return _tcs.Task;
        }

        public Guid Id { get; }

        public TzCommand Command { get; }
    }
}
