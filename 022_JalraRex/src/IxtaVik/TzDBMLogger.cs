/*
 * Times database operations with one stopwatch per TzDBManager. When an operation reaches the ms
 * threshold, it writes a .sql file that re-creates the operation's command. StartLog creates or
 * resumes the stopwatch, and StopLog stops it, logs if the operation was slow and removes the
 * entry, so each Start/Stop pair measures one operation. Scripts declare and set each parameter
 * before the command text, so they can be rerun by hand.
 */
using System.Data;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace IxtaVik;

public static class TzDBMLogger
{
    private static Dictionary<TzDBManager, Stopwatch> htManagers;

    /// <summary>
    /// Created on first use; StartLog and StopLog both lock on this dictionary around every access.
    /// </summary>
    private static Dictionary<TzDBManager, Stopwatch> Managers
    {
        get
        {
            if (htManagers == null) htManagers = new Dictionary<TzDBManager, Stopwatch>();
            return htManagers;
        }
    }

    /// <summary>
    /// Threshold in milliseconds compared with the stopwatch; 1000 logs operations of one second or
    /// longer.
    /// </summary>
    public static double ms = 1000;
    /// <summary>
    /// The day folder is fixed once, when the class is first used, so a process running past
    /// midnight keeps writing to the folder of the day it started.
    /// </summary>
    public static string LocalLogFolderPath = Path.Combine(@"D:\ObbenixLogs", DateTime.Now.ToString("yyyyMMdd"));

    public static void StartLog(TzDBManager dbm)
    {
        lock (Managers)
        {
            if (!Managers.ContainsKey(dbm))
            {
                var sw = new Stopwatch();
                sw.Start();
                Managers.Add(dbm, sw);
            }
            else
            {
                // A second StartLog before StopLog leaves the running stopwatch as it is, so
                // timing continues from the first start.
                Managers[dbm].Start();
            }
        }
    }

    public static void StopLog(TzDBManager dbm)
    {
        lock (Managers)
        {
            if (Managers.ContainsKey(dbm))
            {
                var stopWatch = Managers[dbm];
                stopWatch.Stop();
                // Example: 1200 ms is at least 1000 and is saved; 800 ms is not saved, but the
                // entry is removed either way.
                if ((double)stopWatch.ElapsedMilliseconds >= ms) SaveLog(dbm, stopWatch.ElapsedMilliseconds);
                Managers.Remove(dbm);
            }
        }
    }

    public static string CreateCMDLog(SqlCommand cmd)
    {
        var declareParamLogSb = new StringBuilder();
        foreach (SqlParameter parameter in cmd.Parameters)
            declareParamLogSb.AppendLine("DECLARE " + parameter.ParameterName + " AS " + parameter.SqlDbType);
        foreach (SqlParameter parameter in cmd.Parameters)
            declareParamLogSb.AppendLine("SET " + parameter.ParameterName + " = " + GetSqlValue(parameter.Value));
        declareParamLogSb.AppendLine(cmd.CommandText);
        return declareParamLogSb.ToString();
    }

    /// <summary>
    /// Receives elapsed milliseconds from StopLog, or 0 from the public overload, which logs
    /// regardless of the threshold.
    /// </summary>
    private static void SaveLog(TzDBManager dbm, double timeSpanSeconds)
    {
        var queryLog = CreateLog(dbm, timeSpanSeconds);
        WriteLogFile(dbm.TableName, timeSpanSeconds, queryLog);
    }

    public static void SaveLog(TzDBManager dbm)
    {
        SaveLog(dbm, 0);
    }

    private static void WriteLogFile(string tableName, double timeSpan, string queryLog, int tryCounter = 3)
    {
        // Three attempts in all: a failure with the counter at 2 sleeps 2 ms and retries, a
        // failure at 1 sleeps 1 ms and retries, and after the third failure the exception is
        // dropped.
        tryCounter--;
        try
        {
            File.WriteAllText(GetLogFilePath(tableName, timeSpan), queryLog);   
        }
        catch (Exception)
        {
            if (tryCounter > 0)
            {
                Thread.Sleep(tryCounter);
                WriteLogFile(tableName, timeSpan, queryLog,tryCounter);
            }
        }
    }
    private static string GetLogDirectoryPath()
    {
        if (!Directory.Exists(LocalLogFolderPath))
        {
            Directory.CreateDirectory(LocalLogFolderPath);
        }
        return LocalLogFolderPath;
    }
    private static string GetLogFilePath(string tableName, double timeSpan)
    {
        return Path.Combine(GetLogDirectoryPath(), GetFileName(tableName, timeSpan));
    }
    private static string GetFileName(string tableName,double timeSpan)
    {
        // Names combine a timestamp to the second, the time span in parentheses, and the trimmed
        // table name or Unknown; a second log for the same table and span within the same second
        // overwrites the first.
        return DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + "(" + timeSpan + ")" +
               (tableName.Trim() == string.Empty ? "Unknown" : tableName.Trim()) + ".sql";
    }

    private static string CreateLog(TzDBManager dbm, double timeSpanSeconds)
    {
        var logSb = "-- Time Span of the Query - " + timeSpanSeconds + "\n";
        logSb += "-- Log Created at - " + DateTime.Now + "\n";
        foreach (SqlParameter parameter in dbm.CommandParameters)
            logSb = logSb + "DECLARE " + parameter.ParameterName + " AS " + parameter.SqlDbType + "\n";
        foreach (SqlParameter parameter in dbm.CommandParameters)
            logSb = logSb + "SET " + parameter.ParameterName + " = " + GetSqlValue(parameter.Value) + "\n";
        logSb = logSb + "\n" + dbm.CommandText;
        return logSb;
    }

    public static string GetSqlValue(object sqlValue)
    {
        if (sqlValue == null) return "NULL";
        // Dates keep only the day part in yyyyMMdd form, bools become 1 or 0, strings are wrapped
        // in single quotes, and anything else uses ToString.
        if (sqlValue.GetType().Equals(typeof(DateTime))) return "'" + ((DateTime)sqlValue).ToString("yyyyMMdd") + "'";
        if (sqlValue.GetType().Equals(typeof(bool)))
        {
            if ((bool)sqlValue) return "1";
            return "0";
        }

        if (sqlValue.GetType().Equals(typeof(string))) return "'" + sqlValue + "'";
        return sqlValue.ToString();
    }
}
