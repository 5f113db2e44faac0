using System;
using System.Diagnostics;
using IxtaVik;

namespace JalraRex
{
    /// <summary>The version that a file (the client setup) carries.</summary>
    internal static class TzVersionUtils
    {
        /// <summary>The file version of the file; false when it carries none that reads as a version.</summary>
        internal static bool GetVersion(string path, out TzVersion version)
        {
            version = TzVersion.MinVersion;
            string text = FileVersionInfo.GetVersionInfo(path).FileVersion;
            if (!Version.TryParse((text ?? string.Empty).Trim(), out Version value))
                return false;
            version = new TzVersion(value);
            return true;
        }
    }
}
