using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// A log file by its name: "name.log" is the current log, "name-stamp.log" (a dash and a
    /// numeric stamp) one of its archives; a log named by its day ("2026-12-13.log", as the logs
    /// are written) is a current log. The server lists its logs as these, and the admin
    /// client's log viewer shows them; archives sort newest (highest stamp) first.
    /// </summary>
    public class LogInfo : IComparable<LogInfo>
    {
        public LogInfo(string fileName)
        {
            FileName = fileName;
            string name = Path.GetFileNameWithoutExtension(fileName);
            int dash = name.LastIndexOf('-');
            Stamp = dash < 0 ? string.Empty : name.Substring(dash + 1);
            IsArchive = Stamp.Length > 0 && Stamp.All(c => char.IsDigit(c) || c == '.' || c == '_')
                && !DateTime.TryParseExact(name, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
            if (!IsArchive)
                Stamp = string.Empty;
            LogName = IsArchive ? name.Substring(0, dash) : name;
        }

        /// <summary>The file as the server or the folder named it (a path or a file name).</summary>
        public string FileName { get; }

        /// <summary>The name of the log the file belongs to (without extension and archive stamp).</summary>
        public string LogName { get; }

        public bool IsArchive { get; }

        private string Stamp { get; }

        /// <summary>Listed in the viewer: current logs; archives are reached by scrolling back.</summary>
        public bool Visible => !IsArchive;

        /// <summary>Newest first: the longer (larger) stamp, then the greater one.</summary>
        public int CompareTo(LogInfo other)
        {
            if (other == null)
                return -1;
            int result = other.Stamp.Length.CompareTo(Stamp.Length);
            return result != 0 ? result : string.CompareOrdinal(other.Stamp, Stamp);
        }

        public override string ToString() => LogName;
    }
}
