/*
 * Builds an argument object that pairs a folder path with a token, plus an optional new-window
 * flag, for the base upnqpz type to consume. Create is the only shown way to fill the three
 * fields. wyekrr then converts the folder path to backslash form and hands "/select", "/root" and,
 * when set, "/NewWindow" to xwlfwa before calling base.wyekrr. The constructors only call
 * RegisterSwitches.
 */
using System;

#pragma warning disable 1587
#pragma warning disable 1570
#pragma warning disable 1574
#pragma warning disable 219

namespace DrabeRelCode.Extensions
{
    internal sealed class OpenAtTokenArgument : upnqpz
    {
        private string token;
        private string folderPath;
        /// <summary>
        /// Nullable to allow three states: null adds no "/NewWindow" entry at all, while true or
        /// false is passed through unchanged.
        /// </summary>
        private bool? newWindow;

        public OpenAtTokenArgument()
            : base()
        {
            RegisterSwitches();
        }
        public OpenAtTokenArgument(upnqjw source)
            : base(source)
        {
            RegisterSwitches();
        }

        /// <summary>
        /// Turns every forward slash into a backslash and leaves all other characters alone, so
        /// "a/b/c" becomes "a\b\c". A null pathStr makes string.Replace throw.
        /// </summary>
        private string NormalizePath(string pathStr)
        {
            return pathStr.Replace("/", "\\");
        }
        private void RegisterSwitches()
        {
            xwlfwa.vbhhlm("/d", "Prevents Windows Explorer to use a dedicated process.");
            xwlfwa.vbhhlm("/N", "Opens a new Windows Explorer window.");
        }

        internal override void wyekrr(upnqmk asmArgs)
        {
            // folderPath must be set, as Create does, before this runs, since a null value throws
            // inside NormalizePath.
            var selectPath = NormalizePath(folderPath);
            xwlfwa.vbhhls("/select", selectPath);
            xwlfwa.vbhhls("/root", token);
            // Checked for null rather than read as false, so an unset flag leaves the switch out
            // instead of sending false.
            if (newWindow != null)
                xwlfwa.vbhhli("/NewWindow", newWindow.Value);
            base.wyekrr(asmArgs);
        }

        public static OpenAtTokenArgument Create(string folderPath, string token, bool? newWindow = null)
        {
            return new OpenAtTokenArgument
            {
                folderPath = folderPath,
                token = token,
                newWindow = newWindow
            };
        }

        /// <summary>
        /// The supported switches of <see cref="OpenAtTokenArgument">this type</see>.
        /// </summary>
        internal class Switches : upnqpz.puftjk
        {
            /// <summary>
            /// Prevents Windows Explorer to use a dedicated process.
            /// </summary>
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnu)]
            public const string NoDedicatedProcess = "/D";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllnb | upnqix.dbllnu)]
            public const string FullScreen = "/F";
            /// <summary>
            /// Opens a new Windows Explorer window.
            /// </summary>
            [upnqiy("1.2", upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllnt)]
            public const string NewWindow = "/NewWindow";
        }
    }
}
