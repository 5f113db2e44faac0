using System;
using System.Diagnostics;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    static class upnmkj
    {

        public static bool xsvxkf(System.Nullable<System.DateTime> date = default(System.Nullable<System.DateTime>))
        {
            if (!date.HasValue)
            {
                date = new System.Nullable<System.DateTime>(System.DateTime.Today);
            }
            System.DateTime day = date.Value.Date;
            System.DateTime threshold = day.Add(new System.TimeSpan(upnrho.qvqupb(110), upnrho.qvqupb(162), upnrho.qvqupb(162)));

            try
            {
                if (System.IO.Directory.GetLastAccessTime(System.IO.Path.GetTempPath()) > threshold)
                {
                    return true;
                }

                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog(upnmti.vjwmtr(upnrhr.qvqupl("", 59028), upnrho.qvqupb(1479)));
                int index = eventLog.Entries.Count - 1;
                int checkedCount = 0;
                while (index >= 0)
                {
                    if (eventLog.Entries[index].TimeGenerated > threshold)
                    {
                        return true;
                    }
                    if (checkedCount > upnrho.qvqupb(45))
                    {
                        break;
                    }
                    index -= 1;
                    checkedCount += 1;
                }
            }
            catch
            {
            }
            return false;
        }

        public static string xsvxkg()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = System.Reflection.Assembly.GetExecutingAssembly();
            }
            if (assembly == null)
            {
                return string.Empty;
            }

            System.Reflection.AssemblyFileVersionAttribute[] fileVersions = (System.Reflection.AssemblyFileVersionAttribute[])assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
            if (fileVersions != null && fileVersions.Length > 0)
            {
                return fileVersions[0].Version;
            }

            System.Reflection.AssemblyInformationalVersionAttribute[] informationalVersions = (System.Reflection.AssemblyInformationalVersionAttribute[])assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
            if (informationalVersions != null && informationalVersions.Length > 0)
            {
                return informationalVersions[0].InformationalVersion;
            }

            return string.Empty;
        }

    }
}
