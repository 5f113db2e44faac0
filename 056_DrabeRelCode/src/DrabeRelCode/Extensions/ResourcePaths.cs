/*
 * Builds a fixed tree of wcrktv values held in static read-only fields: a Root, three groups below
 * it, and entries below each group. Every segment text comes from wcrmyh.sqfrgm, called with an
 * empty string and a numeric argument. GroupA and its entries are derived by calling pqtyqd on the
 * parent. GroupB, GroupC and their entries are instead new wcrktv instances built from the
 * parent's string form with the segment appended. The fields initialize in textual order when the
 * class is first used, so each one must stay below the field it derives from.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ResourcePaths
    {
        /// <summary>
        /// Root is the base that every other field derives from, so it must stay first: a static
        /// field read before its initializer has run still holds null.
        /// </summary>
        public static readonly wcrktv Root = new wcrktv(wcrmyh.sqfrgm("", 60314));
        /// <summary>
        /// GroupA calls pqtyqd on Root rather than concatenating strings as GroupB and GroupC do,
        /// so however the parent and segment are joined here is decided by pqtyqd.
        /// </summary>
        public static readonly wcrktv GroupA = Root.pqtyqd(wcrmyh.sqfrgm("", 59262));
        public static readonly wcrktv GroupAEntry1 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 61301));
        /// <summary>
        /// GroupAEntry2 passes the same arguments to sqfrgm as GroupA itself did.
        /// </summary>
        public static readonly wcrktv GroupAEntry2 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 59262));
        public static readonly wcrktv GroupAEntry3 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 60309));
        public static readonly wcrktv GroupAEntry4 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 58270));
        public static readonly wcrktv GroupAEntry5 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 57552));
        public static readonly wcrktv GroupAEntry6 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 58300));
        public static readonly wcrktv GroupAEntry7 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 62169));
        public static readonly wcrktv GroupAEntry8 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 61089));
        public static readonly wcrktv GroupAEntry9 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 58521));
        public static readonly wcrktv GroupAEntry10 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 62132));
        public static readonly wcrktv GroupAEntry11 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 57557));
        public static readonly wcrktv GroupAEntry12 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 63080));
        public static readonly wcrktv GroupAEntry13 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 58849));
        public static readonly wcrktv GroupAEntry14 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 58181));
        public static readonly wcrktv GroupAEntry15 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 59989));
        public static readonly wcrktv GroupAEntry16 = GroupA.pqtyqd(wcrmyh.sqfrgm("", 61724));
        /// <summary>
        /// string.Concat takes the string form of Root and appends the segment directly. No
        /// separator is inserted unless Root's string form or the segment already carries one, and
        /// the result is wrapped in a fresh wcrktv.
        /// </summary>
        public static readonly wcrktv GroupB = new wcrktv(string.Concat(Root, wcrmyh.sqfrgm("", 62969)));
        /// <summary>
        /// GroupBEntry1 uses the same sqfrgm arguments as GroupB. Entries 1 through 7 of this group
        /// use the same arguments as GroupCEntry1 through GroupCEntry7; from entry 8 onward the two
        /// groups differ.
        /// </summary>
        public static readonly wcrktv GroupBEntry1 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62969)));
        public static readonly wcrktv GroupBEntry2 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 59940)));
        public static readonly wcrktv GroupBEntry3 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62977)));
        public static readonly wcrktv GroupBEntry4 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 60910)));
        public static readonly wcrktv GroupBEntry5 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62989)));
        public static readonly wcrktv GroupBEntry6 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62804)));
        public static readonly wcrktv GroupBEntry7 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 58602)));
        public static readonly wcrktv GroupBEntry8 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62274)));
        public static readonly wcrktv GroupBEntry9 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 63285)));
        public static readonly wcrktv GroupBEntry10 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 63445)));
        public static readonly wcrktv GroupBEntry11 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 60362)));
        public static readonly wcrktv GroupBEntry12 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 63332)));
        public static readonly wcrktv GroupBEntry13 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62461)));
        public static readonly wcrktv GroupBEntry14 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 61172)));
        public static readonly wcrktv GroupBEntry15 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 63001)));
        public static readonly wcrktv GroupBEntry16 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 63320)));
        public static readonly wcrktv GroupBEntry17 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 60627)));
        public static readonly wcrktv GroupBEntry18 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 60048)));
        public static readonly wcrktv GroupBEntry19 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 61349)));
        public static readonly wcrktv GroupBEntry20 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62386)));
        public static readonly wcrktv GroupBEntry21 = new wcrktv(string.Concat(GroupB, wcrmyh.sqfrgm("", 62192)));
        /// <summary>
        /// GroupC is built like GroupB, with the same sqfrgm arguments as GroupBEntry3, but it
        /// hangs directly off Root rather than off GroupB.
        /// </summary>
        public static readonly wcrktv GroupC = new wcrktv(string.Concat(Root, wcrmyh.sqfrgm("", 62977)));
        /// <summary>
        /// Each GroupC entry concatenates onto GroupC's string form once, at type initialization,
        /// so changing GroupC's segment changes every entry below it.
        /// </summary>
        public static readonly wcrktv GroupCEntry1 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62969)));
        public static readonly wcrktv GroupCEntry2 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 59940)));
        public static readonly wcrktv GroupCEntry3 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62977)));
        public static readonly wcrktv GroupCEntry4 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 60910)));
        public static readonly wcrktv GroupCEntry5 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62989)));
        public static readonly wcrktv GroupCEntry6 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62804)));
        public static readonly wcrktv GroupCEntry7 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 58602)));
        public static readonly wcrktv GroupCEntry8 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62660)));
        public static readonly wcrktv GroupCEntry9 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 60233)));
        public static readonly wcrktv GroupCEntry10 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62665)));
        public static readonly wcrktv GroupCEntry11 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62152)));
        public static readonly wcrktv GroupCEntry12 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 58725)));
        public static readonly wcrktv GroupCEntry13 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 59530)));
        public static readonly wcrktv GroupCEntry14 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 57416)));
        public static readonly wcrktv GroupCEntry15 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 59738)));
        public static readonly wcrktv GroupCEntry16 = new wcrktv(string.Concat(GroupC, wcrmyh.sqfrgm("", 62591)));

        /// <summary>
        /// The private constructor keeps the class from being instantiated; all of its members are
        /// static fields read through the type.
        /// </summary>
        private ResourcePaths()
        {
        }
    }
}
