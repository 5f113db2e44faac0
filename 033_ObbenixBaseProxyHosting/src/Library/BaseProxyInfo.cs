using System;
using System.Threading;

namespace Obbenix.BaseProxy.Library
{
    public abstract class BaseProxyInfo : IProxyInfo
    {
        private EventWaitHandle _waitHandle;

        public abstract string Id { get; set; }

        public abstract ushort Port { get; set; }

        public abstract string DisplayName { get; }

        public abstract string ProxyFileName { get; }

        /// <summary>
        /// By default a start reuses a proxy of the same Id that is already running.
        /// </summary>
        public virtual bool IsAlwaysCreateNewProxy => false;

        public virtual string PipeName => ProxyFileName.Replace(" ", "_") + "_" + Id;

        /// <summary>
        /// A manual-reset event named after the pipe, shared by all processes on the machine. Where
        /// the system has no named events, the handle is the process's own.
        /// </summary>
        public EventWaitHandle GetWaitHandle()
        {
            if (_waitHandle == null)
            {
                try
                {
                    _waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, PipeName);
                }
                catch (PlatformNotSupportedException)
                {
                    _waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
                }
            }

            return _waitHandle;
        }
    }
}
