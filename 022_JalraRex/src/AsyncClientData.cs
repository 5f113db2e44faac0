/*
 * Holds the outcome of one asynchronous query so that a caller can block until it arrives. Reset
 * clears the previous error, data and signal before the object is reused. Callback stores the
 * query's result and DataSet and then sets WaitHandle, and Wait blocks on that handle up to a
 * timeout. Cancel and Dispose also set the handle, so a waiting thread is released rather than
 * waiting out its timeout. After Dispose, Reset and Callback do nothing.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    public class AsyncClientData<T> : IDisposable
    {
        private Boolean isDisposed;
        
        public TzCommandError Error { get; set; }
        public DataSet DataSet { get; set; } = new DataSet();
        public T Object { get; set; }
        public Boolean WithDelay { get; set; }
        public System.Threading.ManualResetEvent WaitHandle { get; private set; } = new System.Threading.ManualResetEvent(false);

        public void Reset()
        {
            if (isDisposed)
            {
                return;
            }

            WaitHandle.Reset();
            DataSet.Clear();
            Error = TzCommandError.NoError;
        }

        public void Callback(TzQuery readQuery)
        {
            if (isDisposed)
            {
                return;
            }

            Error = readQuery.Result;
            DataSet = readQuery.DS;
            // The DataSet is taken over before the query is disposed, and the query no longer
            // refers to it.
            readQuery.DS = null;
            readQuery.Dispose();
            WaitHandle.Set();
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            
            if (DataSet != null)
            {
                DataSet.Dispose();
                DataSet = null;
            }

            if (WaitHandle != null)
            {
                WaitHandle.Set();
                WaitHandle.Dispose();
                WaitHandle = null;
            }
        }

        public void Cancel()
        {
            Error = TzCommandError.CancelledByUser;
            WaitHandle.Set();
        }

        public Boolean Wait(Int32 millisecondsTimeout)
        {
            return WaitHandle.WaitOne(millisecondsTimeout, false);
        }
    }
}
