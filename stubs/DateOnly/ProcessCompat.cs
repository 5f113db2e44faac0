// Stand-in for Process.WaitForExitAsync (.NET 5), missing from .NET Framework 4.8: completes when
// the process raises Exited.
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace System
{
    public static class ProcessCompat
    {
        /// <summary>
        /// Unlike .NET, does not await redirected output.
        /// </summary>
        public static Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            var exited = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            process.EnableRaisingEvents = true;
            process.Exited += (_, _) => exited.TrySetResult(true);
            if (process.HasExited)
                exited.TrySetResult(true);
            cancellationToken.Register(() => exited.TrySetCanceled(cancellationToken));
            return exited.Task;
        }
    }
}
