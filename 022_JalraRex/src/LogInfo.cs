using System.IO;
using System.Linq;

namespace JalraRex
{
    /// <summary>
    /// A server log file by its name: "name.log" is the current log, "name-stamp.log" (a dash and
    /// a numeric stamp) one of its archives.
    /// </summary>
    internal class LogInfo
    {
        internal LogInfo(string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            int dash = name.LastIndexOf('-');
            string stamp = dash < 0 ? string.Empty : name.Substring(dash + 1);
            IsArchive = stamp.Length > 0 && stamp.All(c => char.IsDigit(c) || c == '.' || c == '_');
            LogName = IsArchive ? name.Substring(0, dash) : name;
        }

        /// <summary>The name of the log the file belongs to (without extension and archive stamp).</summary>
        internal string LogName { get; }

        internal bool IsArchive { get; }
    }
}
