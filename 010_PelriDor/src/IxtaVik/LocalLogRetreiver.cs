namespace IxtaVik
{
  using System;
  using System.IO;
  using System.Linq;

  /// <summary>
  /// The logs of a folder on this machine (the program's own logs), kept as the server keeps
  /// its logs: the current logs in the folder, their archives ("name-stamp.log") in its
  /// "Archives" subfolder.
  /// </summary>
  public class LocalLogRetreiver : ILogRetreiver
  {
    readonly string _logDirectory;

    public LocalLogRetreiver(string logDirectory)
    {
      _logDirectory = logDirectory;
    }

    string ArchiveDirectory => Path.Combine(_logDirectory, "Archives");

    public LogInfo[] GetExistingLogs()
    {
      if(!Directory.Exists(_logDirectory))
        return new LogInfo[0];
      return Directory.GetFiles(_logDirectory, "*.log").Select(f => new LogInfo(f)).Where(l => !l.IsArchive).ToArray();
    }

    public LogInfo[] GetLogArchives(LogInfo log)
    {
      if(!Directory.Exists(ArchiveDirectory))
        return new LogInfo[0];
      string prefix = log.LogName + "-";
      return Directory.GetFiles(ArchiveDirectory).Where(f => Path.GetFileName(f).StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        .Select(f => new LogInfo(f)).ToArray();
    }

    public String GetLogContent(LogInfo log)
    {
      if(!File.Exists(log.FileName))
        return String.Empty;
      // The logger keeps the current log open for writing.
      using(var stream = new FileStream(log.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
      using(var reader = new StreamReader(stream))
        return reader.ReadToEnd();
    }

    public void ClearLog(LogInfo log)
    {
      foreach(LogInfo file in GetLogArchives(log).Concat(new[] { new LogInfo(Path.Combine(_logDirectory, log.LogName + Path.GetExtension(log.FileName))) }))
      {
        if(File.Exists(file.FileName))
          TzUtils.DeleteFile(file.FileName);
      }
    }
  }
}
