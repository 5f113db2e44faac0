// Stand-in for WPF's System.Windows.Application (PresentationFramework) and its Dispatcher (WindowsBase),
// which Mono lacks. WPF is not rebuilt: no WPF application runs in these processes, so Current is
// null, as it is in any console or WinForms process, and a Dispatcher can't be had.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        private Application()
        {
        }

        public static Application Current => null;

        public Dispatcher Dispatcher => throw new PlatformNotSupportedException("WPF does not run here.");
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private Dispatcher()
        {
        }

        public DispatcherOperation InvokeAsync(Action callback) => throw new PlatformNotSupportedException("WPF does not run here.");

        public DispatcherOperation<TResult> InvokeAsync<TResult>(Func<TResult> callback) => throw new PlatformNotSupportedException("WPF does not run here.");
    }

    public class DispatcherOperation
    {
        public Task Task { get; protected set; }
    }

    public class DispatcherOperation<TResult> : DispatcherOperation
    {
        public new Task<TResult> Task { get; protected set; }

        public TaskAwaiter<TResult> GetAwaiter() => Task.GetAwaiter();
    }
}
