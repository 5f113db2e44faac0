/*
 * Declares operations to list logs and their archives, read log content and clear a log.
 */
using System;

namespace IxtaVik
{
    public interface ILogRetreiver
    {
        LogInfo[] GetExistingLogs();

        LogInfo[] GetLogArchives(LogInfo log);

        String GetLogContent(LogInfo log);

        void ClearLog(LogInfo log);
    }
}
