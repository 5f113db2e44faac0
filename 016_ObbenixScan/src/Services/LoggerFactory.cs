using System.Text;

namespace Obbenix.Scan.Services;

/// <summary>
/// Gives each scan its own log: written for the build from RecognizeService, which creates one per
/// file and returns its text (ILogger.Log) with the scan result; the first commit does not hold it.
/// </summary>
public static class LoggerFactory
{
    public static ILogger CreateLogger(string name) => new ScanLogger(name);

    private sealed class ScanLogger : ILogger
    {
        private readonly string _name;
        private readonly StringBuilder _log = new StringBuilder();

        public ScanLogger(string name)
        {
            _name = name;
        }

        public string Log
        {
            get { lock (_log) return _log.ToString(); }
        }

        public void Clear()
        {
            lock (_log) _log.Clear();
        }

        public void Info(string info) => Write(info);

        public void ErrorException(string info, Exception ex) => Write(info + ": " + ex);

        private void Write(string line)
        {
            lock (_log) _log.AppendLine(line);
            System.Diagnostics.Trace.WriteLine("[" + _name + "] " + line);
        }
    }
}
