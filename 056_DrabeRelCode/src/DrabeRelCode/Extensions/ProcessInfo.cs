namespace DrabeRelCode.Extensions
{
    using System;
    using System.Diagnostics;
    using System.Reflection;

    /// <summary>
    /// Provides information about the current process name and lifetime.
    /// </summary>
    internal sealed class ProcessInfo
    {
        private static readonly kysybu<Data> store;
        private static string processName;

        /// <summary>
        /// Gets the name of the current process.
        /// </summary>
        /// <value>
        /// The name of the process.
        /// </value>
        public static string Name
        {
            get
            {
                if (null == processName)
                {
                    try
                    {
                        processName = GetProcessName();
                    }
                    catch (Exception)
                    {
                        processName = string.Empty;
                    }
                }

                return processName;
            }
        }

        /// <summary>
        /// Gets the number of times <see cref="ProcessInfo"/> is executed.
        /// </summary>
        /// <value>
        /// The number of times <see cref="ProcessInfo"/> is executed.
        /// </value>
        public static int ExecutionCount
        {
            get { return store.ykqtcg.ExecutionCount; }
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> instance that represents the 
        /// last time the running process was created at.
        /// </summary>
        /// <value>
        /// A <see cref="DateTime"/> instance that describes the last time 
        /// the process was created at.
        /// </value>
        /// <remarks>
        /// Only written once.
        /// </remarks>
        public static DateTime CreationTime
        {
            get { return new DateTime(store.ykqtcg.CreationTicks); }
        }

        /// <summary>
        /// Grants the static class to associate its fields and methods to a unique namespace.
        /// </summary>
        static ProcessInfo()
        {
            var guid = kysyaj.ovssqt(Assembly.GetExecutingAssembly().FullName);

            store = new kysybu<Data>(guid.ToString("B"));

            if (store.cwjbwv())
            {
                var data = store.ykqtcg;

                if (0 == data.CreationTicks)
                    data.CreationTicks = DateTime.UtcNow.Ticks;

                data.ExecutionCount++;
                store.ykqtcg = data;
            }
        }

        /// <summary>
        /// Gets the calling process name.
        /// </summary>
        /// <returns>
        /// The name of the process.
        /// </returns>
        private static string GetProcessName()
        {
            string name = null;

            try
            {
                var process = Process.GetCurrentProcess();

                if (null != process)
                    name = process.ProcessName;
            }
            catch (Exception)
            {
            }

            if (null == name)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();

                if (null != executingAssembly)
                {
                    var assemblyName = new AssemblyName(executingAssembly.FullName);

                    name = assemblyName.Name;
                }
            }

            if (null == name)
                name = AppDomain.CurrentDomain.FriendlyName;

            return name;
        }

        #region Private Types

        private struct Data
        {
            private long creationTicks;

            private int executionCount;

            public long CreationTicks
            {
                get { return creationTicks; }
                set { creationTicks = value; }
            }

            public int ExecutionCount
            {
                get { return executionCount; }
                set { executionCount = value; }
            }
        }
        #endregion
    }
}
