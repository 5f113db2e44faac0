/*
 * Builds an argument object that points at a folder path, optionally with a file to select and a
 * new-window flag. ForPath is Create without a file. wyekrr first adds the optional file under
 * "/SelectFile" after slash conversion. AddFolderSegments then splits folderPath, adds a
 * PathSegment to xwlfwa for each segment its loop visits, and passes the final segment under
 * "/select". The optional "/NewWindow" follows, and base.wyekrr runs last. PathSegment is a nested
 * upnqjv type whose two factories each build one segment entry.
 */
using System;

#pragma warning disable 1587
#pragma warning disable 1570
#pragma warning disable 1574
#pragma warning disable 219

namespace DrabeRelCode.Extensions
{
    internal sealed class ShowInExplorerArgument : upnqpz
    {
        /// <summary>
        /// A shortcut to a parent folder (<c>..</c>)
        /// </summary>
        public const string ParentFolder = "..";
        public const char PathSeparator = '\\';
        private string folderPath;
        /// <summary>
        /// Optional: when null or empty, wyekrr adds no "/SelectFile" entry, which is what ForPath
        /// relies on by passing null.
        /// </summary>
        private string selectFilePath;
        private bool? newWindow;

        public ShowInExplorerArgument()
            : base()
        {
            RegisterSwitches();
        }
        public ShowInExplorerArgument(upnqjw source)
            : base(source)
        {
            RegisterSwitches();
        }

        private string NormalizePath(string pathStr)
        {
            return pathStr.Replace("/", "\\");
        }
        private void RegisterSwitches()
        {
            xwlfwa.vbhhlm("/d", "Prevents Windows Explorer to use a dedicated process.");
            xwlfwa.vbhhlm("/F", "Opens Windows Explorer in full-screen mode.");
        }
        /// <summary>
        /// Reads folderPath directly, not through NormalizePath, so the split sees the separators
        /// the caller supplied. folderPath must not be null, because Split is called on it
        /// directly.
        /// </summary>
        private void AddFolderSegments()
        {
            // The array's length and the single character stored in it both come from
            // upnrho.qvqupb rather than literals.
            var separators = new char[upnrho.qvqupb(2)];
            separators[upnrho.qvqupb(3)] = (char)upnrho.qvqupb(234);
            var segments = folderPath.Split(separators);
            var arguments = xwlfwa;
            // Start, step and end offset all come from upnrho.qvqupb. The bound stops before index
            // segments.Length - qvqupb(2), the element read after the loop.
            for (int i = upnrho.qvqupb(3); i < segments.Length - upnrho.qvqupb(2); i += upnrho.qvqupb(2))
            {
                var segment = segments[i];
                // A segment equal to the string from upnrhr.qvqupl becomes a SameParent entry; any
                // other text becomes a Select entry carrying that text.
                var item = ((segment == upnrhr.qvqupl("", 63521)) ? (PathSegment.SameParent()) : PathSegment.Select(segment));
                arguments.vbhhln(upnrhr.qvqupl("", 63541), item);
            }
            // Uses the same offset as the loop bound, so this element is never also added as a
            // PathSegment inside the loop.
            var lastSegment = segments[segments.Length - upnrho.qvqupb(2)];
            xwlfwa.vbhhls("/select", lastSegment);
        }

        internal override void wyekrr(upnqmk asmArgs)
        {
            // The file entry is added before AddFolderSegments runs, so it comes ahead of the
            // folder segments among xwlfwa's entries.
            if (!string.IsNullOrEmpty(selectFilePath))
            {
                var selectPath = NormalizePath(selectFilePath);
                xwlfwa.vbhhls("/SelectFile", selectPath);
            }
            AddFolderSegments();
            if (newWindow != null)
                xwlfwa.vbhhli("/NewWindow", newWindow.Value);
            base.wyekrr(asmArgs);
        }

        public static ShowInExplorerArgument ForPath(string pathStr, bool? newWindow = null)
        {
            // Passes null for the file, so wyekrr skips "/SelectFile" and adds only the folder
            // segments and the optional flag.
            return Create(null, pathStr, newWindow);
        }
        public static ShowInExplorerArgument Create(string selectFilePathStr, string folderPathStr, bool? newWindow = null)
        {
            return new ShowInExplorerArgument
            {
                selectFilePath = selectFilePathStr,
                folderPath = folderPathStr,
                newWindow = newWindow
            };
        }

        /// <summary>
        /// The supported switches of <see cref="ShowInExplorerArgument">this type</see>.
        /// </summary>
        internal class Switches : upnqpz.puftjk
        {
            /// <summary>
            /// Prevents Windows Explorer to use a dedicated process.
            /// </summary>
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnu)]
            public const string NoDedicatedProcess = "/D";
            /// <summary>
            /// Opens Windows Explorer in full-screen mode.
            /// </summary>
            [upnqiy(upnqix.dbllnj | upnqix.dbllnt)]
            public const string FullScreen = "/F";
            [upnqiy(upnqix.dbllmu | upnqix.dbllmv | upnqix.dbllnt)]
            public const string NewWindow = "/NewWindow";
            [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnt)]
            public const string SwitchT = "/T";
        }

        /// <summary>
        /// The constructor is private, so instances come only from Select and SameParent. Each
        /// factory fills the new segment's own xwlfwa, not the outer argument's.
        /// </summary>
        internal class PathSegment : upnqjv
        {
            private PathSegment()
                : base()
            {
            }

            /// <summary>
            /// Unlike SameParent, this adds two entries: a "/select" entry through vbhhlm and the
            /// segment text itself through vbhhls under "pathStr".
            /// </summary>
            public static PathSegment Select(string pathStr)
            {
                var segment = new PathSegment();
                segment.xwlfwa.vbhhlm("/select", "pathStr");
                segment.xwlfwa.vbhhls("pathStr", pathStr);
                return segment;
            }
            /// <summary>
            /// Adds only the "sameParent" entry and stores no path text, so every SameParent
            /// segment is built identically.
            /// </summary>
            public static PathSegment SameParent()
            {
                var segment = new PathSegment();
                segment.xwlfwa.vbhhlm("sameParent", "(string.Empty)");
                return segment;
            }

            internal class SegmentSwitches : upnqjl
            {
                [upnqiy(upnqix.dbllmv | upnqix.dbllmx | upnqix.dbllnb | upnqix.dbllnt)]
                public const string SwitchN = "/N";
                [upnqiy(upnqix.dbllmu | upnqix.dbllnu)]
                public const string SwitchR = "/R";
                [upnqiy(upnqix.dbllmu | upnqix.dbllnb | upnqix.dbllnt)]
                public const string SwitchT = "/T";
            }
        }
    }
}
