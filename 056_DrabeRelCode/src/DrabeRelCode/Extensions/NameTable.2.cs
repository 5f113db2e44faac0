/*
 * Builds a fixed tree of upnotm names during type initialization: each entry wraps its parent's
 * string with one upnrhr.qvqupl segment appended, giving Root three direct items and three groups,
 * with Group3 nesting two more levels above its fourteen items.
 */
using DrabeRelCode;
using DrabeRelCode.Extensions;


namespace DrabeRelCode.Extensions {
    internal sealed class NameTable
    {
        /// <summary>
        /// Static initializers run in textual order, so parents must stay declared above their
        /// children; a child placed first would read a null parent, ?. would yield null, and the
        /// child would get only its own segment.
        /// </summary>
        public static readonly upnotm Root = new upnotm(upnrhr.qvqupl("", 60027));

        public static readonly upnotm RootItem1 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 58958));

        public static readonly upnotm RootItem2 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 61922));

        public static readonly upnotm RootItem3 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 59000));

        public static readonly upnotm Group1 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 57917));

        /// <summary>
        /// Group1's children read Group1's string, not Root's, so each carries both the Root and
        /// Group1 segments ahead of its own.
        /// </summary>
        public static readonly upnotm Group1Item1 = new upnotm(Group1?.ToString() + upnrhr.qvqupl("", 63717));

        public static readonly upnotm Group1Item2 = new upnotm(Group1?.ToString() + upnrhr.qvqupl("", 62263));

        public static readonly upnotm Group1Item3 = new upnotm(Group1?.ToString() + upnrhr.qvqupl("", 63563));

        public static readonly upnotm Group2 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 61676));

        public static readonly upnotm Group2Item1 = new upnotm(Group2?.ToString() + upnrhr.qvqupl("", 63095));

        public static readonly upnotm Group2Item2 = new upnotm(Group2?.ToString() + upnrhr.qvqupl("", 63717));

        public static readonly upnotm Group3 = new upnotm(Root?.ToString() + upnrhr.qvqupl("", 59001));

        /// <summary>
        /// Group3Sub and Group3Inner each append the segment made from 63095, adding two levels
        /// under Group3 that the Group3 items sit beneath.
        /// </summary>
        public static readonly upnotm Group3Sub = new upnotm(Group3?.ToString() + upnrhr.qvqupl("", 63095));

        public static readonly upnotm Group3Inner = new upnotm(Group3Sub?.ToString() + upnrhr.qvqupl("", 63095));

        /// <summary>
        /// Trace: Group3Item1's string is Root's segment, then the 59001 segment, then the 63095
        /// segment three times, since Group3Sub, Group3Inner and this item each add one.
        /// </summary>
        public static readonly upnotm Group3Item1 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 63095));

        public static readonly upnotm Group3Item2 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 63717));

        public static readonly upnotm Group3Item3 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 62263));

        public static readonly upnotm Group3Item4 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 63563));

        public static readonly upnotm Group3Item5 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 62337));

        public static readonly upnotm Group3Item6 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 62955));

        public static readonly upnotm Group3Item7 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 63198));

        public static readonly upnotm Group3Item8 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 58759));

        public static readonly upnotm Group3Item9 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 58991));

        public static readonly upnotm Group3Item10 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 63163));

        public static readonly upnotm Group3Item11 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 60075));

        public static readonly upnotm Group3Item12 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 59593));

        public static readonly upnotm Group3Item13 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 58433));

        public static readonly upnotm Group3Item14 = new upnotm(Group3Inner?.ToString() + upnrhr.qvqupl("", 60141));

        /// <summary>
        /// Only static members exist, so the private constructor just blocks instances.
        /// </summary>
        private NameTable() { }
    }
}
