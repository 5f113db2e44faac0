/*
 * Reports whether the machine shows activity after noon on a given day, and reads a version string
 * from the running assembly. The activity check looks first at the temp folder's last access time,
 * then at the newest Application event log entries.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    internal static class SysHelper
    {
        public static Boolean CheckInetAccess(DateTime? date = null)
        {
            // Drops any time part and sets noon, so every input time on a day compares against
            // noon of that day.
            date = (date ?? DateTime.Today).Date.Add(new TimeSpan(12, 0, 0));

            try
            {
                if (Directory.GetLastAccessTime(Path.GetTempPath()) > date)
                {
                    return true;
                }

                var log = new EventLog("Application");

                var found = 0;
                // Walks backward from the last index. The break runs after each entry is checked
                // and only once found exceeds 7, so at most nine entries are inspected.
                for (var i = log.Entries.Count - 1; i >= 0; i--)
                {
                    if (log.Entries[i].TimeGenerated > date)
                    {
                        return true;
                    }

                    if (found > 7)
                    {
                        break;
                    }

                    found += 1;
                }
            }
            catch
            {
            }

            return false;
        }

        public static String GetAssemblyVersion()
        {
            var assm = Assembly.GetEntryAssembly();
            // GetEntryAssembly can return null when there is no managed entry point, so the
            // executing assembly is used instead.
            assm = assm ?? Assembly.GetExecutingAssembly();

            if (assm == null)
                return String.Empty;

            // The file version attribute wins over the informational version, and an empty string
            // is returned if neither attribute is present.
            var fileVersionAttributes = (AssemblyFileVersionAttribute[]) assm.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            if (fileVersionAttributes != null && fileVersionAttributes.Length > 0)
                return fileVersionAttributes[0].Version;

            var informativeVersionAttributes = (AssemblyInformationalVersionAttribute[]) assm.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            if (informativeVersionAttributes != null && informativeVersionAttributes.Length > 0)
                return informativeVersionAttributes[0].InformationalVersion;

            return String.Empty;
        }
    }
}
