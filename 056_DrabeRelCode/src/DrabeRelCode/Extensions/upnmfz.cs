/*
 * Hooks a reporter into the process's unhandled-exception and process-exit events, and builds the
 * matching report when either event fires. Each hook method stores an optional setup delegate in a
 * static field while holding a lock on the reporter, then subscribes an AppDomain handler. That
 * handler looks up the static reporter upnmfx.cnyupu, not the one passed in, and calls the
 * matching send method. The send methods create fresh settings, let the stored delegate adjust
 * them, wrap them in a report and return the result of reporter.vejjqj.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class upnmfz
    {
        /// <summary>
        /// Because this field is static, all reporters share it; each qnfwlu call replaces the
        /// delegate, and null leaves the settings at their defaults.
        /// </summary>
        static System.Action<upnmgr> unhandledExceptionSetup;
        static System.Action<upnmha> processExitSetup;

        public static upnmfx qnfwlu(this upnmfx reporter, System.Action<upnmgr> setup = null)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)reporter, ref lockTaken);
                unhandledExceptionSetup = setup;
                RegisterUnhandledExceptionHandler();
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)reporter);
                }
            }
            return reporter;
        }

        public static bool qnfwlv(this upnmfx reporter, System.Exception exception)
        {
            var settings = new upnmgr();
            // Copying the field into a local means the null check and the call see the same
            // delegate, even if qnfwlu replaces it in between.
            System.Action<upnmgr> setup = unhandledExceptionSetup;
            if (setup != null)
            {
                setup(settings);
            }
            var report = new upnmgn(exception, settings);
            return reporter.vejjqj(report);
        }

        static void RegisterUnhandledExceptionHandler()
        {
            System.AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            upnmfx reporter = upnmfx.cnyupu;
            if (reporter == null)
            {
                return;
            }

            // ExceptionObject is typed as object and need not be an Exception; such values are
            // dropped without sending a report.
            System.Exception exception = args.ExceptionObject as System.Exception;
            if (exception != null)
            {
                qnfwlv(reporter, exception);
            }
        }

        public static upnmfx qnfwly(this upnmfx reporter, System.Action<upnmha> setup = null)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((object)reporter, ref lockTaken);
                processExitSetup = setup;
                // Registering a upnmgu under the upnmgs key marks the exit handler as subscribed,
                // so repeat calls only replace the setup delegate; the lock stops two callers from
                // both passing this check.
                if (upnmfk.syjbbm.oodgbr(typeof(upnmgs)) == null)
                {
                    upnmfk.syjbbm.oodgbq(typeof(upnmgs), new upnmgu());
                    RegisterProcessExitHandler();
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit((object)reporter);
                }
            }
            return reporter;
        }

        public static bool qnfwlz(this upnmfx reporter)
        {
            var settings = new upnmha();
            System.Action<upnmha> setup = processExitSetup;
            if (setup != null)
            {
                setup(settings);
            }
            var report = new upnmgy(settings);
            return reporter.vejjqj(report);
        }

        static void RegisterProcessExitHandler()
        {
            System.AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
        }

        static void OnProcessExit(object sender, System.EventArgs args)
        {
            // When upnmfx.cnyupu holds no reporter at exit, nothing is sent.
            upnmfx reporter = upnmfx.cnyupu;
            if (reporter == null)
            {
                return;
            }

            qnfwlz(reporter);
        }
    }
}
