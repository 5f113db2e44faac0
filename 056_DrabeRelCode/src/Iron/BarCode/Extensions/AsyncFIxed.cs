using System;
using System.Threading;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Provides a single process-wide lock around library code.
    /// </summary>
    static class asyncfixed
    {
        static readonly object LockObject = new object();
        static readonly TimeSpan LockTimeout = TimeSpan.FromMinutes(60);
        public static LockHandle Lock()
	{
		bool lockTaken = false;
		// The first wait is bounded so a long stall can be logged; the code then waits again
		// without a limit, so Lock only returns once it holds the lock.
		Monitor.TryEnter(LockObject, LockTimeout, ref lockTaken);
		if (!lockTaken)
		{
            var message = $"{nameof(DrabeRelCode)}.{nameof(asyncfixed)}.lock() waiting for {LockTimeout.TotalMinutes}m.";
            IronSoftware.Logger.Log(message + ": Potential thread deadlock. Continuing to wait...", ConsoleColor.Yellow);
            Monitor.Enter(LockObject, ref lockTaken);
		}

		// Callers should dispose the handle, through using, on the same thread that took the lock,
		// since Monitor.Exit throws otherwise.
		return new LockHandle(lockTaken);
	}
        /// <summary>
        /// Releases the lock on dispose, if it was taken.
        /// </summary>
        public readonly struct LockHandle : IDisposable
        {
            /// <summary>
            /// The default handle holds false, so disposing it never exits the monitor.
            /// </summary>
            private readonly bool hasLock;

            internal LockHandle(bool value) => hasLock = value;
        
            public void Dispose()
            {
				if(hasLock) //only exit monitor if we actually hold the lock.
                	Monitor.Exit(LockObject);
            }
        }  
    }
}
