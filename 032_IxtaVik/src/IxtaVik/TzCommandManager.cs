#region usings

using System;
using System.Threading;
#if (System_Windows)
using System.Windows.Forms;
#endif
using System.Threading.Tasks;

#endregion

namespace IxtaVik
{
    public class TzCommandManager : IDisposable
    {
        public const int CMD_NONE = 0;
        public const int CMD_METHOD = 100;

        public const int RESULT_FAILED = -1;
        public const int RESULT_OK = 0;
        public const int RESULT_ERROR = 1;
        public const int RESULT_ABORT = 2;
        public const int RESULT_UNKNOWN_COMMAND = 3;
        public bool withDoEvents = false;

        private CancellationTokenSource _cts;
        private CancellationToken _cancellationToken;

        public bool IsProcessing { get; private set; } // Indicates if the command manager is currently busy

        protected bool disposed = false;
        protected bool isRunning = true;

        public TzCommandManager()
        {
            Init();
        }

        protected virtual void Init()
        {
            Cancel(true);
        }

        protected virtual void Done() {
            if (disposed) return;
            isRunning = false; // Signal the thread to stop
            Cancel();          // Cancel any ongoing tasks and dispose of the token source
            disposed = true;
        }

        protected virtual string GetThreadName() {
            return "Command Manager Thread";
        }
        
        protected virtual int ProcessingQuery(Query query) {
            switch (query.Cmd) {
                case CMD_NONE: return RESULT_OK;
                case CMD_METHOD:
                    return RESULT_OK;
                default: return RESULT_UNKNOWN_COMMAND;
            }
        }

        protected virtual Query CreateResultQuery(Query query) {
            var result = new Query(CMD_NONE);
            query.resultQuery = result;
            return result;
        }

        /// <summary>
        /// Synchronous.
        /// </summary>
        protected Query ProcessQuery(Query query) {
            return ProcessQueryAsync(query).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Asynchronous.
        /// </summary>
        protected Task<Query> ProcessQueryAsync(Query query) {
            if (query.waitDelay < 0 || query.processDelay < 0) {
                throw new ArgumentOutOfRangeException(nameof(query), "Delay must be >= 0");
            }

            if (query.timeout < -1) {
                throw new ArgumentOutOfRangeException(nameof(query), "Timeout must be >= -1");
            }

            var resultQuery = CreateResultQuery(query);

            CancellationTokenSource timeoutCts = null;
            CancellationTokenSource timeoutSource = null;

            try {
                // handle zero timeout
                if (query.timeout == 0) {
                    var cts = new CancellationTokenSource();
                    cts.Cancel();
                    return Task.FromCanceled<Query>(cts.Token);
                }

                // handle timeout
                if (query.timeout > 0) {
                    timeoutSource = new CancellationTokenSource(query.timeout);
                    // create combined token for timeout and cancellation
                    timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationToken, query.CancellationToken, timeoutSource.Token);
                }
                else
                {
                    // only allow external cancellation
                    timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(_cancellationToken, query.CancellationToken);
                }
                
                var extCancelToken = timeoutCts.Token;

                var task = Task.Run(() =>
                {
                    try
                    {
                        IsProcessing = true;

                        query.msg = query.resultQuery.msg = null;
                        query.Err = query.resultQuery.Err = ProcessingQuery(query);

                        extCancelToken.ThrowIfCancellationRequested();
                        
                        return resultQuery;
                    }
                    catch (OperationCanceledException)
                    {   // match the catch block with ThrowIfCancellationRequested()
                        query?.OnAborted();
                        throw;
                    }
                    catch (Exception e)
                    {
                        while (e.InnerException != null) e = e.InnerException;
                        TzTypesSettings.OnLogException.Invoke("TzCommandManager.QueryProcessing", e, true);
                        query?.OnException(e);
                        return resultQuery;
                    }
                    finally
                    {
                        IsProcessing = false;
                    }
                }, extCancelToken);

                // keep the token sources alive until the task has finished
                var linkedCts = timeoutCts;
                var linkedTimeout = timeoutSource;
                timeoutCts = null;
                timeoutSource = null;
                task.ContinueWith(t => { linkedCts.Dispose(); linkedTimeout?.Dispose(); }, TaskScheduler.Default);

                return task;
            } finally {
                timeoutCts?.Dispose(); // Dispose of the timeout cancellation token source
                timeoutSource?.Dispose();
            }
        }

        public void Cancel( bool recreate = false) {
            if (_cts != null) {
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }
            if (recreate) {
                _cts = new CancellationTokenSource();
                _cancellationToken = _cts.Token;
            }
        }

        public void Dispose() {
            Done();
        }
        
        public class Query : IDisposable
        {
            protected int cmd;
            public Query resultQuery;
            public object obj;
            public string msg;
            public CancellationToken CancellationToken { get; private set; }
            public int timeout = -1; // Command timeout in milliseconds
            public Guid ID { get; private set; } = Guid.Empty;
            public NullEventHandler waitHandler;
            public NullEventHandler processHandler;
            public int waitDelay = 0;        //  Delay before processing the command
            public int processDelay = 0;     //  Delay before showing the result

            protected ManualResetEvent syncWait = new ManualResetEvent(false); 
            protected ManualResetEvent syncResult = new ManualResetEvent(false);
            private CancellationTokenSource _cts = new CancellationTokenSource();

            public Query(int cmd = CMD_NONE)
            {
                Cmd = cmd;
                CancellationToken = _cts.Token;
            }

            public int Cmd
            {
                get => cmd;
                set
                {
                    cmd = value;
                    NewGuid(); // New Unique ID for every new query. DO NOT INCREMENT QUERY.CMD to "recycle" a query for waiting
                }
            }

            public int Err { get; set; }
            
            protected void NewGuid() {
                ID = Guid.NewGuid();
            }

            internal void OnAborted()
            {
                Err = resultQuery.Err = RESULT_ABORT;
                msg = resultQuery.msg = "Command aborted";
                Console.WriteLine(cmd + " is aborted");
            }

            internal void OnException(Exception ex)
            {
                Err = resultQuery.Err = RESULT_ERROR;
                msg = resultQuery.msg = ex.Message;
                Console.WriteLine(cmd + " Exception: " + ex.Message);
            }

            public void Cancel()
            {
                if (_cts != null)
                {
                    _cts.Cancel();
                    _cts.Dispose();
                    _cts = null;
                }
            }
            
            public void Dispose()
            {
                if (syncWait != null)
                {
                    syncWait.Set();
                    syncWait.Close();
                    syncWait = null;
                }

                if (syncResult != null)
                {
                    syncResult.Set();
                    syncResult.Close();
                    syncResult = null;
                }

                Cancel(); // Cancel the command if it is still running
            }
        }
    }
}
