/*
 * Reports two facts about the running environment: whether the machine shows activity after the
 * start of a given day, and the version string of the running program. The two static methods are
 * independent and share no state.
 */
using System;

namespace DrabeRelCode.Extensions;

internal static class LicenseEnvironment {
    public static bool WasUsedSince(DateTime? date = null) {
        if (date == null) {
            date = DateTime.Today;
        }
        // The time of day is dropped, so 14:30 on a date compares against midnight of that date;
        // the following Add of a zero TimeSpan leaves the value as it is.
        var startOfDay = date.Value.Date;
        startOfDay = startOfDay.Add(new TimeSpan(00, 00, 00));
        try {
            // The temp folder's last access time after midnight counts as activity; otherwise the
            // newest Application event log entries are scanned from the end.
            if (System.IO.Directory.GetLastAccessTime(System.IO.Path.GetTempPath()) > startOfDay) {
                return true;
            }
            var log = new System.Diagnostics.EventLog("Application");
            int checkedCount = 0;
            for (var index = log.Entries.Count - 1; index >= 0; index--) {
                if (log.Entries[index].TimeGenerated > startOfDay)
                    return true;
                // checkedCount is tested before it is incremented, so at most twelve entries are
                // examined (counts 0 through 11) before the loop breaks.
                if (checkedCount > 10)
                    break;
                checkedCount++;
            }
        } catch {
        }
        // Any exception from either check is swallowed and reported as false.
        return false;
    }
    public static string GetAppVersion() {
        var assembly = System.Reflection.Assembly.GetEntryAssembly();
        if (assembly == null) {
            assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }
        if (assembly == null)
            return string.Empty;
        // The file version attribute wins, the informational version is only a fallback, and an
        // empty string results when neither is present.
        var fileVersions = (System.Reflection.AssemblyFileVersionAttribute[])assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
        if (fileVersions != null && fileVersions.Length > 0)
            return fileVersions[0].Version;
        var informationalVersions = (System.Reflection.AssemblyInformationalVersionAttribute[])assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
        if (informationalVersions != null && informationalVersions.Length > 0)
            return informationalVersions[0].InformationalVersion;
        return string.Empty;
    }
}
