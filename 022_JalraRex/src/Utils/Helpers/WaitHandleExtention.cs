/*
 * Wraps a wait handle in a task: a one-shot thread-pool wait with no timeout completes the task
 * when the handle is signaled, and a continuation then unregisters the wait. A null handle throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace JalraRex.Utils.Helpers
{
	public static class WaitHandleExtention
	{
		public static Task WaitOneAsync(this WaitHandle waitHandle)
		{
			if (waitHandle == null)
				throw new ArgumentNullException(nameof(waitHandle));

			var tcs = new TaskCompletionSource<bool>();
			var rwh = ThreadPool.RegisterWaitForSingleObject(
				waitHandle,
				(_, _) => tcs.TrySetResult(true),
				null,
				Timeout.Infinite,
				true);

			var t = tcs.Task;
			_ = t.ContinueWith(_ => rwh.Unregister(null));
			return t;
		}
	}
}
