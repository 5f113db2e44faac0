/*
 * Static logger that passes each message to registered callbacks and, depending on bits in hgafoh,
 * to the log file, Debug output and the console. hgafog names the log file. vwudnt creates its
 * parent directory before the first file write, and vwudns deletes the file, or the files in
 * hgafog when it is a directory. File, console and directory work locks on the type, the callback
 * list has its own lock, and I/O and callback errors are swallowed.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    internal static class shyfwq
    {
        /// <summary>
        /// Bits tested with HasFlag by the writers below: 1 enables Debug output, 2 the console and
        /// 4 the log file; 15 sets all four low bits.
        /// </summary>
        [Flags]
        public enum udcbnu
        {
            abfuub = 0,
            abfuuc = 1,
            abfuud = 2,
            abfuue = 4,
            abfuuf = 8,
            abfuug = 15
        }

        /// <summary>
        /// Handlers added through dgbgbv. Adding the same delegate twice makes it run twice, and a
        /// remove drops only one copy.
        /// </summary>
        private static readonly List<Action<string>> fxnels = new List<Action<string>>();
        
        private static bool fxnelo;
        /// <summary>
        /// When true, the next vwudnu call first logs a banner with the version and the full log
        /// path, then clears the flag.
        /// </summary>
        private static bool fxnelp;
        private static string fxnelq;
        private static udcbnu fxnelr;
        
        public static string hgafog
        {
            get => fxnelq;
            set => fxnelq = value;
        }

        public static udcbnu hgafoh
        {
            get => fxnelr;
            set => fxnelr = value;
        }

        public static event Action<string> dgbgbv
        {
            add
            {
                lock (fxnels)
                {
                    fxnels.Add(value);
                }
            }
            remove
            {
                lock (fxnels)
                {
                    fxnels.Remove(value);
                }
            }
        }

        /// <summary>
        /// Deletes the log file, or, when hgafog is a directory, each file directly in it; a file
        /// that cannot be deleted is skipped so the rest still go.
        /// </summary>
        public static void vwudns()
        {
            try
            {
                lock (typeof(shyfwq))
                {
                    if (File.Exists(hgafog))
                    {
                        File.Delete(hgafog);
                    }
                    else if (Directory.Exists(hgafog))
                    {
                        var directoryInfo = new DirectoryInfo(hgafog);
                        foreach (var fileInfo in directoryInfo.EnumerateFiles(""))
                        {
                            try
                            {
                                fileInfo.Delete();
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Ensures the log file's parent exists, so "logs/app.log" creates "logs". fxnelo is set
        /// only after success, so a failed attempt is retried on the next write.
        /// </summary>
        private static void vwudnt()
        {
            try
            {
                lock (typeof(shyfwq))
                {
                    if (fxnelo)
                        return;
                    var directoryName = Path.GetDirectoryName(hgafog);
                    if (!string.IsNullOrWhiteSpace(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    fxnelo = true;
                }

            }
            catch (Exception)
            {
                // ignored
            }

        }

        /// <summary>
        /// Held by this static field; when the runtime runs its finalizer, an exit line goes
        /// through vwudnz, which writes only if the file flag is set.
        /// </summary>
        private static readonly udcbnv fxnelt = new udcbnv();
        
        private sealed class udcbnv
        {
            ~udcbnv()
            {
                vwudnz(@"Ironpdf.Extensions Application Exiting");
            }
        }

        /// <summary>
        /// Sends the message to the file, the callbacks, Debug output and the console, in that
        /// order; color affects only the console line.
        /// </summary>
        public static void vwudnu(string message, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            if (fxnelp)
            {
                fxnelp = false;
                var version = shyfqr.xvnwry();
                vwudnu(string.Format(@"{0} version {1} Debugging Started at {2}", version.Name,
                    version.hounjj, Path.GetFullPath(hgafog)), ConsoleColor.Blue);
            }

            vwudnz(message);
            vwudoc(message);
            vwudob(message);
            vwudoa(message, color);
            vwudny(message);
        }

        public static void vwudnv(Exception exception, ConsoleColor color = ConsoleColor.DarkRed)
        {
            // ToString includes the type, message, inner exceptions and stack trace; a null
            // exception is logged as a fixed placeholder.
            var str = exception?.ToString();
            if (str == null)
                str = @"Exception was null.";
            vwudnu(str, ConsoleColor.Blue);
        }

        public static void vwudnw(string message, Exception exception, ConsoleColor color = ConsoleColor.DarkRed)
        {
            vwudnu(message, ConsoleColor.Blue);
            vwudnv(exception);
        }

        public static Exception vwudnx(this Exception exception)
        {
            vwudnv(exception);
            return exception;
        }

        private static void vwudny(string message)
        {
        }

        private static void vwudnz(string message)
        {
            if (!hgafoh.HasFlag(udcbnu.abfuue))
                return;
            vwudnt();
            // The lock serializes appends from several threads so lines do not mix; each line is
            // prefixed with the local time.
            lock (typeof(shyfwq))
            {
                try
                {
                    File.AppendAllText(hgafog, DateTime.Now + @" : " + message + Environment.NewLine);
                }
                catch (Exception)
                {
                    //ignore
                }
            }
        }

        private static void vwudoa(string message, ConsoleColor color = ConsoleColor.DarkYellow)
        {
            if (!hgafoh.HasFlag(udcbnu.abfuud))
                return;
            lock (typeof(shyfwq))
            {
                var consoleColor = Console.ForegroundColor;
                try
                {
                    Console.ForegroundColor = color;
                    Console.WriteLine(message);
                }
                catch (Exception)
                {
                    //ignore
                }
                finally
                {
                    Console.ForegroundColor = consoleColor;
                }
            }
        }
        
        private static void vwudob(string message)
        {
            if (!hgafoh.HasFlag(udcbnu.abfuuc))
                return;
            Debug.WriteLine(message);
        }

        private static void vwudoc(string message)
        {
            lock (fxnels)
            {
                // Handlers run one at a time under the list lock; one that throws is ignored and
                // the rest still get the message.
                foreach (var action in fxnels)
                {
                    try
                    {
                        action(message);
                    }
                    catch (Exception)
                    {
                        //ignore
                    }
                }
            }
        }

        /// <summary>
        /// Makes a name safe for a file name: underscores become spaces, then each invalid
        /// file-name or path character becomes "X", so on Windows "a_b:c" becomes "a bXc".
        /// </summary>
        private static string vwudod(string name)
        {
            var str = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            name = name.Replace('_', ' ');
            foreach (var ch in str)
                name = name.Replace(ch.ToString(), "X");
            return name;
        }
    }
}
