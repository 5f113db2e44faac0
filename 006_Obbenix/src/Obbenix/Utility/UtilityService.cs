/*
 * Controls the "OBBENIX Server" and "OBBENIX Scan" Windows services in-process through
 * ServiceController; install and uninstall delegate to TzUtility. Each service method goes through
 * ExecuteServiceAction. It finds the service by exact ordinal name, refreshes its status, runs the
 * requested action, turns exceptions into msg and disposes the controller. Each state wait is
 * capped at 30 s.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace Obbenix.Utility
{
    /// <summary>
    /// Values run 1 to 4; none maps to 0, so default(DoAction) hits the throwing arm of the switch.
    /// </summary>
    public enum DoAction
    {
        StartService = 1,
        StopService,
        PauseService,
        RestartService
    }

    public class UtilityService : IUtilityService
    {
        public bool StartObbenixService(out string msg)
            => ExecuteServiceAction(DoAction.StartService, "OBBENIX Server", out msg);

        public bool StopObbenixService(out string msg)
            => ExecuteServiceAction(DoAction.StopService, "OBBENIX Server", out msg);

        public bool PauseObbenixService(out string msg)
            => ExecuteServiceAction(DoAction.PauseService, "OBBENIX Server", out msg);

        public bool RestartObbenixService(out string msg)
            => ExecuteServiceAction(DoAction.RestartService, "OBBENIX Server", out msg);

        /// <summary>
        /// Starting a scan means starting the Scan service, with the same rules as starting the
        /// server.
        /// </summary>
        public bool InitObbenixScan(out string msg)
            => ExecuteServiceAction(DoAction.StartService, "OBBENIX Scan", out msg);
        
        public bool ObbenixInstall(out string msg) => TzUtility.ObbenixInstall(out msg);

        public bool ObbenixUninstall(out string msg) => TzUtility.ObbenixUninstall(out msg);

        private static bool ExecuteServiceAction(DoAction action, string serviceName, out string msg)
        {
            msg = null;

            ServiceController? sc = null;

            try
            {
                sc = FindService(serviceName);
                // Unlike TzServiceManager.FindService, matching here is case-sensitive, so
                // "obbenix server" would report not found.
                if (sc is null)
                {
                    msg = "Windows Service " + serviceName + " not found";
                    return false;
                }

                // Refresh makes sure the status checks below read the current state rather than a
                // cached one.
                sc.Refresh();
                try
                {
                    // An unknown action throws NotImplementedException, which the catch turns into
                    // false with its message.
                    return action switch
                    {
                        DoAction.StartService => StartService(sc),
                        DoAction.StopService => StopService(sc),
                        DoAction.PauseService => PauseService(sc),
                        DoAction.RestartService => RestartService(sc),
                        _ => throw new NotImplementedException(),
                    };
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    return false;
                }
            }
            finally
            {
                // Disposal in finally covers the not-found return, the normal return and
                // exceptions alike.
                sc?.Dispose();
            }
        }

        /// <summary>
        /// If the stop wait times out it throws, so no start is tried and the caller returns false.
        /// A service already stopped is just started.
        /// </summary>
        private static bool RestartService(ServiceController sc)
        {
            if (sc.Status != ServiceControllerStatus.Stopped)
            {
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
            // Status is re-read before deciding whether to start.
            sc.Refresh();
            if (sc.Status != ServiceControllerStatus.Running)
            {
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
            return true;
        }

        private static bool PauseService(ServiceController sc)
        {
            // Pause happens only from Running; in any other state this returns true without
            // changing anything.
            if (sc.Status == ServiceControllerStatus.Running)
            {
                sc.Pause();
                sc.WaitForStatus(ServiceControllerStatus.Paused, TimeSpan.FromSeconds(30));
            }
            return true;
        }

        private static bool StopService(ServiceController sc)
        {
            // A service that is already stopped counts as success.
            if (sc.Status != ServiceControllerStatus.Stopped)
            {
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
            return true;
        }

        private static bool StartService(ServiceController sc)
        {
             // Start applies from Stopped and Continue from Paused; Running or pending states
             // return true without action.
             if (sc.Status == ServiceControllerStatus.Stopped)
            {
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
            else if (sc.Status == ServiceControllerStatus.Paused)
            {
                sc.Continue();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
            }
            return true;
        }

        private static ServiceController? FindService(string serviceName)
        {
            // Returns the first exact ordinal match, or null if no service has that name.
            return ServiceController.GetServices().FirstOrDefault(x => string.CompareOrdinal(serviceName, x.ServiceName) == 0);
        }
    }
}
