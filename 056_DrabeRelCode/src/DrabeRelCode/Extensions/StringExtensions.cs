/*
 * Builds a backslash-separated directory path from a base path and up to three folder names. A
 * null base path makes Trim throw, and the catch then returns null.
 */
using System;
namespace DrabeRelCode.Extensions
{
    static class StringExtensions
    {
        /// <summary>
        /// Appends folder names to a directory path
        /// </summary>
        public static string AppendFolders(string path, string folder, string subFolder = null, string lastFolder = null)
        {
            try
            {
                // When folder and subFolder are both blank, the path is returned as given, even if
                // lastFolder is set.
                if (string.IsNullOrWhiteSpace(folder) && string.IsNullOrWhiteSpace(subFolder))
                {
                    return path;
                }
                string s = path.Trim();
                // Example: " C:\data\ " becomes "C:\data\", and the next line then adds a second
                // trailing backslash.
                s = s.Trim(new char[] { '\\' }).Trim() + "\\";
                path = s;
                path += "\\";
                if (!string.IsNullOrWhiteSpace(folder))
                {
                    path = path + "\\" + folder + "\\";
                }
                if (!string.IsNullOrWhiteSpace(subFolder))
                {
                    // lastFolder is used only together with subFolder. subFolder is trimmed and
                    // upper-cased, while folder is appended untrimmed.
                    if (!string.IsNullOrWhiteSpace(lastFolder))
                    {
                        path = path + "\\" + subFolder.Trim().ToUpper() + "\\" + lastFolder.Trim() + "\\";
                    }
                    else
                    {
                        path = path + "\\" + subFolder.Trim().ToUpper() + "\\";
                    }
                }
                return path.Trim();
            }
            catch
            {
                return path;
            }
        }
    }
}
