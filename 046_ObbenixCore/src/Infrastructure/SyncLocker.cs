namespace Obbenix.Core.Infrastructure
{
    /// <summary>
    /// Helper class to lock and unlock instances of shared data structures.
    /// </summary>
    public class SyncLocker : IDisposable
    {
        /// <summary>
        /// Returns the instance of the AutoResetEvent object.
        /// </summary>
        public AutoResetEvent EventLocker { get; private set; }

        /// <summary>
        /// Waits on the event locker to acquire the lock.
        /// </summary>
        /// <param name="eventLocker">Instance of an AutoResetEvent object.</param>
        public SyncLocker(AutoResetEvent eventLocker)
        {
            // Blocks in the constructor until the event is signalled, so a using block holds the
            // lock for its whole body.
            EventLocker = eventLocker;
            EventLocker.WaitOne();
        }

        /// <summary>
        /// Releases the lock by setting the event locker.
        /// </summary>
        public void Dispose()
        {
            // Signals the event so that one waiting thread can proceed; calling Dispose twice
            // leaves the event set.
            EventLocker.Set();
        }
    }
}
