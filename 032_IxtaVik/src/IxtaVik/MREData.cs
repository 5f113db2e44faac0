/*
 * Holds a command result and data published by Set through a ManualResetEvent. GetTask exposes
 * that event as a task, made cancellable when the token can be cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik
{
	public class MREData
	{
		public readonly ManualResetEvent mre = new ManualResetEvent(false);

		public object data;
		public TzCommandError result;

		public Task<T> GetTask<T>(T data, CancellationToken token)
		{
			var task = this.mre.AsTask<T>(data);
			if (!token.CanBeCanceled)
			{
				return task;
			}
			var tcs = new TaskCompletionSource<T>();
			var registration = token.Register(() => tcs.TrySetCanceled());
			task.ContinueWith(t =>
			{
				registration.Dispose();
				if (t.IsFaulted) tcs.TrySetException(t.Exception.InnerExceptions);
				else if (t.IsCanceled) tcs.TrySetCanceled();
				else tcs.TrySetResult(t.Result);
			}, TaskContinuationOptions.ExecuteSynchronously);
			return tcs.Task;
		}

		public void Set(TzCommandError result, object data)
		{
			this.result = result;
			this.data = data;
			// Both fields are written before signalling, so a woken waiter reads the new values.
			this.mre.Set();
		}
	}
}
