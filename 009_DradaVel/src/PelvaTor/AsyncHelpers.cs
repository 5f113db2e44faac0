using System;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaTor
{
    /// <summary>Runs a task to its end on the calling thread.</summary>
    public static class AsyncHelpers
    {
        /// <summary>
        /// Starts the task and waits for its result; while it runs, whileWaiting (when given) is
        /// called between short waits, so the caller can keep its window responsive.
        /// </summary>
        public static T RunSync<T>(Func<Task<T>> task, Action whileWaiting)
        {
            Task<T> running = task();
            while (!running.Wait(whileWaiting == null ? Timeout.Infinite : 50))
            {
                whileWaiting();
            }
            return running.GetAwaiter().GetResult();
        }
    }
}
