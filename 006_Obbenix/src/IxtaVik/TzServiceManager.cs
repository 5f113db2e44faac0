/*
 * Looks up Windows services by name and starts or stops them, blocking until each reaches Running
 * or Stopped. The name-based overloads resolve the controller through FindService and pass it to
 * the ServiceController overloads, throwing away any error text. Those overloads return false both
 * when nothing was done and when an exception was caught; only the caught exception fills msg.
 */
using System;
using System.ServiceProcess;

namespace IxtaVik;

    public static class TzServiceManager
    {
        public static bool StartService(string serviceName)
        {
            string msg = string.Empty;
            // The error text collected in msg is dropped, so callers of this overload only learn
            // success or failure.
            return StartService(FindService(serviceName), ref msg);
        }

        public static bool StopService(string serviceName)
        {
            string msg = string.Empty;
            return StopService(FindService(serviceName), ref msg);
        }

        /// <summary>
        /// A null controller returns false and leaves msg untouched. WaitForStatus is called
        /// without a timeout, so it blocks until the target state is reached.
        /// </summary>
        public static bool StartService(ServiceController? sc, ref string msg)
        {
            try
            {
                if (sc != null)
                {
                    if (sc.Status == ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running);
                        return true;
                    }
                    // Every state other than Stopped goes through Continue; any exception it
                    // throws lands in the catch below and the method returns false.
                    sc.Continue();
                    sc.WaitForStatus(ServiceControllerStatus.Running);
                    return true;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return false;
        }

        public static bool StopService(ServiceController? sc, ref string msg)
        {
            try
            {
                // A null controller or an already stopped service returns false with msg
                // unchanged, so false here does not always mean an error.
                if (sc != null && sc.Status != ServiceControllerStatus.Stopped)
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped);
                    return true;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Both names are upper-cased before comparing, so "obbenix server" matches "OBBENIX
        /// Server". The first match is returned, or null if there is none.
        /// </summary>
        public static ServiceController? FindService(string serviceName)
        {
            foreach (ServiceController sc in ServiceController.GetServices())
            {
                if (serviceName.ToUpper() == sc.ServiceName.ToUpper())
                {
                    return sc;
                }
            }
            return null;
        }
    }
