#pragma warning disable

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Identifies a format by a GUID.
    /// </summary>
    internal sealed class GuidFormat
    {
        /// <summary>
        /// Returns the first predefined format.
        /// </summary>
        public static GuidFormat Format1 { get { return format1; } }

        /// <summary>
        /// Returns the second predefined format.
        /// </summary>
        public static GuidFormat Format2 { get { return format2; } }
        /// <summary>
        /// Returns the third predefined format.
        /// </summary>
        public static GuidFormat Format3 { get { return format3; } }
        /// <summary>
        /// Returns the fourth predefined format.
        /// </summary>
        public static GuidFormat Format4 { get { return format4; } }
        /// <summary>
        /// Returns the fifth predefined format.
        /// </summary>
        public static GuidFormat Format5 { get { return format5; } }
        /// <summary>
        /// Returns the sixth predefined format.
        /// </summary>
        public static GuidFormat Format6 { get { return format6; } }

        /// <summary>
        /// Gets the GUID that identifies the format.
        /// </summary>
        internal System.Guid Guid { get { return guid; } }

        /// <summary>
        /// Determines whether the two formats are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            GuidFormat q = obj as GuidFormat;
            return (q != null) && 
                (Equals(guid, q.guid)); 
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            return this.guid.GetHashCode();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidFormat"/> class.
        /// </summary>
        private GuidFormat(System.Guid value) { guid = value; }
        private static readonly GuidFormat format1 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 60052)));
        private static readonly GuidFormat format2 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 61544)));
        private static readonly GuidFormat format3 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 59426)));
        private static readonly GuidFormat format4 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 62649)));
        private static readonly GuidFormat format5 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 59230)));
        private static readonly GuidFormat format6 =
            new GuidFormat(new System.Guid(upnrhr.qvqupl("", 57406)));
        private readonly System.Guid guid;
    }
}
